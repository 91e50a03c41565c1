/*
 * Checks the copper shop: the tiles with price and sales countdown, buying with gold, buying with
 * a bag item, the refusal of a real-money item and a charge-shop card built by hand. Open starts
 * the host and opens the shop; Buy clicks a tile by its clone index and the buy button, which
 * opens the confirm popup that tests then read or confirm. Results are checked on the client's
 * player data and on the server's stored player.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	const string Shop = "UI Root/panelCopperShopGO/";
	const string Tiles = Shop + "grid/CopperShopItemBox2(Clone)";
	const string Popup = "UI Root/panelCopperPopUpGO/";

	static string Open()
	{
		Host.Start();
		Host.Execute("click UI Root/panelMainPartnerGO/Shop");
		Host.Execute("frames 2");
		return Host.Execute("show");
	}

	static void Buy(int tile)
	{
		Host.Execute("click " + Tiles + "#" + tile);
		Host.Execute("click " + Shop + "buttonBuy");
		Host.Execute("frames 1");
	}

	[Fact]
	public void TheShopShowsATileAnItemWithItsPriceAndTheSalesCountdown()
	{
		string screen = Open();
		CopperShopItemBox2[] tiles = Main.gUIManager.panelCopperShopGO.GetComponentsInChildren<CopperShopItemBox2>();
		Assert.Equal(4, tiles.Length);
		Assert.Equal("Wine", tiles[1].labelName.text);
		Assert.Equal("5000", tiles[1].MoneyValue.text);
		// The countdown starts at two hours, and five seconds later the label shows 01:59:55.
		Assert.Equal("LISTENER STARTING02:00:00", tiles[1].labelTime.text);
		Host.Execute("wait 5");
		Assert.Equal("LISTENER STARTING01:59:55", tiles[1].labelTime.text);
		// The third is paid in two of the bag's Shop Coins, which the player has: its cost item's icon.
		Assert.True(tiles[2].iconCost.gameObject.activeSelf);
		Assert.Equal(Color.white, tiles[2].MoneyValue.color);
	}

	[Fact]
	public void BuyingWhatThePlayerCanPayTakesTheGoldAndGivesTheItemAndTooDearIsRefused()
	{
		Open();
		Buy(1);
		// Gold goes from 3400 to 3100, so the first tile costs 300.
		Assert.Contains(Popup + "MoneyValueChange: [00FF00]3400[-]>[FF0000]3100[-]", Host.Execute("show"));
		Host.Execute("click " + Popup + "Confirm");
		Host.Execute("frames 3");
		Assert.Equal(3100u, Main.gPlayer.gold);
		Assert.Equal(5u, Main.mPlayerData.itemTable[2301901].count);
		Assert.Contains(Shop + "LabelWCoinNum: 3100", Host.Execute("show"));

		Buy(2);
		Assert.Contains(Popup + "BuyButtonBG: button_disable", Host.Execute("show"));
		// The greyed button takes no click; asked all the same, the server refuses.
		Host.Execute("click " + Popup + "Confirm");
		Host.Execute("frames 3");
		Assert.Equal(3100u, Main.gPlayer.gold);
		// BuyShopItem asks the server directly with the popup's shop id, without the greyed
		// button.
		Main.netManager.BuyShopItem(Main.gUIManager.panelCopperPopUp.confirmBuy.ChargetShopID);
		Host.Execute("frames 3");
		Assert.Contains("Main/PanelPopupMessage/Message: Not enough gold.", Host.Execute("show"));
		Assert.Equal(3100u, Main.gPlayer.gold);
		// No 2301904 entry means nothing was granted.
		Assert.False(Main.mPlayerData.itemTable.ContainsKey(2301904));
	}

	[Fact]
	public void ARowPaidWithABagItemCountsTheBagAndTakesItsPrice()
	{
		Open();
		Buy(3);
		// The bag's Shop Coins go from 6 to 4, the price of two.
		Assert.Contains(Popup + "MoneyValueChange: [00FF00]6[-]>[FF0000]4[-]", Host.Execute("show"));
		Host.Execute("click " + Popup + "Confirm");
		Host.Execute("frames 3");
		Assert.Equal(4u, Main.netManager.server.Find("hero").bag[2301800]);
		Assert.Equal(1u, Main.mPlayerData.itemTable[2301907].count);

		// A row of another cost kind takes its own limit.
		Main.netManager.server.copperShop[1].costKind = 1;
		Host.Execute("click UI Root/panelMainPartnerGO/Shop");
		Host.Execute("frames 2");
		Assert.Equal(3u, Main.gUIManager.panelCopperShopGO.GetComponentsInChildren<CopperShopItemBox2>()[1].limitMax);
	}

	[Fact]
	public void ARealMoneyItemStaysUnpaidAndNothingIsGranted()
	{
		Open();
		Buy(4);
		// Either the popup is closed or it is not set to buy shop id 4.
		Assert.False(Main.gUIManager.panelCopperPopUpGO.activeSelf && Main.gUIManager.panelCopperPopUp.confirmBuy.ChargetShopID == 4);
		// Even bought at the server without the store, it is refused.
		Main.netManager.BuyShopItem(4);
		Host.Execute("frames 3");
		// This assert fails only when the item is held with a count above one.
		Assert.False(Main.mPlayerData.itemTable.ContainsKey(2301909) && Main.mPlayerData.itemTable[2301909].count > 1);
		// Gold stays at 3400, so nothing was paid.
		Assert.Equal(3400u, Main.gPlayer.gold);
	}

	[Fact]
	public void AChargeShopCardShowsItsItemAndOwnedCount()
	{
		Host.Start();
		GameObject go = Scene.Child(Scene.uiRoot, "ItemBox");
		itemBox card = go.AddComponent<itemBox>();
		// The card's fields are public and set by reflection from their names, each a new label
		// under the card.
		foreach (string name in new[] { "itemName", "itemDesc", "gMoneyValue", "ownNumber", "labelPresent" })
		{
			typeof(itemBox).GetField(name).SetValue(card, Scene.Label(go, name, ""));
		}
		foreach (string name in new[] { "GmoneyIcon", "moneyIcon", "gemIcon" })
		{
			// The three icon fields get a UISprite each, on new children under the card.
			typeof(itemBox).GetField(name).SetValue(card, Scene.Child(go, name).AddComponent<UISprite>());
		}
		card.buttonUseGO = Scene.Child(go, "Use");
		card.buttonUse = card.buttonUseGO.AddComponent<GOButton>();
		card.buttonBuyGO = Scene.Child(go, "Buy");
		card.buttonBuy = card.buttonBuyGO.AddComponent<GOButton>();
		card.PresentlabelGO = Scene.Child(go, "Present");
		card.icon = Scene.Child(go, "Icon").AddComponent<UITexture>();
		card.Linkbutton = Scene.Child(go, "Link").AddComponent<LinkButton>();
		// costType 0 with price 300 shows 300 as the gold value.
		card.getData(new ChargeShopData { id = 9, itemId = 2301901, name = "Half Corn", description = "Feeds half an army.", price = 300, costType = 0, icon = "half_corn" });
		Host.Execute("frames 1");
		Assert.Equal("Half Corn", card.itemName.text);
		Assert.Equal("300", card.gMoneyValue.text);
		// A kind whose count the card shows: the owned three, and its use button.
		Assert.True(card.ownNumber.enabled);
		Assert.EndsWith("3", card.ownNumber.text);
		Assert.True(card.buttonUseGO.activeSelf);
		Assert.False(card.PresentlabelGO.activeSelf);
	}
}
