/*
 * Drives a commission screen with three views: a slot view with up to four slots, a chapter list,
 * and a standby page where cards are chosen and a commission is started. OnEnable picks the slot
 * view or the standby from a one-shot flag, which ChooseCards and OpenCommission set before the
 * panel is shown again. StateCheck rebuilds the slot-keyed gMission table from the player's timed
 * missions and sets each slot to locked, open or working, with its countdown. The standby keeps
 * the commission in curMissionID and the chosen card IDs in SelectCardUIDs, and
 * OnClickStandbyStart sends both with curSlot. Claim and stop requests look up the commission
 * through gMission by slot number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public partial class PanelCommission : MonoBehaviour
{
	public GameObject gridElementsGO;
	public UIGrid gridElements;

	public GameObject gridDetailElementsGO;
	public UIGrid gridDetailElements;

	public GameObject elementDrag;

	/// <summary>
	/// Holds the commission shown on the standby. It is the chapter-table key for the preview, the
	/// detail key, and the ID sent on start. 0 means none and blocks the start, and closing or
	/// cancelling a detail sets it to 1.
	/// </summary>
	public uint curChapterID = 0;
	public uint curMissionID = 0;
	/// <summary>
	/// Sent with the start request, and used by the standby's cancel to reopen that slot's list.
	/// </summary>
	public byte curSlot = 0;



	public UITexture cardImg;

	public GameObject DragSlot;

	public GameObject DragList;

	public UIGrid GridList;

	public GOButton ButtonListBackSlot;

	public UILabel LabelListBackSlot;

	public GameObject Standby;

	public UITexture Preview_Item_shop;
	public UITexture Preview_Character;
	public UITexture Preview_Item;


	public GOButton Button_Standby_ReTeam;
	public UILabel Label_Standby_ReTeam;
	public GOButton Button_Standby_Start;
	public UILabel Label_Standby_Start;
	public GOButton Button_Standby_Cancel;
	public UILabel Label_Standby_Cancel;

	public UILabel Label_Standby_Name;
	public UILabel Label_Standby_Description;
	public UILabel Label_Standby_General;
	public UILabel Label_Standby_Info;

	/// <summary>
	/// A one-shot flag read by OnEnable: true shows the standby instead of the slot view, and
	/// OnEnable clears it when it is used.
	/// </summary>
	private bool isLongClickCloseExcute = false;

	/// <summary>
	/// The number of slots open at the player's level, from 1 to 4. It is set by StateCheck, and
	/// slots at this index or above show as closed.
	/// </summary>
	private int LockSlot = 0;

	private int missionIndex = 0;

	// The screen the page returns to, and the partner chosen for the commission that its card
	// list leaves out.
	public MonoBehaviour preUIPanel;
	public uint currentSelectedPartnerUid;
	// Whether the standby shows; how many slots run a commission, and how many are open.
	bool standbyShown;
	int runningCount { get { return gMission.Count; } }

	// The confirm box of a claim or a stop: the commission, and the panel that sends it.
	public class CommitBox
	{
		public uint missionID;
		public PanelCommission panel;

		public void Claim() { panel.OnClickListNatureCard(missionID); }
		public void Stop() { panel.button_Stop(missionID); }
	}

	// The buttons: a slot's open, finish, speed-up and stop; the list's way back; the standby's
	// cards, start and cancel.
	void Start()
	{
		for (int i = 0; i < Button_Open.Count; i++)
		{
			// Copies the loop index so that each lambda keeps its own slot. The lambdas would
			// otherwise all share the variable i and see its last value.
			byte slot = (byte)i;
			Button_Open[i].onButtonClick = () => _onclick_commission(slot);
			Button_Work_Finish[i].onButtonClick = () => onClaimBtn(slot);
			Button_Work_SpeedUp[i].onButtonClick = () => SpeedUp(slot);
			Button_Work_Stop[i].onButtonClick = () => onBreakBtn(slot);
		}
		ButtonListBackSlot.onButtonClick = OnClickListBackSlot;
		Button_Standby_ReTeam.onButtonClick = ChooseCards;
		Button_Standby_Start.onButtonClick = OnClickStandbyStart;
		// Cancel leaves the standby for the list of the slot that started it.
		Button_Standby_Cancel.onButtonClick = () => ShowListPage(curSlot);
	}

	// The speed-up popup for the commission in the slot.
	void SpeedUp(byte slot)
	{
		// Indexes gMission by slot. StateCheck shows this button only for slots whose key it has
		// just added.
		Main.gUIManager.panelCommissionSpeedUp.SetData(gMission[slot].missionID);
		Main.gUIManager.panelCommissionSpeedUpGO.SetActive(true);
		Main.gUIManager.panelCommissionSpeedUp.ShowPanel(true);
	}

	// The card list of the player's partners, up to six of them, for the commission; the standby
	// shows again on the way back.
	void ChooseCards()
	{
		PanelMenuCardList list = Main.gUIManager.cardListPanel;
		// Set so the card list returns here, and the flag makes OnEnable show the standby on that
		// return.
		list.preUIPanel = this;
		isLongClickCloseExcute = true;
		Main.gUIManager.SwitchPanel(Main.gUIManager.cardListRoot);
		list.SetupCardList(true, 0, 0, 6, CardListMode.COMMISSION, CardShowType.SHOW_TYPE_CHAR_ALL, CardFilterType.ITEM_NONE, SpecialTeam.NONE, 0);
		// The sort settings are set before RefreshMenu so that the first listing uses them.
		list.sortOption = SortCardOption;
		list.sortType = SortType;
		list.RefreshMenu((int)CardShowType.SHOW_TYPE_CHAR_ALL);
	}

	// A chapter's commission, from its row: the standby with its preview and the chosen cards.
	public void OpenCommission(uint missionID)
	{
		curMissionID = missionID;
		isLongClickCloseExcute = true;
		// Calling OnEnable directly consumes the flag just set, so the standby shows even when the
		// panel is already active.
		OnEnable();
		// Passing null refreshes the preview and labels but keeps the cards already in
		// SelectCardUIDs.
		publicGUI_StandbyDetail_LoadItemDetialSucceed(null);
	}

	public void OpenChapter(uint chapterID) { OnButtonWorkOpen(chapterID); }
	public void ui_Mission_Open(uint missionID) { OpenCommission(missionID); }
	public void ui_Mission_ShowTeamAdd(bool show) { Button_Standby_ReTeam.gameObject.SetActive(show); }

	// UIManager's start checks for finished commissions under the other form.
	public void CheckComplete(bool check)
	{
		if (check)
		{
			// The check runs only when the flag is true, and always with the value 2.
			CheckComplete(2);
		}
	}

	public void RefreshCanDoButton() { CheckMissionTitles(); }
	public void RefreshCountDown() { StateCheck(); }
	public void cardImgChange() { LoadRandomCardImage(); }

	// The slot view again, or the chapter list of the slot chosen.
	void ShowSlotList(int page)
	{
		// Clearing the flag first makes OnEnable pick the slot view, and StateCheck then redraws
		// the slots with fresh times.
		isLongClickCloseExcute = false;
		OnEnable();
		StateCheck();
	}

	void ShowListPage(int slot) { _onclick_commission((byte)slot); }
	void ShowCommissionSlot(uint slot) { ShowSlotList((int)slot); }
	void OnClickListSkipBack(int page) { ShowSlotList(page); }
	void DropCarDragment_TableRenown(int page) { ShowSlotList(page); }

	// The list scrolled back to its top, or down by pages of the grid's cells.
	void ResetListPage(int page) { MoveListPage(0); }

	void MoveListPage(int pages)
	{
		UIPanel panel = DragList.GetComponent<UIPanel>();
		// Scrolls by whole cells: for example, 3 pages with a cellHeight of 100 move the list up
		// by 300.
		float y = pages * GridList.cellHeight;
		DragList.transform.localPosition = new Vector3(DragList.transform.localPosition.x, y, DragList.transform.localPosition.z);
		// Shifts the clip centre opposite to the move, so the visible window stays in place on
		// screen while the content scrolls under it.
		panel.clipRange = new Vector4(panel.clipRange.x, -y, panel.clipRange.z, panel.clipRange.w);
	}

	// The card list's sort for the commission: its option and its order, by their numbers.
	void SelectListSort(int option)
	{
		SortCardOption = (CardSortOption)option;
	}

	void SelectListFilter(int order)
	{
		SortType = (CardSortType)order;
	}

	void SelectListIcon(int option) { SelectListSort(option); }



	private void OnClickListNatureCard(uint reward)
	{
		Main.ShowWaitingPanel(6, string.Empty);
		// reward is used as a slot key into gMission. The waiting panel stays up until the reply
		// arrives.
		Main.gPlayerData.request_mission_operation_operation(gMission[reward].missionID);
	}

	private void OnClickListNonAccessCard()
	{
		OnClickListSkipBack(3);
	}

	public void ReHome()
	{
		OnEnable();
	}

	private void OnClickSkipBack()
	{
		ShowListPage(3);
	}

	private void OnClickListIcon()
	{
		SelectListIcon(0);
	}



	public void OnClickListIconNormal(uint missionType, uint chapterID, uint missionID, uint countLimit, uint totalCount, uint energyCost, byte close)
	{
		MissionDetial tStandby = null;
		gDetialDictionary.TryGetValue(curMissionID, out tStandby);
		if (tStandby != null)
		{
			// An energyCost of 0 skips the type lookup and keeps the caller's close value.
			if (energyCost != 0)
			{
				MissionType tType = Main.gGlobal.dataManager.missionTypeTable.GetMissionType(energyCost);
				if (tType.tagName == MissionType.MISSIONTYPE_CATEGORY_LIMITED)
				{
					// A limited-category type forces the close code to 7, whatever the caller
					// passed.
					close = 7;
				}
			}

			tStandby.DetialClose(close);

			// Moves curMissionID off the closed detail, so a second call finds no detail to act
			// on.
			curMissionID = 1;
		}
	}

	private void OnClickListNonChoose()
	{
		SelectListFilter(1);
	}

	private void OnClickListBackSlot()
	{
		ShowSlotList(0);
	}
	private void OnClickSkipForward()
	{
		MoveListPage(3);
	}
	private void OnClickSkipBackTwice()
	{
		OnClickListSkipBack(8);
	}

	private void OnClickUpdateSlotList()
	{
		OnEnable();
	}

	public void OnClickUpdateDetial()
	{
		MissionDetial tStandby = null;
		gDetialDictionary.TryGetValue(curMissionID, out tStandby);
		if (tStandby != null)
		{
			tStandby.CancelAction();
			curMissionID = 1;
		}
	}

	public void publicGUI_StandbyDetail_LoadItemDetialSucceed(List<LicensePlate> plateList)
	{
		// Clears the flag in case the standby was opened without passing through OnEnable.
		isLongClickCloseExcute = false;

		// Reads the chapter table with the commission ID.
		ChapterData chapterData = Main.gGlobal.dataManager.chapterTable.GetChapter(curMissionID);

		// Only the first branch that matches target_type runs. A type that matches none leaves the
		// three preview textures and their visibility as they were.
		if (chapterData.target_type == 0)
		{
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "Reward_card", Preview_Item_shop);
			Preview_Item_shop.gameObject.SetActive(false);
			Preview_Character.gameObject.SetActive(false);
			Preview_Item.gameObject.SetActive(false);
		}
		else if (chapterData.target_type == 2)
		{
			MissionType mPlate = Main.gGlobal.dataManager.missionTypeTable.GetMissionType(chapterData.target_id);
			if (mPlate != null)
			{
				Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, mPlate.imageTag + "MSG_COMMISSION_STANDBY_START", Preview_Item_shop);
			}
			Preview_Item_shop.gameObject.SetActive(false);
			Preview_Character.gameObject.SetActive(true);
			Preview_Item.gameObject.SetActive(true);
		}
		else if (chapterData.target_type == 6)
		{
			Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "lancer03", Preview_Item_shop);
			Preview_Item_shop.gameObject.SetActive(true);
			Preview_Character.gameObject.SetActive(false);
			Preview_Item.gameObject.SetActive(true);
		}
		else if (chapterData.target_type == 5)
		{
			Main.gImgManager.LoadIcon(ImageManager.imagePathOnlineItem, "Language", Preview_Item_shop);
			Preview_Item_shop.gameObject.SetActive(true);
			Preview_Character.gameObject.SetActive(false);
			Preview_Item.gameObject.SetActive(true);
		}
		else if (chapterData.target_type == 1)
		{
			Main.gImgManager.LoadPicture(ImageManager.imagePathOnlineItem, "WaitAnimationComplete", Preview_Item_shop);
			Preview_Item_shop.gameObject.SetActive(true);
			Preview_Character.gameObject.SetActive(true);
			Preview_Item.gameObject.SetActive(true);
		}
		else if (chapterData.target_type == 6)
		{
			Honor mHonor = Main.gGlobal.dataManager.honorTable.GetHonor(chapterData.target_id);
			if (mHonor != null)
			{
				Main.gImgManager.LoadTexture(ImageManager.imagePath, mHonor.imagePath + "Honor_ChapterID", Preview_Character);
			}
			Preview_Item_shop.gameObject.SetActive(false);
			Preview_Character.gameObject.SetActive(false);
			Preview_Item.gameObject.SetActive(true);
		}
		else if (chapterData.target_type == 5)
		{
			MissionType mPlate = Main.gGlobal.dataManager.missionTypeTable.FindMissionType(chapterData.target_id);
			if (mPlate != null)
			{
				Main.gImgManager.LoadPic(ImageManager.imagePathItem, mPlate.imageTag + "MSG_GUILD_PAGE_LM_LEVEL_UP_TAG", Preview_Item);
			}
			Preview_Item_shop.gameObject.SetActive(true);
			Preview_Character.gameObject.SetActive(true);
			Preview_Item.gameObject.SetActive(false);

		}
		else if (chapterData.target_type == 67)
		{
			Main.gImgManager.LoadOnlineImage(ImageManager.imagePathOnlineItem, ">", Preview_Item_shop);
			Preview_Item_shop.gameObject.SetActive(true);
			Preview_Character.gameObject.SetActive(false);
			Preview_Item.gameObject.SetActive(true);
		}
		else if (chapterData.target_type == 118)
		{
			Main.gImgManager.LoadOnlineImage(ImageManager.imagePathOnlineItem, Main.gGlobal.dataManager.languageTable.GetContent("MSG_COMMISSION_OPEN") + "MSG_GUILD_LIST_DIALOG_LEVEL_HEADER", Preview_Item_shop);
			Preview_Item_shop.gameObject.SetActive(false);
			Preview_Character.gameObject.SetActive(true);
			Preview_Item.gameObject.SetActive(false);
		}
		else if (chapterData.target_type == -96)
		{
			Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_FRIEND_DETAIL_RENOW_HEADER", Preview_Item_shop);
			Preview_Item_shop.gameObject.SetActive(false);
			Preview_Character.gameObject.SetActive(true);
			Preview_Item.gameObject.SetActive(false);
		}


		Label_Standby_Name.text = chapterData.title_text;
		Label_Standby_Description.text = chapterData.body_text;
		// A non-null list replaces the whole selection. Its count must not exceed
		// GeneralTexture.Count, or the texture index goes out of range.
		if (plateList != null)
		{
			SelectCardUIDs.Clear();

			for (int g = 0; g < plateList.Count; g++)
			{
				SelectCardUIDs.Add(plateList[g].licensePlateInfo.licensePlateID);
				Main.gImgManager.LoadImage(ImageManager.imagePath, plateList[g].licensePlateInfo.ICON_Form.imagePath + "Prefab/UI/PageDot", GeneralTexture[g]);
				GeneralTexture[g].gameObject.SetActive(true);
			}

			// Hides the textures left over from a larger earlier selection. For example, 2 plates
			// with 6 textures hide indices 2 to 5.
			for (int t = plateList.Count; t < GeneralTexture.Count; t++)
			{
				GeneralTexture[t].gameObject.SetActive(false);
			}

		}

		// The format receives the count of selected cards as its only argument, so it is correct
		// after either the null path or the list path.
		Label_Standby_Info.text = string.Format(Main.gGlobal.dataManager.languageTable.GetLanguageString("http://patch.example/gateway/Gateway-11.php"), SelectCardUIDs.Count.ToString());
	}

	private void OnClickListIconDecry()
	{
		SelectListSort(7);
	}

	private void OnClickForceBack()
	{
		OnClickListSkipBack(2);
	}

	private void OnClickSkipForwardTwice()
	{
		ResetListPage(0);
	}

	private void OnClickListNegative()
	{
		SelectListFilter(2);
	}

	private void OnClickStandbyStart()
	{
		// Nothing is sent until a commission is set and at least one card is chosen.
		if (curMissionID != 0 && SelectCardUIDs.Count != 0)
		{
			Main.ShowWaitingPanel(6, string.Empty);
			Main.gPlayerData.request_mission_operation_beginning(curMissionID, SelectCardUIDs, curSlot);
		}
	}




	void OnEnable()
	{
		// Without the flag, every activation returns to the slot view.
		if (!isLongClickCloseExcute)
		{

			DragSlot.SetActive(true);
			DragList.SetActive(false);
			ButtonListBackSlot.gameObject.SetActive(false);
			Standby.SetActive(false);
			cardImg.gameObject.SetActive(true);

		}
		else
		{
			// Resetting the flag here makes the standby a single use, so the next activation shows
			// the slot view.
			isLongClickCloseExcute = false;

			DragSlot.SetActive(false);
			DragList.SetActive(false);
			ButtonListBackSlot.gameObject.SetActive(false);
			Standby.SetActive(true);
			cardImg.gameObject.SetActive(false);
		}
	}



	// -----> 關閉 PanelCommission，開啟 MissionDetial

	private void OnClickListSkipDetial(uint reward)
	{
		Main.gUIManager.onlinePanel_Commission.SetActive(false);
		// gMission is keyed by slot, so reward is a slot number and not a mission ID.
		Main.gUIManager.wPanel_MissionDetial.ui_Mission_Open(gMission[reward].missionID);
		Main.gUIManager.wPanel_MissionDetial.ui_Mission_ShowTeamAdd(false);
	}


	public void StateCheck()
	{
		// Hides every slot's working and open states first, so slots at or above LockSlot end with
		// only their closed state. State_Work and State_Open need at least as many entries as
		// State_Close.
		for (int i = 0; i < State_Close.Count; i++)
		{
			State_Work[i].SetActive(false);
			State_Open[i].SetActive(false);
		}

		// Level sets the open slots: for example, level 120 gives 3, level 49 gives 1.
		if (Main.gPlayerData.level >= 150)
		{
			LockSlot = 4;
		}
		else if (Main.gPlayerData.level >= 100)
		{
			LockSlot = 3;
		}
		else if (Main.gPlayerData.level >= 50)
		{
			LockSlot = 2;
		}
		else
		{
			LockSlot = 1;
		}

		for (int i = 0; i < LockSlot; i++)
		{
			State_Close[i].SetActive(false);
		}
		// The slot lists must have at least LockSlot entries, because the loops below index them
		// up to LockSlot.
		for (int i = LockSlot; i < State_Close.Count; i++)
		{
			State_Close[i].SetActive(true);
		}


		// Rebuilt from scratch on each check, so a finished or stopped commission disappears. Add
		// throws if two entries share a slot number.
		gMission.Clear();

		foreach (KeyValuePair<uint, RTPBaseSlot> kpv in Main.gPlayerData.missionTimelimit)
		{
			// Entries with chapterID 0 or slot 99 are left out of the slot table.
			if (kpv.Value.chapterID != 0 && kpv.Value.slot != 99)
			{
				gMission.Add((uint)kpv.Value.slot, kpv.Value);
			}

		}

		for (int i = 0; i < LockSlot; i++)
		{
			if (gMission.ContainsKey((uint)i))
			{
				ChapterData missionTable = Main.gGlobal.dataManager.chapterTable.GetChapter(gMission[(uint)i].missionID);
				StoryData storytalk = Main.gGlobal.dataManager.storyTable.GetStory(missionTable.party_data);
				if (missionTable != null && storytalk != null)
				{
					Label_Work_Group[i].text = storytalk.transition_word;
					Label_Work_Name[i].text = missionTable.title_text;
				}
				else
				{

				}
				// missionTime is read as seconds since 1970 in UTC and then converted to local
				// time, to match Main.CurrentDateTime.
				DateTime TargetTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(gMission[(uint)i].missionTime).ToLocalTime();
				TimeSpan challengeClock = TargetTime.Subtract(Main.CurrentDateTime());

				// For example, 90 seconds left shows a 90-second countdown with speed-up and stop.
				// At 0 or less the time shows 0 and only finish is offered.
				if (challengeClock.TotalSeconds > 0)
				{
					Label_Work_Time[i].text = Main.SecondToTimeString((uint)challengeClock.TotalSeconds);

					Button_Work_SpeedUp[i].gameObject.SetActive(true);
					Button_Work_Stop[i].gameObject.SetActive(true);
					Button_Work_Finish[i].gameObject.SetActive(false);
				}
				else
				{
					Label_Work_Time[i].text = Main.SecondToTimeString(0);

					Button_Work_SpeedUp[i].gameObject.SetActive(false);
					Button_Work_Stop[i].gameObject.SetActive(false);
					Button_Work_Finish[i].gameObject.SetActive(true);
				}

				State_Work[i].SetActive(true);
				State_Open[i].SetActive(false);
			}
			else
			{
				State_Work[i].SetActive(false);
				State_Open[i].SetActive(true);
			}
		}
	}
}
