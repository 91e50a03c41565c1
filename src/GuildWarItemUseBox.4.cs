/*
 * Handles the clicks of a guild war item box that buys or uses an item. Each of the three click
 * handlers looks up needNumST.ItemId in the item table. If a stackable item is found, it steers
 * HonorBuyConfirmPanel and GuildWarWarningBox depending on whether the panel's current entry
 * already holds m_curGood_id. Otherwise it runs a time check against _deltaTimeCoin and shows a
 * popup, or fills and shows CopperShopConfirmBox. _deltaTimeCoin is the unscaled time total built
 * by AccumulateDeltaTime.
 */
using System;
using UnityEngine;

public partial class GuildWarItemUseBox : MonoBehaviour
{
	public void OnButtonClickUseEnergy()
	{
		// item stays null when the lookup finds nothing, which sends control to the copper shop
		// branch.
		Item item = null;
		Main.gCSV.ItemTable.TryGetValue(this.needNumST.ItemId, out item);
		if (item != null && item.MaxStackNum > 0U)
		{
			if (Main.gUIManager.HonorBuyConfirmPanel != null && Main.gUIManager.GuildWarWarningBox != null)
			{
				// curMissionID must be a valid index into HonorDetailList. If that entry's ItemID
				// differs from m_curGood_id, the panel is retargeted to this good; otherwise it is
				// reset.
				if (Main.gUIManager.HonorBuyConfirmPanel.HonorDetailList[Main.gUIManager.HonorBuyConfirmPanel.curMissionID].ItemID != this.m_curGood_id)
				{
					Main.gUIManager.HonorBuyConfirmPanel.SetConfirmPanel(this.m_curGood_id);
					Main.gUIManager.GuildWarWarningBox.SetWarningBoxPanelActive();
				}
				else
				{
					Main.gUIManager.HonorBuyConfirmPanel.SetConsolidateBoxActive(0U);
					Main.gUIManager.GuildWarWarningBox.SetWarningBoxPanelHidden();
				}
			}
		}
		else
		{
			// The product sets a time budget. For example, CopperUnit 30 gives 30 × 47 = 1410, and
			// with _deltaTimeCoin at 100 the check below compares 1310 against 1283, so it passes.
			this.iCurOwnCopperNum = this.needNumST.CopperUnit * 47U;
			Main.gCSV.CopperCostTable.TryGetValue(this.needNumST.GoodsId, out this.needNum);
			// All four conditions must hold for the popup to show and the method to return early.
			// Otherwise the confirm box is filled and shown.
			if ((float)iCurOwnCopperNum - this._deltaTimeCoin > 1283f && this.needNumST.BuyCount > 1U && this.needNumST.CostTipsFlag == 0 && this.needNum == 0U)
			{
				Main.ShowPopUpBox(string.Format(Main.gGlobal.LanguageData.TextTable.GetLanguageText("grow_eva"), Main.GetTimeOutString(iCurOwnCopperNum - (uint)this._deltaTimeCoin)), 1, null);
				return;
			}
			string header = string.Format(Main.gGlobal.LanguageData.TextTable.GetText("A"), new object[0]);
			Main.gUIManager.GuildWarUsePowerAccBox.SetActive(false);
			Main.gUIManager.CopperShopConfirmBox.CopperShop = this.needNumST;
			// CopperShop is assigned before InitPopupData, so the box already holds the current
			// shop record when its popup data is set.
			Main.gUIManager.CopperShopConfirmBox.InitPopupData(this.needNumST.GoodsId, this.needNumST.Price, this.needNumST.MaxCount, this.needNumST.OwnedCount, this.needNumST.VipLevel, this.needNumST.Header);
			Main.gUIManager.CopperShopConfirmBox.ShowPanel();
		}
	}

	public void OnButtonClickBuy()
	{
		Item item = null;
		Main.gCSV.ItemTable.TryGetValue(this.needNumST.ItemId, out item);
		if (item != null && item.MaxStackNum > 0U)
		{
			if (Main.gUIManager.HonorBuyConfirmPanel != null && Main.gUIManager.GuildWarWarningBox != null)
			{
				if (Main.gUIManager.HonorBuyConfirmPanel.HonorDetailList[Main.gUIManager.HonorBuyConfirmPanel.curMissionID].ItemID != this.m_curGood_id)
				{
					Main.gUIManager.HonorBuyConfirmPanel.SetConfirmPanel(this.m_curGood_id);
					Main.gUIManager.GuildWarWarningBox.ShowWarningBox();
				}
				else
				{
					// This handler resets the panel with SetItem(0u) rather than
					// SetConsolidateBoxActive. Its warning box calls are ShowWarningBox and
					// HideWarningBox.
					Main.gUIManager.HonorBuyConfirmPanel.SetItem(0u);
					Main.gUIManager.GuildWarWarningBox.HideWarningBox();
				}
			}
		}
		else
		{
			// This handler uses a multiplier of 41 and a threshold of 1466, and it needs BuyCount
			// above 0 rather than above 1.
			this.iCurOwnCopperNum = this.needNumST.CopperUnit * 41U;
			Main.gCSV.CopperCostTable.TryGetValue(this.needNumST.GoodsId, out this.needNum);
			if ((float)iCurOwnCopperNum - this._deltaTimeCoin > 1466f && this.needNumST.BuyCount > 0U && this.needNumST.CostTipsFlag == 0 && this.needNum == 0U)
			{
				Main.ShowPopUpBoxWithConfirmEventKey(string.Format(Main.gGlobal.LanguageData.TextTable.GetLocalizedText("MSG_NOT_ENOUGH_ITEM_COUNT"), Main.GetTimeLeftString(iCurOwnCopperNum - (uint)this._deltaTimeCoin)), 0, null);
				return;
			}
			string header = string.Format(Main.gGlobal.LanguageData.TextTable.GetString("GOOGLE LISTENER INIT SUCCESS"), new object[1]);
			Main.gUIManager.GuildWarUsePowerAccBox.SetActive(false);
			Main.gUIManager.CopperShopConfirmBox.CopperShop = this.needNumST;
			Main.gUIManager.CopperShopConfirmBox.InitPopupData(this.needNumST.GoodsId, this.needNumST.Price, this.needNumST.MaxCount, this.needNumST.OwnedCount, this.needNumST.VipLevel, this.needNumST.Header);
			Main.gUIManager.CopperShopConfirmBox.ShowPanel();
		}
	}

