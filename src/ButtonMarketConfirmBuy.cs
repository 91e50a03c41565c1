using UnityEngine;

// The buy popups' confirm button: buys the shop row it was handed (from the copper shop, a guild's
// shop or the charge shop) at the server.
public class ButtonMarketConfirmBuy : MonoBehaviour
{
	public uint ChargetShopID;
	public bool IsGuild, IsCopperShop;

	void OnClick()
	{
		Main.netManager.BuyShopItem(ChargetShopID);
	}
}
