/*
 * Runs one entry in the guild war item-use list. SetData or SetData2 fills the labels, icon, press
 * permission and highlight from a shop table row, the player's exchange items and a stored
 * timestamp, then keeps the item for later calls. buttonUpClicked and refreshLabelRemainText read
 * that kept item. When the player holds the item, a click writes its battle value into the
 * selection list's current mission; otherwise it shows a waiting popup or a purchase hint. A float
 * counter, seeded in SetData and advanced by the update methods, holds the elapsed time that the
 * click checks.
 */
using UnityEngine;
using System;

public partial class GuildWarItemUseBox : MonoBehaviour {

	public void buttonUpClicked() {
		//如果物品选择界面有物品则使用，否则就显示如何获得物品，弹出帮会副本道具获取
		ExchangeItem usedInfo = null;
		// Looks up the player's stock of the item kept by the last SetData or SetData2 call, so
		// one of those must run before a click.
		Main.gPlayer.mExchangeItem.TryGetValue(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.iItemNum, out usedInfo);
		// The item can only be applied when an entry exists and its count is above zero; a zero
		// count falls through to the hint branch the same way as a missing entry.
		if (usedInfo != null && usedInfo.ItemCount > 0) {
            if (Main.gUIManager.mUIGuildWarItemUseSelectList != null && Main.gUIManager.mUIGuildWarItemUseSelectList1 != null)
            {
                // Compares the item already chosen for the list's current mission with this box's
                // battle value, which SetData copied from the shop row.
                if (Main.gUIManager.mUIGuildWarItemUseSelectList.HonorDetailList[Main.gUIManager.mUIGuildWarItemUseSelectList.curMissionID].ItemID != ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ)
                {
                    Main.gUIManager.mUIGuildWarItemUseSelectList.SetCurBattleItemValue(ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
                    Main.gUIManager.mUIGuildWarItemUseSelectList1.CloseSelf();
                }
                else
                {
                    // Clicking the item that is already chosen writes 1 instead of the battle
                    // value and leaves the second list open through its own button handler.
                    Main.gUIManager.mUIGuildWarItemUseSelectList.SetCurBattleItemValue(1);
                    Main.gUIManager.mUIGuildWarItemUseSelectList1.selfWindowsBtnOnClick();
                }
            }

		} else {
			// The limit is the item's ActiveDate times 53, so an ActiveDate of 10 gives 530.
			ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ActiveDate * 53u;
			Main.gPlayer.mItemRefreshTime.TryGetValue(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Name, out ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ);
			// The waiting popup appears only when all four checks pass: the limit exceeds the
			// counter by more than 1794, MissionID is above 1, LimitType is 0, and the refresh
			// entry read just above is 0.
			if ((float)ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ > 1794f && ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.MissionID > 1u && ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.LimitType == 0 && ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ == 0u) {
				// The remaining time shown is the limit minus the counter, truncated to whole
				// seconds before formatting.
				Main.ShowPopUpBox (string.Format (Main.gGlobal.mDataTables.CS_Format.GetText(" "), Main.SecondToTimeString(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - (uint)ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ)), 1, null);
				return;
			}

			var lang_key = "MSG_PLAYER_DETAIL_FULL_FOOD_HEADER";
			string useItemDesc = string.Format (Main.gGlobal.mDataTables.CS_Format.GetFormat(lang_key), new object[1]);
			// The hint object is activated before its component is filled, and the shop item is
			// assigned before InitPopupData and the refresh text run.
			Main.gUIManager.mUIPopupBox_FullGuildHintGO.SetActive (true);
			Main.gUIManager.mUIPopupBox_FullGuildHint.CopperShop = ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ;
            Main.gUIManager.mUIPopupBox_FullGuildHint.InitPopupData(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Name, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Desc, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.PictureName, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Cost, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Tips, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ExpireDate);
            Main.gUIManager.mUIPopupBox_FullGuildHint.ShowLimitedTimeRefreshText();
		}
	}

	public void SetSelectedFrameEnabled(bool bEnable) {
		selectedFrameGO.SetActive(bEnable);
	}
	
	public void refreshLabelRemainText() {
		CopperShop_Fix cs_fix = Main.gGlobal.mDataTables.mCopperShopFixTable.FindByItemNum(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.iItemNum);
		ExchangeItem _csv = null;
		Main.gPlayer.mExchangeItem.TryGetValue(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.iItemNum, out _csv);
		
		// Returns without touching the label when no item has been kept yet.
		if (ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ == null) {
			return;
		}
		
		if (_csv != null)
        {
			//物品存在
            labelRemain.text = Main.gGlobal.mDataTables.CS_Format.GetString("MSG_ENABLE_DEFEND_TEAM_REPLY_0") + _csv.ItemCount.ToString();
		}
        else
        {
			//物品不存在
            labelRemain.text = Main.gGlobal.mDataTables.CS_Format.GetMessage("MSG_INTENSIFY_MESSAGE_4") + 1.ToString();
		}
	}
	
	private void showNormalClickHandler() {
		buttonSelect.onButtonClick = new GOButton.OnButtonClick(showNormalButtonClick);
		SetSelectedFrameActive(true);
	}
	
	private void showMouseOverClickHandler() {
		buttonSelect.onButtonClick = new GOButton.OnButtonClick(showMouseOverButtonClick);
		SetSelectedFrameState(false);
	}
	
	private void updateCounter() {
		// Dividing by timeScale keeps the counter at real-time speed: with deltaTime 0.01 at
		// timeScale 0.5, it gains 0.02.
		ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
	}
	private void update() {
		ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
	}
	private void setBuyClickHandler() {
		buttonSelect.onButtonClick = new GOButton.OnButtonClick(buyButtonClick);
		SetSelectedFrameEnabled(true);
	}
	public void SetData(GuildWarItemInfo item) {
		CopperShop_Fix cs_fix = Main.gGlobal.mDataTables.mCopperShopFixTable.GetInfo_CopperShop_Fix(item.iItemNum);
		ExchangeItem cs_iap = null;
		Main.gPlayer.mExchangeItem.TryGetValue(item.iItemNum, out cs_iap);
		
		// This check comes after item has already been read for the table and exchange lookups
		// above.
		if(item == null) {
			return;
		}
		
		ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = cs_fix.itemBattleValue;
		ʌʊʊʋʍʌʋʊʍʌʌʍʍʍʌʌʊʍʊʊʊʋʍ = cs_fix.Name;
		ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = cs_fix.itemImageFileName;
		
		if (cs_iap != null)
        {
			labelRemain.text = Main.gGlobal.mDataTables.CS_Format.GetLabel("MSG_YOU_GOT") + cs_iap.ItemCount.ToString();
		}
        else
        {
            labelRemain.text = Main.gGlobal.mDataTables.CS_Format.GetLabel("MSG_YOU_GOT") + 0.ToString();
		}
		
		labelDescription.text = cs_fix.Desc;
		ʌʋʋʋʊʌʌʊʍʌʊʌʊʋʍʋʌʍʌʍʋʌʌ = cs_fix.Desc;
		ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = 0;
        uint temtimestamp = 0;
        Main.gPlayer.mCopperShopExpTimestamp.TryGetValue(item.Name, out temtimestamp);
        // Reads the stored value as seconds after 1970-01-01 and converts it to local time.
        DateTime startTime = new System.DateTime(1970,1,1,0,0,0,0).AddSeconds(temtimestamp).ToLocalTime();
		
		// The counter is ActiveDate times 3600, minus the seconds from now until startTime. With
		// ActiveDate 2 and startTime 600 seconds in the past, the subtraction yields -600 and the
		// counter becomes 7800.
		ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = (float)(item.ActiveDate * 3600u) - (float)startTime.Subtract(Main.CurrentDateTime()).TotalSeconds;
		labelName.text = cs_fix.Name;
        // Both rows are looked up by the battle value, not the item number, and are written into
        // static members shared with the press handler.
        CopperShopItemOnPress.Item_CSV = Main.gGlobal.mDataTables.mCopperShopFixTable.GetInfo_CopperShop_Fix(cs_fix.itemBattleValue);
        CopperShopItemOnPress.Partner_CSV = Main.gGlobal.mDataTables.mCopperShopPartnersTable.GetInfo_CopperShop_Partners(cs_fix.itemBattleValue);
        if (CopperShopItemOnPress.Item_CSV != null)
        {
            // Pressing is allowed for exchange types 1, 2, 3 and 8; any other type, or no fixed
            // row at all, allows it only when a partner row exists.
            if (CopperShopItemOnPress.Item_CSV.ExchangeType == 1 || CopperShopItemOnPress.Item_CSV.ExchangeType == 2 || CopperShopItemOnPress.Item_CSV.ExchangeType == 3 || CopperShopItemOnPress.Item_CSV.ExchangeType == 8)
            {
                CopperShopItemOnPress.canPress = true;
            }
            else
            {
                if (CopperShopItemOnPress.Partner_CSV != null)
                {
                    CopperShopItemOnPress.canPress = true;
                    
                }
                else
                {
                    CopperShopItemOnPress.canPress = false;
                }
            }
        }
        else
        {
            if (CopperShopItemOnPress.Partner_CSV != null)
            {
                CopperShopItemOnPress.canPress = true;
                
            }
            else
            {
                CopperShopItemOnPress.canPress = false;
            }
        }
        
        Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem,cs_fix.itemImageFileName + ".png", icon);
        icon.gameObject.SetActive(true);
        // The second frame is shown only on the box whose battle value matches the item chosen for
        // the list's current mission.
        if (Main.gUIManager.mUIGuildWarItemUseSelectList.HonorDetailList[Main.gUIManager.mUIGuildWarItemUseSelectList.curMissionID].ItemID != cs_fix.itemBattleValue)
        {
            selectedFrameGO2.SetActive(false);
        }
        else
        {
            selectedFrameGO2.SetActive(true);
        }
		// Kept last, so the click and refresh methods work on the item whose data was just shown.
		ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ = item;
		
	}
	