	/// <summary>
	/// The running total is subtracted from iCurOwnCopperNum in each handler's threshold check and
	/// in the remaining-time text.
	/// </summary>
	private void AccumulateDeltaTime()
	{
		// Counts time as if unscaled, including while timeScale is 0.
		this._deltaTimeCoin += Time.unscaledDeltaTime;
	}

	public static GuildWarItemUseBox CreateGuildWarInfoUIItem(GameObject _parentGameObj)
	{
		// The world position passed here is replaced once the object is parented and given a local
		// position below.
		GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("MSG_GUILD_PAGE_STORE_LEVEL_HEADER") as GameObject, new Vector3(1458f, 1100f, 379f), Quaternion.identity) as GameObject;
		// The parent is set before localPosition and localScale, so both values are taken relative
		// to _parentGameObj.
		gameObject.transform.parent = _parentGameObj.transform;
		gameObject.transform.localPosition = new Vector3(756f, 711f, 1112f);
		gameObject.transform.localScale = new Vector3(1798f, 1316f, 512f);
		// GetComponent returns null if the instantiated prefab has no GuildWarItemUseBox.
		return gameObject.GetComponent<GuildWarItemUseBox>();
	}

	public void SetSelectedFrameActive(bool _bActive)
	{
		selectedFrameGO.SetActive(_bActive);
	}

	public void OnBuyAndUseItemButtonClick()
	{
		Item item = null;
		Main.gCSV.ItemTable.TryGetValue(this.needNumST.ItemId, out item);
		if (item != null && item.MaxStackNum > 0U)
		{
			if (Main.gUIManager.HonorBuyConfirmPanel != null && Main.gUIManager.GuildWarWarningBox != null)
			{
				if (Main.gUIManager.HonorBuyConfirmPanel.HonorDetailList[Main.gUIManager.HonorBuyConfirmPanel.curMissionID].ItemID != this.m_curGood_id)
				{
					Main.gUIManager.HonorBuyConfirmPanel.SetConfirmPanel(this.m_curGood_id);
					Main.gUIManager.GuildWarWarningBox.OpenWarningPanel();
				}
				else
				{
					// Unlike the other two handlers, the reset case here calls SetConfirmPanel
					// with 1u.
					Main.gUIManager.HonorBuyConfirmPanel.SetConfirmPanel(1u);
					Main.gUIManager.GuildWarWarningBox.CloseWarningPanel();
				}
			}
		}
		else
		{
			// This handler uses a multiplier of 129 and a threshold of 610.
			this.iCurOwnCopperNum = this.needNumST.CopperUnit * 129U;
			Main.gCSV.CopperCostTable.TryGetValue(this.needNumST.GoodsId, out this.needNum);
			if ((float)iCurOwnCopperNum - this._deltaTimeCoin > 610f && this.needNumST.BuyCount > 1U && this.needNumST.CostTipsFlag == 0 && this.needNum == 0U)
			{
				Main.ShowPopUpBoxWithConfirmEventKey(string.Format(Main.gGlobal.LanguageData.TextTable.GetTextByKey("MSG_SORT_CARD_TAG_ITEM_HEADER"), Main.GetTimeOutString(iCurOwnCopperNum - (uint)this._deltaTimeCoin)), 1, null);
				return;
			}
			string header = string.Format(Main.gGlobal.LanguageData.TextTable.Translate(" ("), new object[0]);
			// Unlike the other handlers, this one activates GuildWarUsePowerAccBox and shows the
			// confirm box with ShowPanelOnTop.
			Main.gUIManager.GuildWarUsePowerAccBox.SetActive(true);
			Main.gUIManager.CopperShopConfirmBox.CopperShop = this.needNumST;
			Main.gUIManager.CopperShopConfirmBox.InitPopupData(this.needNumST.GoodsId, this.needNumST.Price, this.needNumST.MaxCount, this.needNumST.OwnedCount, this.needNumST.VipLevel, this.needNumST.Header);
			Main.gUIManager.CopperShopConfirmBox.ShowPanelOnTop();
		}
	}
}
