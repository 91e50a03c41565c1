/*
 * Drives a mission commission panel. Start localizes labels and binds four slots of open, finish,
 * speed-up and stop buttons, plus the standby buttons, to their handlers. OpenChapter fills a pool
 * of MissionDetial rows with the chosen chapter's doable missions and records them in missionInfos
 * by mission id; RefreshCanDoButton, UpdateCommissionButton and cardImgClear later walk that
 * dictionary to enable or disable rows. Chapter titles in missionTitles decide canNextMission:
 * when the selected chapter's title cannot be done, every row button is disabled. Reward delivery
 * targets the row keyed by curMissionID, not by the message's missionType.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelCommission : MonoBehaviour
{
	public GameObject					gridDetailElementsGO;
	public UIGrid						gridDetailElements;
	/// <summary>
	/// Chapter whose title is drawn as selected and whose rows fill missionInfos; OpenChapter
	/// ignores 0, so 0 means no chapter has been opened.
	/// </summary>
	public uint							curChapterID = 0;
	/// <summary>
	/// Row that MissionRewardReceived delivers to; it is reset to 0 after delivery, so a second
	/// reward without a new id set finds no row.
	/// </summary>
	public uint							curMissionID = 0;

	public UITexture					cardImg;

	public GOButton						ButtonListBackSlot;
	public UILabel						LabelListBackSlot;

	public GOButton						Button_Standby_ReTeam;
	public UILabel						Label_Standby_ReTeam;
	public GOButton						Button_Standby_Start;
	public UILabel						Label_Standby_Start;
	public GOButton						Button_Standby_Cancel;
	public UILabel						Label_Standby_Cancel;

	public UILabel						Label_Standby_General;

	/// <summary>
	/// Pool of row objects reused across chapters; the shown code only adds to it, and surplus
	/// entries are hidden rather than destroyed.
	/// </summary>
	private List<GameObject>				elementGameObjects = new List<GameObject>();
	/// <summary>
	/// Rows of the open chapter keyed by mission dwId, rebuilt on each OpenChapter call.
	/// </summary>
	private Dictionary<uint, MissionDetial> missionInfos = new Dictionary<uint, MissionDetial>();
	private List<OneMissionTitle>			missionTitles = new List<OneMissionTitle>();
	public List<GOButton>					Button_Work_Finish;
	public List<UILabel>					Label_Work_Finish;
	public List<GOButton>					Button_Work_SpeedUp;
	public List<UILabel>					Label_Work_SpeedUp;
	public List<GOButton>					Button_Work_Stop;
	public List<UILabel>					Label_Work_Stop;

	/// <summary>
	/// Team data per mission id, read by _RequestNeweachMission when a mission is started.
	/// </summary>
	private Dictionary<uint, COMM_TEAM_INFO> missionTeamInfos = new Dictionary<uint, COMM_TEAM_INFO>();
	public List<UILabel>				Label_Open;
	public List<GOButton>				Button_Open;
	public List<UILabel>				Label_Close;

	void Start()
	{
		// The Label_Work_* lists are read with the same index i, so each needs at least
		// Label_Open.Count entries.
		for( int i = 0; i < Label_Open.Count; ++i )
		{
			Label_Open[i].text = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_OPEN" );
			Label_Work_Finish[i].text = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_FINISH" );
			Label_Work_SpeedUp[i].text = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_SPEEDUP" );
			Label_Work_Stop[i].text = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_STOP" );
		}
		string _strColse = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_OPENLV" );
		Label_Close[0].text = _strColse;
		// The level is appended as text, so the second label reads the base string followed by
		// "50".
		Label_Close[1].text = _strColse + 50;
		Label_Close[2].text = _strColse + 100;
		Label_Close[3].text = _strColse + 150;
		// Handlers are bound to fixed indices 0 to 3, so every slot list needs at least four
		// entries or this throws.
		Button_Open[0].onButtonClick = _OnClickButtonOpen01;
		Button_Open[1].onButtonClick = _OnClickButtonOpen02;
		Button_Open[2].onButtonClick = _OnClickButtonOpen03;
		Button_Open[3].onButtonClick = _OnClickButtonOpen04;

		Button_Standby_ReTeam.onButtonClick = _OnClickButtonStandbyReTeam;
		Button_Standby_Cancel.onButtonClick = _OnClickButtonStandbyCancel;
		Button_Standby_Start.onButtonClick = _OnClickButtonStandbyStart;

		Button_Work_Finish[0].onButtonClick = _OnClickButtonWorkFinish01;
		Button_Work_Finish[1].onButtonClick = _OnClickButtonWorkFinish02;
		Button_Work_Finish[2].onButtonClick = _OnClickButtonWorkFinish03;
		Button_Work_Finish[3].onButtonClick = _OnClickButtonWorkFinish04;
		Button_Work_SpeedUp[0].onButtonClick = _OnClickButtonWorkSpeedUp01;
		Button_Work_SpeedUp[1].onButtonClick = _OnClickButtonWorkSpeedUp02;
		Button_Work_SpeedUp[2].onButtonClick = _OnClickButtonWorkSpeedUp03;
		Button_Work_SpeedUp[3].onButtonClick = _OnClickButtonWorkSpeedUp04;

		Button_Work_Stop[0].onButtonClick = _OnClickButtonWorkStop01;
		Button_Work_Stop[1].onButtonClick = _OnClickButtonWorkStop02;
		Button_Work_Stop[2].onButtonClick = _OnClickButtonWorkStop03;
		Button_Work_Stop[3].onButtonClick = _OnClickButtonWorkStop04;

		Label_Standby_ReTeam.text = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_STANDBY_TEAM" );
		Label_Standby_Start.text = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_STANDBY_START" );
		Label_Standby_Cancel.text = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_STANDBY_CANCEL" );
		Label_Standby_General.text = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_STANDBY_TEAM" );

		ButtonListBackSlot.onButtonClick = _OnClickButtonListBackSlot;
		LabelListBackSlot.text = Main.gGlobal.dataTables.localization.GetStringFromCode( "MSG_COMMISSION_PAGE_BACK_BUTTON" );
	}

	public void MissionRewardReceived( uint missionType, uint AddExp, uint AddRank, uint FUI_ID, uint amount, uint medalID, byte status )
	{
		MissionDetial mission = null;
		missionInfos.TryGetValue( curMissionID, out mission );

		if( mission != null )
		{
			if( medalID != 0 )
			{
				tToolData data = Main.gGlobal.dataTables.toolTblManager.GetToolDataByID( medalID );
				
				// A medal that is a pet egg replaces the server status with 6 before the row sees
				// it.
				if( data.eType == MST_ITEM_TYPE_TOOL.MITEM_PET_EGG )
				{
					status = 6;
				}
			}

			mission.RewardReceived( status );
			// Cleared only when a row was found; with no matching row the id stays set.
			curMissionID = 0;
		}
	}

	void _OnClickButtonListConfirmReTeam()
	{
		_OnClickButtonListReTeam( 1 );
	}

	void _RequestNeweachMission( uint affect_missionID )
	{		
		// The waiting panel is shown before the request; the indexer throws KeyNotFoundException
		// when no team info exists for the id.
		Main.ShowWaitingPanel( 3, string.Empty );
		Main.gMissionManager.RequestBeginMission( missionTeamInfos[affect_missionID].teamData );
	}

	public void OpenChapter( uint chapterID )
	{
		if( chapterID == 0 )
			return;
		curChapterID = chapterID;
		// Cleared before refilling so the Add calls below meet no keys left from the previous
		// chapter.
		missionInfos.Clear();

		// Turns false only when the selected chapter's own title cannot be done; other chapters'
		// titles just change sprite.
		bool canNextMission = true;
		for( int i = 0; i < missionTitles.Count; ++i )
		{
			OneMissionTitle title = missionTitles[i];
			if( title.CanDo() )
			{
				title.bg.spriteName = "bar1";
				if( title.chapterID == chapterID )
				{
					title.bg.spriteName = "bar1_on";
				}
			}
			else
			{
				title.bg.spriteName = "bar2";
				if( title.chapterID == chapterID )
				{
					title.bg.spriteName = "bar2_on";
					canNextMission   = false;
				}
			}
		}

		List<MissionBasic> missions = Main.gGlobal.dataTables.missionTblManager.GetAllCanDoChapterMissions( chapterID );

		int i2 = 0;
		for( ; i2 < missions.Count; ++i2 )
		{
			GameObject go = null;

			MissionDetial mission;
			// Reuse the pooled row at this index if one exists, else create one under the grid and
			// add it to the pool, so elementGameObjects[i2] is valid for SetActive below.
			if( elementGameObjects.Count > i2 )
			{
				mission = elementGameObjects[i2].GetComponent<MissionDetial>();
			}
			else
			{
				mission = MissionDetial.InitMenu( gridDetailElementsGO, new Vector3( 0, 0, -1.0f ), out go );
				elementGameObjects.Add( go );
			}

			MissionFlowChartBasic flowData = Main.gMissionManager.GetMissionFlowData( missions[i2].dwId );

			// Missions without flow data start at section 0.
			if( flowData == null )
			{
				mission.SetInfo( missions[i2], 0 );
			}
			else
			{
				mission.SetInfo( missions[i2], flowData.curSection );
			}

			mission.index = i2;
			// Dictionary.Add throws if the chapter lists the same dwId twice.
			missionInfos.Add( missions[i2].dwId, mission );

			// Completed missions get the A button sprite and open ones the B sprite; blocked rows
			// get the disabled sprite.
			if( mission.CanDo() && canNextMission )
			{
				mission.doMission.isEnabled = true;
				mission.doMissionSprite.spriteName = mission.missionCompleted
					                                     ? "button_A_mission"
					                                     : "button_B_mission";
			}
			else
			{
				mission.doMission.isEnabled = false;
				mission.doMissionSprite.spriteName = "button_disable_mission";
			}
			elementGameObjects[i2].SetActive( true );
		}
		// Hides pooled rows past the last mission: with 5 missions and 7 pooled rows, rows 5 and 6
		// are deactivated.
		for( int j = i2; j < elementGameObjects.Count; ++j )
		{
			elementGameObjects[j].SetActive( false );
		}

		// The grid is repositioned after the active set changes so hidden rows leave no gaps.
		gridDetailElements.Reposition();
	}

	public void RefreshCanDoButton()
	{
		// Repeats the title pass against curChapterID without rebuilding rows; unlike OpenChapter
		// it also toggles buttonDoQuest and resets the sprite colour.
		bool canNextMission = true;
		for( int i = 0; i < missionTitles.Count; ++i )
		{
			if( missionTitles[i].CanDo() )
			{
				missionTitles[i].bg.spriteName = "bar1";
				if( missionTitles[i].chapterID == curChapterID )
				{
					missionTitles[i].bg.spriteName = "bar1_on";
				}
			}
			else
			{
				missionTitles[i].bg.spriteName = "bar2";
				if( missionTitles[i].chapterID == curChapterID )
				{
					missionTitles[i].bg.spriteName = "bar2_on";
					canNextMission = false;
				}
			}
		}

        foreach (KeyValuePair<uint, MissionDetial> pair in missionInfos)
		{
			if( pair.Value.CanDo() && canNextMission )
			{
				pair.Value.doMission.isEnabled = true;
				pair.Value.buttonDoQuest.enabled = true;
				pair.Value.doMissionSprite.spriteName = pair.Value.missionCompleted
					                                        ? "button_A_mission"
					                                        : "button_B_mission";
				pair.Value.doMissionSprite.color = Color.white;
			}
			else
			{
				pair.Value.doMission.isEnabled = false;
				pair.Value.buttonDoQuest.enabled = false;
				// Blocked rows get their background through setExecuteBG instead of a fixed sprite
				// name.
				pair.Value.setExecuteBG( );
			}
		}
	}

	private void _OnClickButtonListWork()
	{
		BtnCountryMissionToServer( 0 );
	}

	public void UpdateCommissionButton( bool isEnabled )
	{
		foreach (KeyValuePair<uint, MissionDetial> pair in missionInfos)
		{
			MissionDetial mission = pair.Value;
			// A row is enabled only when both its own start check and the caller's flag are true.
			mission.ResetStartMission( mission.CheckCanStartMission() && isEnabled );			
		}
	}

	public void cardImgRefresh()
	{
		COMM_CHAPTER_INFO randChapter = null;
		// Chapter 0 supplies the mission ids for the random card picture.
		Main.gMissionManager.chapters.TryGetValue( 0, out randChapter );
		if( randChapter != null )
		{
			uint ret = 0;
			// Draws an index from 1 to MissionEveryDayCnt - 1, since the integer Random.Range
			// excludes its maximum, and redraws until the entry is a nonzero id.
			while( ret == 0 )
				ret = randChapter.missionList[( uint )UnityEngine.Random.Range( 1, GameCommon.MissionEveryDayCnt )];

			MissionData misBasic = null;
			Main.gMissionManager.missionInfos.TryGetValue( ret, out misBasic );
			// Nothing is loaded when the id has no mission data or that data has no mission.
			if( misBasic != null && misBasic.mission != null )
			{
				Main.gImgManager.LoadPicture( ImageManager.imagePath, misBasic.mission.szIconName + "MSG_CONFIRM_TRANSFORMAWAKE", cardImg );
			}
		}
	}

	public void UpdateChapterStatus( uint chapterID, byte status )
	{
		for( int i = 0; i < missionTitles.Count; ++i )
		{
			// Every title with a matching chapter id is updated, not only the first.
			if( missionTitles[i].chapterID == chapterID )
			{
				missionTitles[i].UpdateStatus( status );
			}
		}
	}

	private void _OnClickButtonStandbyCancel()
	{
		// Cancelling standby re-runs OnEnable to rebuild the panel state.
		OnEnable();
	}

	private void _OnClickButtonWorkSpeedUp04()
	{
		// Slot buttons are numbered from 1 while the helpers take 0-based indices, so slot 4
		// passes 3.
		_WorkSpeedUp( 3 );
	}

	private void _OnClickButtonWorkFinish01()
	{
		_WorkFinish( 0 );
	}

	public void cardImgChange()
	{
		COMM_CHAPTER_INFO randChapter = null;
		Main.gMissionManager.chapters.TryGetValue( 0, out randChapter );
		if( randChapter != null )
		{
			uint ret = 0;
			while( ret == 0 )
				ret = randChapter.missionList[( uint )UnityEngine.Random.Range( 0, GameCommon.MissionEveryDayCnt )];

			MissionData misBasic = null;
			Main.gMissionManager.missionInfos.TryGetValue( ret, out misBasic );
			if( misBasic != null && misBasic.mission != null )
			{
				Main.gImgManager.LoadPic( ImageManager.imagePath, misBasic.mission.szIconName + ".png", cardImg );
			}
		}
	}

	public void cardImgClear()
	{
		// Uses CheckChatperPass and CanFreeDo rather than CanDo, and leaves buttonDoQuest disabled
		// even on rows whose doMission is enabled.
		bool canNextMission = true;
		for( int i = 0; i < missionTitles.Count; ++i )
		{
			if( missionTitles[i].CheckChatperPass() )
			{
				missionTitles[i].bg.spriteName = "/";
				if( missionTitles[i].chapterID == curChapterID )
				{
					missionTitles[i].bg.spriteName = "/";
				}
			}
			else
			{
				missionTitles[i].bg.spriteName = "\n";
				if( missionTitles[i].chapterID == curChapterID )
				{
					missionTitles[i].bg.spriteName = "Prefab/UI/CountryWar/CountryWarCity";
					canNextMission = false;
				}
			}
		}

		foreach (KeyValuePair<uint, MissionDetial> pair in missionInfos)
		{
			if( pair.Value.CanFreeDo() && canNextMission )
			{
				pair.Value.doMission.isEnabled = true;
				pair.Value.buttonDoQuest.enabled = false;
				pair.Value.doMissionSprite.spriteName = pair.Value.missionCompleted ? "MB" : "MSG_DUNGEON_POINT_HEADER";
				pair.Value.doMissionSprite.color = Color.white;
			}
			else
			{
				pair.Value.doMission.isEnabled = false;
				pair.Value.buttonDoQuest.enabled = false;
				// Blocked rows reset their background through resetExecuteBG.
				pair.Value.resetExecuteBG( );
			}
		}
	}
}
