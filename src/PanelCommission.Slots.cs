/*
 * Drives the commission (mission) slots of a partial UI panel. Every frame, Update turns each
 * running slot's server end time into a countdown and switches that slot between speed-up/stop
 * buttons and a finish button. Other handlers open a chapter list filtered by date window and
 * preferences, or fill a detail grid with one chapter's commissions. The detail grid reuses a
 * shared pool of row objects. gDetialDictionary is rebuilt on each open so that CheckMissionTitles
 * and SetAllCurrentMissionEnable can later re-enable or disable the same rows.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


public partial class PanelCommission : MonoBehaviour
{
	/// <summary>
	/// Pool of detail-row objects shared by OnButtonWorkSpeedUp and OnButtonWorkOpen; rows are
	/// reused by index and never removed, only hidden when a chapter has fewer records.
	/// </summary>
	private List<GameObject> _ListCommissionGameObjects = new List<GameObject>();

	// Update is called once per frame
	void Update()
	{
		// Slots without a gMission entry are left untouched. The per-slot lists below must hold at
		// least LockSlot entries, because they are indexed by i.
		for (int i = 0; i < LockSlot; ++i)
		{
			if (gMission.ContainsKey((uint)i) == true)
			{
				// fServerTime is read as seconds since the Unix epoch in UTC and converted to
				// local time, so that it can be compared with Main.CurrentDateTime().
				System.DateTime DoTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(gMission[(uint)i].fServerTime).ToLocalTime();
				TimeSpan ts = DoTime.Subtract(Main.CurrentDateTime());

				if (ts.TotalSeconds > 0.0f)
				{
					// The cast truncates fractions: 90.7 seconds remaining is shown as
					// SecondToTimeString(90). Once the remaining time reaches zero or below, the
					// else branch pins the label at 0 and offers only the finish button.
					Label_Work_Time[i].text = Main.SecondToTimeString((uint)ts.TotalSeconds);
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
			}
		}
	}

	void OnButton_Work_Finish_()
	{
		ShowCommissionSlot(1u);
	}

	/// <summary>
	/// Maps commission record ID to its visible detail row for the chapter opened last; cleared and
	/// refilled by both open methods.
	/// </summary>
	Dictionary<uint, MissionDetial> gDetialDictionary = new Dictionary<uint, MissionDetial>();
	public List<GameObject> State_Work = new List<GameObject>();
	public List<UILabel> Label_Work_Group = new List<UILabel>();
	public List<UILabel> Label_Work_Name = new List<UILabel>();
	public List<UILabel> Label_Work_Time = new List<UILabel>();
	public List<GOButton> Button_Work_Finish = new List<GOButton>();
	public List<UILabel> Label_Work_Finish = new List<UILabel>();
	public List<GOButton> Button_Work_SpeedUp = new List<GOButton>();
	public List<UILabel> Label_Work_SpeedUp = new List<UILabel>();
	public List<GOButton> Button_Work_Stop = new List<GOButton>();
	public List<UILabel> Label_Work_Stop = new List<UILabel>();

	/// <summary>
	/// Running commissions keyed by slot index, read by Update and button_Stop.
	/// </summary>
	Dictionary<uint, CommissionInfo> gMission = new Dictionary<uint, CommissionInfo>();
	List<uint> gChangeMission = new List<uint>();
	private List<OneMissionTitle> _MissionTitleList = new List<OneMissionTitle>();

	public List<GameObject> State_Open = new List<GameObject>();
	public List<UILabel> Label_Open = new List<UILabel>();
	public List<GOButton> Button_Open = new List<GOButton>();
	public List<GameObject> State_Close = new List<GameObject>();
	public List<UILabel> Label_Close = new List<UILabel>();
	List<CommissionChapter> commissionChapters = new List<CommissionChapter>();
	public CardSortOption SortCardOption = CardSortOption.CARD_PRECIOUSNESS;
	public CardSortType SortType = CardSortType.DESCEND;
	public List<uint> SelectCardUIDs = new List<uint>();
	public List<UITexture> GeneralTexture = new List<UITexture>();

	void button_Stop(UInt32 verID)
	{
		// Shows the waiting panel before sending the stop request. The indexer throws
		// KeyNotFoundException if verID has no running commission.
		Main.ShowWaitingPanel(5);
		Main.gGuild_Control.Send_GuildCommision_Stop(gMission[verID].CommissionInfo);
	}

	void OnButton_Work_Finish()
	{
		OnEnable();
	}

	void OnButton_Work_Stop()
	{
		_onclick_commission(1);
	}

	public void OnButtonWorkSpeedUp(UInt32 slot)
	{
		// Slot 0 is ignored, and in that case the current chapter and detail rows are left as they
		// were.
		if (slot == 0)
			return;
		curChapterID = slot;
		gDetialDictionary.Clear();

		bool lockedState = false;
		// Re-skins every chapter title and gives the selected one its own sprite. If the selected
		// title is inactive, lockedState is set, which later lets locked rows be disabled.
		for (int i = 0; i < _MissionTitleList.Count; ++i)
		{
			OneMissionTitle ChapterMissionTitle = _MissionTitleList[i];
			if (ChapterMissionTitle.IsActive())
			{
				ChapterMissionTitle.bg.spriteName = "MSG_RANKING_INFO_EVENT_RENOW_HEADER";
				if (ChapterMissionTitle.chapterID == slot)
				{
					ChapterMissionTitle.bg.spriteName = "Challenge_EndDay";
				}
			}
			else
			{
				ChapterMissionTitle.bg.spriteName = "item_BuyGprice";
				if (ChapterMissionTitle.chapterID == slot)
				{
					ChapterMissionTitle.bg.spriteName = "MSG_RANKING_PAGE_GUILD_POINT_HEADER";
					lockedState = true;
				}
			}
		}
		List<CommissionSetting> records = Main.gGlobal.GetMission.CommissionTable.GetCommission(slot);
		// Rows are reused from the pool by index and created only when the pool is shorter. With 5
		// pooled rows and 3 records, rows 0 to 2 are refilled and rows 3 and 4 are hidden by the
		// loop below.
		for (int i = 0; i < records.Count; )
		{
			GameObject oneMission = null;
			MissionDetial curOneMission = null;
			if (_ListCommissionGameObjects.Count > i)
			{
				curOneMission = _ListCommissionGameObjects[i].GetComponent<MissionDetial>();
			}
			else
			{
				curOneMission = MissionDetial.CreateSelf(gridDetailElementsGO, new Vector3(310, 528, 20), out oneMission);
				_ListCommissionGameObjects.Add(oneMission);
			}
			// Without a stored update time, a row is initialised with time 0; otherwise it is
			// loaded with the server time.
			MissionUpdateInfo curMisssionInfo = Main.gGuild_Control.GetMissionUpdateTime(records[i].ID);
			if (curMisssionInfo == null)
			{
				curOneMission.InitMissionInfo(records[i], 0);
			}
			else
			{
				curOneMission.SetInfo(records[i], curMisssionInfo.ServerTime);
			}
			curOneMission.index = i;
			// Dictionary.Add throws if two records in the chapter share an ID.
			gDetialDictionary.Add(records[i].ID, curOneMission);
			// A row is disabled only when it is locked and the selected chapter title is inactive;
			// every other row is enabled with the same sprite.
			if (curOneMission.IsMissionLocked() && lockedState)
			{
				curOneMission.doMission.isEnabled = false;
				curOneMission.doMissionSprite.spriteName = curOneMission.missionCompleted ? "MSG_CHANGE_NAME_SERVER_HEADER" : "Prefab/UI/OneMemberInfo";
			}
			else
			{
				curOneMission.doMission.isEnabled = true;
				curOneMission.doMissionSprite.spriteName = "Quest_WarCDTime";
			}
			_ListCommissionGameObjects[i].SetActive(true);
			++i;
		}
		for (int i = records.Count; i < _ListCommissionGameObjects.Count; ++i)
		{
			_ListCommissionGameObjects[i].SetActive(false);
		}
		gridDetailElements.Reposition();
	}

	void _onclick_commission(byte slot)
	{
		// Disables any SpringPanel on the list before the list is rebuilt and its position is
		// reset below.
		SpringPanel dragPanel = DragList.GetComponent<SpringPanel>();
		if (dragPanel != null)
		{
			dragPanel.enabled = false;
		}
		// Nothing opens once runningCount has reached LockSlot.
		if (runningCount < LockSlot)
		{
			curSlot = slot;
			DragSlot.SetActive(false);
			DragList.SetActive(true);
			ButtonListBackSlot.gameObject.SetActive(true);
			Standby.SetActive(false);
			// Destroys and detaches the old chapter entries so that Reposition and the rebuilt
			// commissionChapters list start empty.
			UIHelper.DestroyAllChild(GridList.transform);
			GridList.transform.DetachChildren();
			GridList.Reposition();
			commissionChapters.Clear();
			foreach (KeyValuePair<uint, MissionChapterRecord> pair in Main.gGlobal.GetMission.ChapterTable.MISSION_CHAPTER_TABLE)
			{
				// Chapters are shown only while a UTC+8 clock lies strictly between BeginTime and
				// EndTime.
				if (pair.Value.BeginTime < System.DateTime.UtcNow.AddHours(8))
				{
					if (pair.Value.EndTime > System.DateTime.UtcNow.AddHours(8))
					{
						bool haveSlot = false;
						foreach (CommissionMissionRecord record in Main.gGlobal.GetMission.CommissionMissionTable.GetCommission(pair.Value.ID))
						{
							// A chapter qualifies on its first record that is either non-VIP or in
							// the preference list and also has NoteLevel 0, or a preference level
							// at or above MissionLevel. For example, NoteLevel 3 with nLevel 5 and
							// MissionLevel 4 qualifies.
							if (record.VIP == 0)
							{
								haveSlot = true;
								break;
							}
							else if (Main.gGuild_Control.gPreferenceList.Contains(record.ID))
							{
								if (record.NoteLevel == 0)
								{
									haveSlot = true;
									break;
								}
								else if (Main.gGuild_Control.gPreferenceInfo.ContainsKey(record.NoteLevel))
								{
									if (Main.gGuild_Control.gPreferenceInfo[record.NoteLevel].nLevel >= record.MissionLevel)
									{
										haveSlot = true;
										break;
									}
								}
							}
						}

						if (haveSlot)
						{
							CommissionChapter chapter = CommissionChapter.InitMenu(GridList.gameObject, new Vector3(0, 0, -1));
							chapter.ownDrag.target = GridList.gameObject.transform;
							chapter.SetInfo(pair.Value);
							commissionChapters.Add(chapter);
						}
					}
				}
			}
			GridList.Reposition();
			// Resets the list's y position and clip-range y to 0 and keeps the other components,
			// so the rebuilt list is shown from its starting offset.
			DragList.transform.position = new Vector3(DragList.transform.position.x, 0.0f, DragList.transform.position.z);
			DragList.GetComponent<UIPanel>().clipRange = new Vector4(DragList.GetComponent<UIPanel>().clipRange.x, 0.0f, DragList.GetComponent<UIPanel>().clipRange.z, DragList.GetComponent<UIPanel>().clipRange.w);
		}
	}

	public void CheckMissionTitles()
	{
		bool curChapterActive = false;
		// Starts at index 1, so the first title keeps its current sprite. curChapterActive becomes
		// true only when the current chapter's title cannot be done.
		for (int i = 1; i < _MissionTitleList.Count; ++i)
		{
			if (_MissionTitleList[i].CanDo())
			{
				_MissionTitleList[i].bg.spriteName = "MSG_ENCHANT_CONFIRM_IDENTIFICATION";
				if (_MissionTitleList[i].chapterID == curChapterID)
				{
					_MissionTitleList[i].bg.spriteName = "MSG_REQUEST_FRIEND_FAILURE_1";
				}
			}
			else
			{
				_MissionTitleList[i].bg.spriteName = "MSG_CARD_PAGE_PARTNER_TAG_HEADER";
				if (_MissionTitleList[i].chapterID == curChapterID)
				{
					_MissionTitleList[i].bg.spriteName = "Quest_WarValue01";
					curChapterActive = true;
				}
			}
		}

		foreach (KeyValuePair<uint, MissionDetial> pair in gDetialDictionary)
		{
			// Rows that can be done are disabled only while the current chapter's title cannot be
			// done; every other row is enabled and then left to SetCanDoIfCan.
			if (pair.Value.CanDo() && curChapterActive)
			{
				pair.Value.doMission.isEnabled = false;
				pair.Value.buttonDoQuest.enabled = false;
				pair.Value.doMissionSprite.spriteName = pair.Value.missionCompleted ? "MSG_RANKING_PAGE_GUILD_WAR_HEADER" : "Missing permission to browse device gallery, please grant the permission first";
				pair.Value.doMissionSprite.color = Color.white;
			}
			else
			{
				pair.Value.doMission.isEnabled = true;
				pair.Value.buttonDoQuest.enabled = true;
				pair.Value.SetCanDoIfCan();
			}
		}
	}

	public void SetAllCurrentMissionEnable(bool enable)
	{
		foreach (KeyValuePair<uint, MissionDetial> pair in gDetialDictionary)
		{
			MissionDetial missionDetial = pair.Value;
			// A row is enabled only when it can be done and enable is true; passing false disables
			// every row in the dictionary.
			missionDetial.SetMissionEnable(missionDetial.CanDo() && enable);
		}
	}

	void OnDragment_Backgrond()
	{
		DropCarDragment_TableRenown(1);
	}

	void button_work2()
	{
		_onclick_commission(2);
	}

	void button_work3()
	{
		_onclick_commission(3);
	}

	public void OnButtonWorkOpen(UInt32 slot)
	{
		if (slot == 0)
			return;
		// Same flow as OnButtonWorkSpeedUp, but the records come from GetChapterCommission and new
		// rows from CreateInstance, and a row's state depends on IsMissionFull.
		curChapterID = slot;
		gDetialDictionary.Clear();

		// normalState stays true unless the selected chapter's title cannot be done.
		bool normalState = true;
		for (int i = 0; i < _MissionTitleList.Count; ++i)
		{
			OneMissionTitle ChapterMissionTitle = _MissionTitleList[i];
			if (ChapterMissionTitle.CanDo())
			{
				ChapterMissionTitle.bg.spriteName = "Magenta";
				if (ChapterMissionTitle.chapterID == slot)
				{
					ChapterMissionTitle.bg.spriteName = "MSG_GUILD_ACTION_ERROR_5";
				}
			}
			else
			{
				ChapterMissionTitle.bg.spriteName = "--/--";
				if (ChapterMissionTitle.chapterID == slot)
				{
					ChapterMissionTitle.bg.spriteName = "Prefab/UI/PanelDLProgressBar";
					normalState = false;
				}
			}
		}
		List<CommissionSetting> records = Main.gGlobal.GetMission.CommissionTable.GetChapterCommission(slot);
		for (int i = 0; i < records.Count; ++i)
		{
			GameObject oneMission = null;
			MissionDetial curOneMission = null;
			if (_ListCommissionGameObjects.Count > i)
			{
				curOneMission = _ListCommissionGameObjects[i].GetComponent<MissionDetial>();
			}
			else
			{
				curOneMission = MissionDetial.CreateInstance(gridDetailElementsGO, new Vector3(184, 1590, 1711), out oneMission);
				_ListCommissionGameObjects.Add(oneMission);
			}
			MissionUpdateInfo curMisssionInfo = Main.gGuild_Control.GetMissionUpdateTime(records[i].ID);
			if (curMisssionInfo == null)
			{
				curOneMission.SetInfo(records[i], 0);
			}
			else
			{
				curOneMission.UpdateInfo(records[i], curMisssionInfo.ServerTime);
			}

			curOneMission.index = i;
			gDetialDictionary.Add(records[i].ID, curOneMission);
			// Full rows are disabled only while normalState holds; the sprite depends on
			// missionCompleted.
			if (curOneMission.IsMissionFull() && normalState)
			{
				curOneMission.doMission.isEnabled = false;
				curOneMission.doMissionSprite.spriteName = curOneMission.missionCompleted ? "MSG_GUILD_PAGE_WAR_DEF_TAG" : "WarCity_MEnemy_id";
			}
			else
			{
				curOneMission.doMission.isEnabled = true;
				curOneMission.doMissionSprite.spriteName = "MSG_INTENSIFY_RESULT_LEVEL_HEADER";
			}
			_ListCommissionGameObjects[i].SetActive(true);
		}
		for (int i = records.Count; i < _ListCommissionGameObjects.Count; ++i)
		{
			_ListCommissionGameObjects[i].SetActive(false);
		}
		gridDetailElements.Reposition();
	}

	public void ResetChapterSelectState()
	{
		// Each chapter gets the "mission_frame1" background, and its grid and CommissionList are
		// emptied.
		for (int i = 0; i < commissionChapters.Count; ++i)
		{
			if (commissionChapters[i].CanDo())
			{
				commissionChapters[i].bg.spriteName = "mission_frame1";
			}
			else
			{
				commissionChapters[i].bg.spriteName = "mission_frame1";
			}
			UIHelper.DestroyAllChild(commissionChapters[i].Grid.transform);
			commissionChapters[i].Grid.transform.DetachChildren();
			commissionChapters[i].Grid.Reposition();
			// Destroys each commission entry's object immediately, from the last entry to the
			// first, and then clears the list of references.
			for (int j = commissionChapters[i].CommissionList.Count - 1; j >= 0; --j)
			{
				UnityEngine.Object.DestroyImmediate(commissionChapters[i].CommissionList[j].gameObject);
			}
			commissionChapters[i].CommissionList.Clear();
		}
	}

	public void PreLoading()
	{
	}
}