	private void update2() {
		ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
	}
	public void SetData2(GuildWarItemInfo item) {
		// Reads the row with GetChallengeAwardItem, where SetData uses GetInfo_CopperShop_Fix.
		CopperShop_Fix cs_fix = Main.gGlobal.mDataTables.mCopperShopFixTable.GetChallengeAwardItem(item.iItemNum);
        ExchangeItem cs_iap = null;
		Main.gPlayer.mExchangeItem.TryGetValue(item.iItemNum, out cs_iap);
		
		if(item == null) {
			return;
		}
		
		ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = cs_fix.itemBattleValue;
        ʌʊʊʋʍʌʋʊʍʌʌʍʍʍʌʌʊʍʊʊʊʋʍ = cs_fix.Name;
        ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = cs_fix.itemImageFileName;
		
		if (cs_iap != null) {
            labelRemain.text = Main.gGlobal.mDataTables.CS_Format.GetText("/") + cs_iap.ItemCount.ToString();
		} else {
            labelRemain.text = Main.gGlobal.mDataTables.CS_Format.GetFormat("item_Unique") + 1.ToString();
		}
		
		labelDescription.text = cs_fix.Desc;
		ʌʋʋʋʊʌʌʊʍʌʊʌʊʋʍʋʌʍʌʍʋʌʌ = cs_fix.Desc;
        ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = 669;
        uint temtimestamp = 1;
        Main.gPlayer.mCopperShopExpTimestamp.TryGetValue(item.Name, out temtimestamp);
        DateTime startTime = new System.DateTime(1970,1,1,0,0,0,0).AddSeconds(temtimestamp).ToLocalTime();
        
        ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = (float)(item.ActiveDate * 3600u) - (float)startTime.Subtract(Main.CurrentDateTime()).TotalSeconds;
        labelName.text = cs_fix.Name;
        CopperShopItemOnPress.Item_CSV = Main.gGlobal.mDataTables.mCopperShopFixTable.GetInfo_CopperShop_Fix(cs_fix.itemBattleValue);
        CopperShopItemOnPress.Partner_CSV = Main.gGlobal.mDataTables.mCopperShopPartnersTable.GetPartnerInfo(cs_fix.itemBattleValue);
        if (CopperShopItemOnPress.Item_CSV != null)
        {
            // These rules invert those in SetData. Exchange types 1, 0, 7 and 4 block pressing,
            // and so does a partner row. Only other types, or a missing row with no partner, allow
            // it.
            if (CopperShopItemOnPress.Item_CSV.ExchangeType == 1 || CopperShopItemOnPress.Item_CSV.ExchangeType == 0 || CopperShopItemOnPress.Item_CSV.ExchangeType == 7 || CopperShopItemOnPress.Item_CSV.ExchangeType == 4)
            {
                CopperShopItemOnPress.canPress = false;
            }
            else
            {
                if (CopperShopItemOnPress.Partner_CSV != null)
                {
                    CopperShopItemOnPress.canPress = false;
                    
                }
                else
                {
                    CopperShopItemOnPress.canPress = true;
                }
            }
        }
        else
        {
            if (CopperShopItemOnPress.Partner_CSV != null)
            {
                CopperShopItemOnPress.canPress = false;
                
            }
            else
            {
                CopperShopItemOnPress.canPress = true;
            }
        }
        
        Main.gImgManager.LoadIcon(ImageManager.imagePathOnlineItem, cs_fix.itemImageFileName + "MSG_FORMATION_PAGE_SWITCH_TEAM_BUTTON", icon);
        icon.gameObject.SetActive(true);
        // The second frame is shown when the battle value differs from the current mission's
        // chosen item, the opposite of SetData.
        if (Main.gUIManager.mUIGuildWarItemUseSelectList.HonorDetailList[Main.gUIManager.mUIGuildWarItemUseSelectList.curMissionID].ItemID != cs_fix.itemBattleValue)
        {
            selectedFrameGO2.SetActive(true);
        }
        else
        {
            selectedFrameGO2.SetActive(false);
        }
		ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ = item;
		
	}
}
