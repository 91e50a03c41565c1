/*
 * Lets a player pick a tour entry in a UI list or open a purchase popup for it. SetItemData fills
 * the labels, icon, press behaviour and selection frame from the item tables and tour data, and
 * stores the tour info and item ID that both click handlers read later, so it must run before
 * either handler fires. Each click handler checks the tour's map record. If the count is high
 * enough, it toggles the entry's item in hBoundBox and shows or hides hBoundPanel's detail.
 * Otherwise it compares a time gap against the float timer to choose between a countdown message
 * and the copper shop popup.
 */
using System;
using UnityEngine;

public partial class GuildWarItemUseBox : MonoBehaviour
{
	public void SelectIntegrateOnButtonClick22()
	{
		cMapStruct cMapStruct = null;
		Main.tourData.strMapInfo.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.TourID, out cMapStruct);
		// This handler toggles for any count above zero, while SelectIntegrateOnButtonClick2 needs
		// a count above one.
		if (cMapStruct != null && cMapStruct.charMapMaxnum > 0u)
		{
			if (Main.gUIManager.hBoundBox != null && Main.gUIManager.hBoundPanel != null)
			{
				// Picking a different item swaps it in and shows the detail; clicking the item
				// already chosen resets the box to item 1 and hides the detail.
				if (Main.gUIManager.hBoundBox.HonorDetailList[Main.gUIManager.hBoundBox.curMissionID].ItemID != this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ)
				{
					Main.gUIManager.hBoundBox.ChangeItem(this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
					Main.gUIManager.hBoundPanel.ShowDetail();
				}
				else
				{
					Main.gUIManager.hBoundBox.SetItem(1u);
					Main.gUIManager.hBoundPanel.HideDetail();
				}
			}
		}
		else
		{
			// The uint product wraps silently in the default unchecked context. For example,
			// requestTime 3 gives 240.
			this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.requestTime * 80u;
			// A missing MapID key leaves the state at its default, which passes the zero check
			// below.
			Main.tourData.tourState.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.MapID, out this.ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ);
			// All four must hold for the message: a gap over 1569 seconds, a positive price,
			// status 0 and state 0. Any failure opens the shop popup instead.
			if ((float)this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ > 1569f && this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.price > 0u && this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.status == 0 && this.ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ == 0u)
			{
				// Casting the float timer to uint drops its fraction before the subtraction.
				Main.ShowPopUpBox(string.Format(Main.gGlobal.gameData.textTable.GetTip("UISlider expected to find a foreground object or a box collider to work with"), Main.FormatTime(this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - (uint)this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ)), 0, null);
			}
			else
			{
				Main.gUIManager.popupGO.SetActive(true);
				// The popup receives the tour info before InitPopupData and Show, so it can read
				// it during setup.
				Main.gUIManager.copperShopPopup.CopperShop = this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ;
				Main.gUIManager.copperShopPopup.InitPopupData(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.MapID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.GroupID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Difficulty, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.RewardID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.RewardNum, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Duration);
				Main.gUIManager.copperShopPopup.Show();
			}
		}
	}

	private void InitButtonEvent()
	{
		// Plain assignment replaces any handler bound earlier, such as the one set in
		// UninitButtonEvent.
		this.buttonSelect.onButtonClick = new GOButton.OnButtonClick(this.SelectIntegrateOnButtonClick);
		this.SetSelected2(true);
	}

	private void UpdateBaseTime()
	{
		// Dividing by timeScale undoes the game-speed scaling, so the timer advances in real
		// seconds while the game runs slowed or sped up.
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
	}

	public void SetItemData(cTourInfo pTourInfo)
	{
		if (pTourInfo == null)
		{
			return;
		}
		cTourStage cTourStage = Main.gGlobal.gameData.itemTable.GetTourStage(pTourInfo.TourID);
		cMapStruct cMapStruct = null;
		Main.tourData.strMapInfo.TryGetValue(pTourInfo.TourID, out cMapStruct);
		if (pTourInfo == null)
		{
			return;
		}
		this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ = cTourStage.ItemID;
		this.ʌʊʊʋʍʌʋʊʍʌʌʍʍʍʌʌʊʍʊʊʊʋʍ = cTourStage.nodeName;
		this.ʌʌʋʋʌʍʌʋʊʋʋʋʌʌʋʋʌʍʋʍʋʌʋ = cTourStage.bg;
		if (cMapStruct != null)
		{
			this.labelRemain.text = Main.gGlobal.gameData.textTable.GetText("MSG_TOURNAMENT_DO_BET") + cMapStruct.charMapMaxnum;
		}
		else
		{
			this.labelRemain.text = Main.gGlobal.gameData.textTable.GetLabel("effect012_waterP") + 0;
		}
		this.labelDescription.text = cTourStage.Description;
		this.ʌʋʋʋʊʌʌʊʍʌʊʌʊʋʍʋʌʍʌʍʋʌʌ = cTourStage.Description;
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = 483f;
		uint num = 1u;
		Main.tourData.tourMap.TryGetValue(pTourInfo.MapID, out num);
		// The stored value is read as seconds since the Unix epoch and converted to local time.
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds((double)num).ToLocalTime();
		// The timer becomes requestTime×130 minus the seconds from now until that moment. For
		// example, requestTime 2 with a time 100 s ahead gives 260 − 100 = 160.
		this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ = (float)(pTourInfo.requestTime * 130u) - (float)dateTime.Subtract(Main.GetNowTime()).TotalSeconds;
		this.labelName.text = cTourStage.nodeName;
		this.CopperShopItemOnPress.Item_CSV = Main.gGlobal.gameData.itemTable.GetItem(cTourStage.ItemID);
		this.CopperShopItemOnPress.Partner_CSV = Main.gGlobal.gameData.partnerTable.GetPartner(cTourStage.ItemID);
		// Only item types 0, 3, 4 and 8 can be pressed; partners and every other type cannot.
		if (this.CopperShopItemOnPress.Item_CSV != null && (this.CopperShopItemOnPress.Item_CSV.Type == 0 || this.CopperShopItemOnPress.Item_CSV.Type == 4 || this.CopperShopItemOnPress.Item_CSV.Type == 3 || this.CopperShopItemOnPress.Item_CSV.Type == 8))
		{
			this.CopperShopItemOnPress.canPress = true;
		}
		else if (this.CopperShopItemOnPress.Partner_CSV != null)
		{
			this.CopperShopItemOnPress.canPress = false;
		}
		else
		{
			this.CopperShopItemOnPress.canPress = false;
		}
		// The image name is the stage's bg value with a fixed suffix appended.
		Main.gImgManager.LoadImg(ImageManager.imagePathOnlineItem, cTourStage.bg + "WarCity_NTargetSkill_id", this.icon);
		this.icon.gameObject.SetActive(true);
		// The second frame marks this entry as the item currently chosen for the active mission.
		if (Main.gUIManager.hBoundBox.HonorDetailList[Main.gUIManager.hBoundBox.curMissionID].ItemID == cTourStage.ItemID)
		{
			this.selectedFrameGO2.SetActive(true);
		}
		else
		{
			this.selectedFrameGO2.SetActive(false);
		}
		// The tour info is stored last, so the click handlers always read the entry most recently
		// shown.
		this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ = pTourInfo;
	}

	public void SelectIntegrateOnButtonClick2()
	{
		cMapStruct cMapStruct = null;
		Main.tourData.strMapInfo.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.TourID, out cMapStruct);
		if (cMapStruct != null && cMapStruct.charMapMaxnum > 1u)
		{
			if (Main.gUIManager.hBoundBox != null && Main.gUIManager.hBoundPanel != null)
			{
				// This variant inverts the toggle. A new item hides the detail, and reselecting
				// clears the box to item 0 and shows the detail.
				if (Main.gUIManager.hBoundBox.HonorDetailList[Main.gUIManager.hBoundBox.curMissionID].ItemID != this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ)
				{
					Main.gUIManager.hBoundBox.SetItem(this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
					Main.gUIManager.hBoundPanel.HideDetail();
				}
				else
				{
					Main.gUIManager.hBoundBox.SetItem(0u);
					Main.gUIManager.hBoundPanel.ShowDetail();
				}
			}
		}
		else
		{
			this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.requestTime * 4294967155u;
			Main.tourData.tourState.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.MapID, out this.ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ);
			if ((float)this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ > 1247f && this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.price > 0u && this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.status == 0 && this.ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ == 0u)
			{
				Main.ShowMessageBox(string.Format(Main.gGlobal.gameData.textTable.GetNotice("Prefab/UI/HonorDetail"), Main.GetTimeText(this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - (uint)this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ)), 1, null);
			}
			else
			{
				Main.gUIManager.popupGO.SetActive(true);
				Main.gUIManager.copperShopPopup.CopperShop = this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ;
				Main.gUIManager.copperShopPopup.InitBuyData(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.MapID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.GroupID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Difficulty, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.RewardID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.RewardNum, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Duration);
				Main.gUIManager.copperShopPopup.Show();
			}
		}
	}

	public void SetSelected(bool selected)
	{
		this.selectedFrameGO.SetActive(selected);
	}

	public static GuildWarItemUseBox AddItemUseBox(GameObject dialogGO)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("MSG_GUILD_BATTLE_REPORT_DIALOG_CONTENT_MESSAGE_6") as GameObject, new Vector3(1124f, 743f, 886f), Quaternion.identity) as GameObject;
		// Local position and scale are set after parenting, so they are relative to the dialog and
		// not the world position used in Instantiate.
		gameObject.transform.parent = dialogGO.transform;
		gameObject.transform.localPosition = new Vector3(1234f, 1927f, 1447f);
		gameObject.transform.localScale = new Vector3(1087f, 776f, 782f);
		// This returns null if the prefab carries no GuildWarItemUseBox component.
		return gameObject.GetComponent<GuildWarItemUseBox>();
	}

	private void UninitButtonEvent()
	{
		// This rebinds the button to SelectIntegrateOnButtonClick22, the handler with the lower
		// count threshold.
		this.buttonSelect.onButtonClick = new GOButton.OnButtonClick(this.SelectIntegrateOnButtonClick22);
		this.SetSelectedMark(false);
	}
}
