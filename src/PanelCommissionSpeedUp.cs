/*
 * Shows a popup for speeding up a commission with a fixed item, or for buying that item from a
 * fixed charge-shop entry. Start loads the item's icon and the localized texts and connects both
 * buttons. The caller passes the commission id through SetData before Use is pressed; until then
 * commissionId is 0. Use acts only if the player holds the item, then closes the panel.
 */
using UnityEngine;

public class PanelCommissionSpeedUp : MonoBehaviour
{
	public UITexture ItemTexture;

	public GOButton Button_Use;

	public GOButton Button_Buy;

	public UILabel Lbl_Use;

	public UILabel Lbl_Buy;

	public UILabel Lbl_Title;

	public UILabel Lbl_Content;

	public HidePopup hideScript;

	public GameObject tweenPanel;

	public GameObject blackPanel;

	private uint commissionId;

	private uint chargeShopId = 122u;

	private uint speedUpItemId = 2301900u;

	public PanelCommissionSpeedUp()
	{
	}

	private void Start()
	{
		ItemData a = Main.gGlobal.dataManager.itemTable.GetItem(speedUpItemId);
		if (a != null)
		{
			Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, a.icon + ".png", ItemTexture);
		}

		Lbl_Use.text = Main.gGlobal.dataManager.msgTable.GetMsg("MSG_COMMISSION_SPEEDUP_USE");
		Lbl_Buy.text = Main.gGlobal.dataManager.msgTable.GetMsg("MSG_COMMISSION_SPEEDUP_BUY");
		Lbl_Title.text = Main.gGlobal.dataManager.msgTable.GetMsg("MSG_COMMISSION_SPEEDUP");
		Lbl_Content.text = Main.gGlobal.dataManager.msgTable.GetMsg("MSG_COMMISSION_SPEEDUP_CONTENT");
		Button_Buy.onButtonClick = OnBuyClick;
		Button_Use.onButtonClick = OnUseClick;
	}

	private void Update()
	{
	}

	private void OnBuyClick()
	{
		ChargeShopData a;
		// When chargeShopId is not in the table, TryGetValue leaves a as null, and that value is
		// still handed to the popup.
		Main.mPlayerData.chargeShopTable.TryGetValue(chargeShopId, out a);
		Main.gUIManager.title.SetActive(true);
		Main.gUIManager.dataScript.chargeShop = a;
		Main.gUIManager.dataScript.InitPopupData();
		Main.gUIManager.dataScript.ShowPanel();
	}

	private void OnUseClick()
	{
		PlayerItem a = null;
		Main.mPlayerData.itemTable.TryGetValue(speedUpItemId, out a);
		// A missing item entry and a count of zero both lead to the not-enough-items message.
		if (a != null && a.count > 0u)
		{
			Main.mPlayerData.SpeedUpCommission(commissionId);
			HidePanel();
		}
		else
		{
			Main.ShowPopUpBox(Main.gGlobal.dataManager.msgTable.GetMsg("MSG_NOT_ENOUGH_ITEM_COUNT"), 0, null);
		}
	}

	public void HidePanel()
	{
		hideScript.hide();
	}

	public void ShowPanel(bool animate)
	{
		// Play(true) runs both tweens forward, sliding the panel in and fading in the dark
		// backdrop.
		tweenPanel.GetComponent<TweenPosition>().Play(true);
		blackPanel.GetComponent<TweenAlpha>().Play(true);

		if (animate)
		{
		}
	}

	public void SetData(uint id)
	{
		// OnUseClick sends this id with the speed-up.
		commissionId = id;
	}
}
