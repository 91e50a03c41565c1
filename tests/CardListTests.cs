using UnityEngine;
using Xunit;

public class CardListTests
{
	const string Cards = "UI Root/PanelCardGO/Grid/Card(Clone)";

	// The enhance screen is shown with the player's first partner as its main card, and the main
	// card is tapped: the list opens for its material partners.
	internal static PanelMenuCardList OpenFromEnhance()
	{
		Host.Start();
		UIManager ui = Main.gUIManager;
		ui.SwitchPanel(ui.panelIntensityGO);
		ui.panelIntensity.mainCard.partnerInfo = Main.gUserData.partnerDict[1];
		Host.Execute("click UI Root/panelIntensityGO/MainCard/Card");
		Host.Execute("frames 10");
		return ui.cardListPanel;
	}

	[Fact]
	public void TappingTheMainCardOpensTheListOfItsMaterialsInCardOrder()
	{
		PanelMenuCardList list = OpenFromEnhance();
		Assert.False(Main.gUIManager.panelIntensityGO.activeSelf);
		Assert.Same(Main.gUIManager.panelIntensity, list.preUIPanel);
		// The main card and the material card (table card type 1) are left out; the rest come by
		// table uid, then uid.
		Assert.Equal(new uint[] { 5, 2, 6, 7, 3 }, list.allCards.ConvertAll(c => c.partnerInfo.uid));
		string screen = Host.Execute("show");
		Assert.Contains(Cards + "/Name: Cleo", screen);
		Assert.Contains(Cards + "/Value3: 55/80", screen);
		Assert.Contains(Cards + "/Locked: locked", screen);
	}

	[Fact]
	public void TickedCardsGoToTheEnhanceScreenOnConfirmAndTheLimitGreysTheRest()
	{
		PanelMenuCardList list = OpenFromEnhance();
		foreach (int n in new[] { 1, 3, 4, 5 })
		{
			Host.Execute("click " + Cards + "#" + n);
		}
		Assert.True(list.allCards[1].blackGO.activeSelf);
		Host.Execute("click " + Cards + "#2");
		Assert.False(list.allCards[1].checkBox.isChecked);
		Host.Execute("click UI Root/PanelCardGO/Confirm");

		Assert.Equal(new uint[] { 5, 6, 7, 3 }, Main.gUIManager.enhance.materialCards.ConvertAll(c => c.partnerInfo.uid));
		Assert.True(Main.gUIManager.panelIntensityGO.activeSelf);
		Assert.False(list.gameObject.activeSelf);
	}

	[Fact]
	public void CancelAndAnEmptyConfirmHandNoCardOver()
	{
		PanelMenuCardList list = OpenFromEnhance();
		Host.Execute("click " + Cards + "#2");
		Host.Execute("click UI Root/PanelCardGO/Cancel");
		Assert.Empty(Main.gUIManager.enhance.materialCards);
		Assert.True(Main.gUIManager.panelIntensityGO.activeSelf);

		list = OpenFromEnhance();
		Host.Execute("click UI Root/PanelCardGO/Confirm");
		Assert.Empty(Main.gUIManager.enhance.materialCards);
		Assert.True(Main.gUIManager.panelIntensityGO.activeSelf);
	}

	[Fact]
	public void HoldingACardOpensItsDetailPopup()
	{
		PanelMenuCardList list = OpenFromEnhance();
		Host.Execute("press " + Cards + "#4");
		Host.Execute("wait 0.5");
		Assert.False(Main.gUIManager.partnerDetailObj.activeSelf);
		Host.Execute("wait 2");
		Host.Execute("release " + Cards + "#4");
		Assert.True(Main.gUIManager.partnerDetailObj.activeSelf);
		Assert.Equal(list.allCards[3].partnerInfo.config.name, Main.gUIManager.partnerDetailPanel.mainCardName.text);
	}

	[Fact]
	public void ModesAndFiltersPickTheCards()
	{
		Host.Start();
		PanelMenuCardList list = Main.gUIManager.cardListPanel;
		// Items: equipped ones are left out of "rest"; the attack filter keeps attack items; a
		// treasure needs a target partner whose attribute its list holds.
		list.SetupCardList(false, 0, 0, 0, CardListMode.STORAGE, CardShowType.SHOW_TYPE_ITEM_REST, CardFilterType.ITEM_NONE, SpecialTeam.NONE, 0);
		Assert.Equal(new uint[] { 11, 13 }, list.itemCardInfoList.ConvertAll(c => c.userData.uid).ToArray());
		list.SetupCardList(false, 0, 0, 0, CardListMode.STORAGE, CardShowType.SHOW_TYPE_ITEM_ALL, CardFilterType.ITEM_ATK, SpecialTeam.NONE, 0);
		Assert.Equal(new uint[] { 11 }, list.itemCardInfoList.ConvertAll(c => c.userData.uid).ToArray());
		list.SetupCardList(false, 0, 0, 0, CardListMode.STORAGE, CardShowType.SHOW_TYPE_ITEM_ALL, CardFilterType.ITEM_TREASURE, SpecialTeam.NONE, 0);
		Assert.Empty(list.itemCardInfoList);
		list.SetupCardList(false, 0, 1001, 0, CardListMode.STORAGE, CardShowType.SHOW_TYPE_ITEM_ALL, CardFilterType.ITEM_TREASURE, SpecialTeam.NONE, 1);
		Assert.Equal(new uint[] { 13 }, list.itemCardInfoList.ConvertAll(c => c.userData.uid).ToArray());
		list.RefreshMenu((int)CardShowType.SHOW_TYPE_ITEM_ALL);
		Host.Execute("frames 5");
		Assert.Contains(Cards + "/Name: Sun Amulet", Host.Execute("show"));
		// Partners: locked ones are left out of the no-war list, and the skipped card always.
		list.SetupCardList(false, 3, 0, 0, CardListMode.STORAGE, CardShowType.SHOW_TYPE_CHAR_NOWAR, CardFilterType.ITEM_NONE, SpecialTeam.NONE, 0);
		Assert.Equal(new uint[] { 1, 4, 5, 6, 7 }, list.cardInfoList.ConvertAll(c => c.userData.uid).ToArray());
		list.RefreshMenu((int)CardShowType.SHOW_TYPE_CHAR_NOWAR);
		Host.Execute("frames 10");
		Assert.Equal(5, list.allCards.Count);
	}
}
