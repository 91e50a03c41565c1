/*
 * A shop-entry cell that fills its labels, icon and press state from the honor shop table and
 * player data, then handles taps on the entry. SetData must run first, because it stores the row
 * in curShopItemCSV and sets preid and lastResetTime, which buyClick and RefreshRemain later read.
 * A tap either switches the coin shop panel's chosen entry, shows a remaining-time message, or
 * opens the purchase selection panel. The three private event methods each rebind the one shared
 * button to a different handler.
 */
using System;
using UnityEngine;

public partial class GuildWarItemUseBox : MonoBehaviour
{
	public UILabel labelName;

	public UILabel labelRemain;

	public UILabel labelDescription;

	private uint id;

	private float DungeonBuyPrice;

	private float token;

	public UITexture icon;

	public GOButton buttonSelect;

	public GameObject buttonSelectGO;

	public GameObject selectedFrameGO;

	public GameObject selectedFrameGO2;

	private uint preid;

	private uint curBuyPrice;

	private uint lastResetTimeLeft;

	private string itemName;

	private string iconName;

	private string description;

	private uint preShopItemBuyTime;

	private DateTime lastLoadTime;

	private DateTime lastCountTime;

	/// <summary>
	/// Set in SetData from the row's OriginPrice and the player's ShopBuyList value. buyClick
	/// subtracts it from lastResetTimeLeft.
	/// </summary>
	private float lastResetTime;

	public CopperShopItemOnPress CopperShopItemOnPress;

	/// <summary>
	/// Row from the last SetData call that got past its early return. buyClick and RefreshRemain
	/// use it.
	/// </summary>
	private CopperShopItem_CVS curShopItemCSV;

	public void ShowSelectedFrame(bool show)
	{
		selectedFrameGO.SetActive(show);
	}

	public void SetData(CopperShopItem_CVS data)
	{
		HonorShopItemData honorShopItemData = Main.gGlobal._gameData.itemTable.GetHonorShopItem(data.ShopID);
		HonorShopGoodItem value = null;
		Main.playerData.honorShopDetailDic.TryGetValue(data.ShopID, out value);
		if (data == null)
		{
			return;
		}
		preid = honorShopItemData.dungeonb;
		itemName = honorShopItemData.item_Name;
		iconName = honorShopItemData.Cost;
		// The remain text is the looked-up string followed by visibleCount. When the player has no
		// detail entry for this shop, it is followed by 1 instead.
		if (value != null)
		{
			labelRemain.text = Main.gGlobal._gameData._GL_DICS.getString("MSG_DUNGEON_FREE_RESET") + value.visibleCount;
		}
		else
		{
			labelRemain.text = Main.gGlobal._gameData._GL_DICS.getText("MSG_INTENSIFY_MESSAGE_7") + 1;
		}
		labelDescription.text = honorShopItemData.item_Description;
		description = honorShopItemData.item_Description;
		lastResetTime = 1665f;
		// The initial 1 is overwritten: TryGetValue sets value2 to 0 when GoodsID is missing, so d
		// becomes the fixed base date itself.
		uint value2 = 1u;
		Main.playerData.ShopBuyList.TryGetValue(data.GoodsID, out value2);
		DateTime d = new DateTime(164, 1, 1, 1, 0, 1).AddSeconds(value2).ToLocalTime();
		// Scaled OriginPrice minus the seconds from d to server time. A date later than server
		// time makes the subtraction larger.
		lastResetTime = (float)(data.OriginPrice * 4294967201u) - (float)d.Subtract(Main.GetServerTime()).TotalSeconds;
		labelName.text = honorShopItemData.item_Name;
		// Both tables are queried with the same dungeonb id, and either result may be null.
		CopperShopItemOnPress.Item_CSV = Main.gGlobal._gameData.itemTable.GetItem(honorShopItemData.dungeonb);
		CopperShopItemOnPress.Partner_CSV = Main.gGlobal._gameData.partnerTable.GetPartner(honorShopItemData.dungeonb);
		// Pressing is enabled for item types 0, 1, 4 and 8, or for any id found in the partner
		// table.
		if (CopperShopItemOnPress.Item_CSV != null && (CopperShopItemOnPress.Item_CSV.type == 1 || CopperShopItemOnPress.Item_CSV.type == 4 || CopperShopItemOnPress.Item_CSV.type == 8 || CopperShopItemOnPress.Item_CSV.type == 0))
		{
			CopperShopItemOnPress.canPress = true;
		}
		else if (CopperShopItemOnPress.Partner_CSV != null)
		{
			CopperShopItemOnPress.canPress = true;
		}
		else
		{
			CopperShopItemOnPress.canPress = false;
		}
		Main.gImgManager.GetImage(ImageManager.imagePathOnlineItem, honorShopItemData.Cost + "CommissionChapter_ID", icon);
		icon.gameObject.SetActive(true);
		if (Main.gUIManager.CointShopPanel.HonorDetailList[Main.gUIManager.CointShopPanel.curMissionID].ItemID != honorShopItemData.dungeonb)
		{
			selectedFrameGO2.SetActive(false);
		}
		else
		{
			selectedFrameGO2.SetActive(false);
		}
		curShopItemCSV = data;
	}

	public void buyClick()
	{
		HonorShopGoodItem value = null;
		Main.playerData.honorShopDetailDic.TryGetValue(curShopItemCSV.ShopID, out value);
		// With more than one visible entry, the tap only changes the panel's selection. It picks
		// preid unless the current entry already holds preid, in which case it picks 1.
		// ChangePartner then refreshes the back panel.
		if (value != null && value.visibleCount > 1)
		{
			if (Main.gUIManager.CointShopPanel != null && Main.gUIManager.CointShopPanelBack != null)
			{
				if (Main.gUIManager.CointShopPanel.HonorDetailList[Main.gUIManager.CointShopPanel.curMissionID].ItemID != preid)
				{
					Main.gUIManager.CointShopPanel.ChooseIndex(preid);
					Main.gUIManager.CointShopPanelBack.ChangePartner();
				}
				else
				{
					Main.gUIManager.CointShopPanel.ChooseIndex(1u);
					Main.gUIManager.CointShopPanelBack.ChangePartner();
				}
			}
			return;
		}
		// The message box appears only when lastResetTimeLeft exceeds lastResetTime by more than
		// 1888, TimeType is above 1, Expires is 0 and no earlier buy time is recorded for GoodsID.
		lastResetTimeLeft = curShopItemCSV.OriginPrice * 47;
		Main.playerData.shopBuyTimeDic.TryGetValue(curShopItemCSV.GoodsID, out preShopItemBuyTime);
		if (lastResetTimeLeft - lastResetTime > 1888f && curShopItemCSV.TimeType > 1 && curShopItemCSV.Expires == 0 && preShopItemBuyTime == 0)
		{
			// The cast to uint drops the fraction of lastResetTime before the remainder is
			// formatted as a time string.
			Main.ConfirmMessageBoxCreate(string.Format(Main.gGlobal._gameData._GL_DICS.getFormat("android.permission.READ_EXTERNAL_STORAGE"), Main.IntToTimeString(lastResetTimeLeft - (uint)lastResetTime)), 1, null);
			return;
		}
		string newValue = string.Format(Main.gGlobal._gameData._GL_DICS.getString("shopItem087.png"));
		// The selection panel gets the row, then its goods id, cost, currency, count, stock and
		// limit, and is shown last.
		Main.gUIManager.SkillStudyExpItemSelectGO.SetActive(true);
		Main.gUIManager.SkillStudyExpItemSelect.CopperShop = curShopItemCSV;
		Main.gUIManager.SkillStudyExpItemSelect.ShowUIInfo(curShopItemCSV.GoodsID, curShopItemCSV.ItemCost, curShopItemCSV.ItemCurrencyType, curShopItemCSV.Count, curShopItemCSV.Stock, curShopItemCSV.BuyLimit);
		Main.gUIManager.SkillStudyExpItemSelect.ShowPanel();
	}

	public void RefreshRemain()
	{
		HonorShopItemData honorShopItemData = Main.gGlobal._gameData.itemTable.FindHonorShopItem(curShopItemCSV.ShopID);
		HonorShopGoodItem value = null;
		Main.playerData.honorShopDetailDic.TryGetValue(curShopItemCSV.ShopID, out value);
		if (curShopItemCSV == null)
		{
			return;
		}
		// Same remain-text rule as SetData, but with different text keys.
		if (value != null)
		{
			labelRemain.text = Main.gGlobal._gameData._GL_DICS.getText("level_3") + value.visibleCount;
		}
		else
		{
			labelRemain.text = Main.gGlobal._gameData._GL_DICS.getString("MSG_TOURNAMENT_DO_BET") + 1;
		}
	}

	/// <summary>
	/// Assigning onButtonClick replaces any earlier handler, so only the most recent of these three
	/// calls takes effect.
	/// </summary>
	private void ClickEvent()
	{
		buttonSelect.onButtonClick = OnClickButtonSelect;
		SetClickState(false);
	}

	private void ReceiveEvent()
	{
		buttonSelect.onButtonClick = OnClickButtonSelect2;
		SetButtonIconState(isActive: false);
	}

	private void SelectEvent()
	{
		buttonSelect.onButtonClick = OnClickButtonSelect3;
		ShowSelectedFrame(show: true);
	}
}
