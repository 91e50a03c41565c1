/*
 * Runs the guild war panel's buttons and tower animation. InitButtons binds the popup and front
 * buttons to handlers. Most handlers reset the shared Guild_War_Info panel in the same order
 * (SetData, Reset, ShowPanel, a checkbox, SwapPage) and then open a chapter picked from
 * honorTitleList, either by a fixed index or by GuildWarState. The tower animation is guarded by
 * isGuildWarAnimPlaying: the prepare methods switch the per-front effect objects, set that flag
 * and hand off to the post-process step. ReleaseCallbacks detaches the time manager handlers.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public partial class PanelGuildWar : MonoBehaviour
{
	private const int GW_TOWER_MAX_NUM = 2301000; // If we need more towers, just increase this value
	private const int GW_TOWER_NORMAL_NUM = 1002101; // Normal Tower ID Limitation. Greater than this value will be a larger tower than normal towers
	private const int GW_TOWER_HUGE_NUM = 1002102; // Huge Tower ID Start
	private const int GW_TOWER_NUM = 7; // One guild has max of 'GW_TOWER_NUM' towers.
	// The war's phases, numbered as the server's status byte.
	public enum GW_STATE
	{
		GW_STATE_IDLE    = 0,  // Not at war.
		GW_STATE_READY,        // This state we'll show some resting animation, panel and countdown timestamp, default: 1
		GW_STATE_BUILD,        // This state we can build tower, only non-occupied towers can be built, default: 2
		GW_STATE_FIGHT,        // This sate only occupied towers can be challenged, default: 3
		GW_STATE_REST,         // This is a extra state to allow animation and timestamp is granular, default: 4
		GW_STATE_END,          // Show Battle Easy End Animation (Defeated Tower), default: 5
		/// <summary>
		/// These members get implicit values counting on from END, so SETTLE is 6 and each later
		/// member adds one, ending at MATCH = 12.
		/// </summary>
		GW_STATE_SETTLE,
		GW_STATE_CLOSE,
		GW_STATE_FIT,
		GW_STATE_CLOSED,
		GW_STATE_RESULT,
		GW_STATE_SIGNUP,
		GW_STATE_MATCH
	}
	/// <summary>
	/// Both prepare methods set this before handing off to post-processing, and GW_TOWER_ANIM_PLAY
	/// reads it to refuse starting another run while it is true.
	/// </summary>
	private bool isGuildWarAnimPlaying = false;

	public UILabel Label_Time;    //3 Day
	public UILabel Label_Time2;	  //18:59:59
	public UISprite Sprite_Time2;
	public GW_STATE GuildWarState;
	// The training's confirm-end button, which the training's end animation presses.
	public GOButton confirmEndBtn;
	// Whether the country war is being fought now.
	public bool IsCountryWarPeriod;

	// Next State Change Time
	public uint NextStatusTime;
	public uint NextUpdateTime; // Next update time of this instant

	// Defenders' Information
	public List<ushort>				TowerLv;
	public List<ushort>				TowerHP;
	public List<uint>				TowerExp;
	public List<int>				TowerVSFront;
	public List<uint>				TowerVSScore;
	public string                   EnemyGuildName;

	// The focused tower to show it's information
	public GOButton                    MainPopup;
	public bool waitingUpdate = false;
	public GameObject Build_Tag;
	public GameObject Fight_Tag;

	public GameObject BuildAnimationDEF;
	public GameObject BuildAnimationATK;

	// Guild War Instruction Button
	public GOButton ButtonInstruction;
	// Guild War Animation Play Button
	public GOButton ButtonGuildWarAnim;
	public ParticleSystem EndEffect;

	#region private members
	private uint m_PreUpdateTime = 0;
	private int	m_gw_tower_num = GW_TOWER_NUM; // Max of 7 towers can be constructed in one faction
	private int m_my_guild_color_type = -1;

	//20160518 START: Check if time is valid and in sync with server.
	private float m_pre_time = 0.0f;
	private bool m_checkTimeOut = false;
	private bool m_didStateEnd = false;
	private float m_honorBattleStartTime = 0f;
	//20160518 END.
	#endregion

	private void GuildWarInstruction_Show()
	{
		Main.gUIManager.Instruction_Info.Instruction(2);
	}

	/// <summary>
	/// Both handlers are removed through newly built Action wrappers; for the OnCountDown event, C#
	/// delegate removal matches on target and method, so the wrapper built here removes the handler
	/// that was added earlier. Normal BGM is restored only when Panel_Battle is inactive, so an
	/// active battle keeps its own music.
	/// </summary>
	private void ReleaseCallbacks()
	{
		GuildWarTimeManager.UnregisterStateChange(new Action<uint>(GuildWarReceiveCallBack));
		GuildWarTimeManager.OnCountDown -= new Action<uint>(UpdataLabelTime);
		if (!Main.gUIManager.Panel_Battle.activeSelf)
		{
			Main.gMusicControl.PlayNormalBGM();
		}
	}

	public void GW_OnClickButton_GoToBG()
	{
		Main.HideIntensifyResultPanel();

		// Load and use WarCity Background.
		Main.ShowPopUpBox (Main.gGlobal.gTableData.gWarZoneData.GetStringParam ("WarCity_BGID"), 0, null);
	}

	// InitButtons' handlers: the towers open the popup's town page, the fronts its info page.
	private void MainPopup_Clicked() { CloseGuildWarBattlePage(); }
	/// <summary>
	/// The eight tower handlers behave the same way; InitButtons gives each TowerPopup slot, 0
	/// through 7, its own one.
	/// </summary>
	private void TowerPopup0_Clicked() { CloseGuildWarTimerPage(); }
	private void TowerPopup1_Clicked() { CloseGuildWarTimerPage(); }
	private void TowerPopup2_Clicked() { CloseGuildWarTimerPage(); }
	private void TowerPopup3_Clicked() { CloseGuildWarTimerPage(); }
	private void TowerPopup4_Clicked() { CloseGuildWarTimerPage(); }
	private void TowerPopup5_Clicked() { CloseGuildWarTimerPage(); }
	private void TowerPopup6_Clicked() { CloseGuildWarTimerPage(); }
	private void TowerPopup7_Clicked() { CloseGuildWarTimerPage(); }
	private void FrontEffectBuild_Clicked() { OpenGuildWarInfoPage(); }
	private void FrontEffectFight_Clicked() { OpenGuildWarInfoPage(); }
	private void FrontEffectInfo_Clicked() { OpenGuildWarInfoPage(); }
	private void ButtonInstruction_Clicked() { GuildWarInstruction_Show(); }
	private void GuildWarAnimPlayButton_Clicked() { GW_TOWER_ANIM_PLAY(); }
	/// <summary>
	/// Skips the effect setup and goes straight to post-processing; PrepareDEF reaches
	/// post-processing this way.
	/// </summary>
	private void GW_TOWER_ANIM_PLAY_ONLY() { GW_TOWER_ANIM_PostProcess(); }
	/// <summary>
	/// State-change callbacks from GuildWarTimeManager reuse the countdown label update with the
	/// time they receive.
	/// </summary>
	private void GuildWarReceiveCallBack(uint time) { UpdataLabelTime(time); }

	private void UpdataLabelTime(uint time)
	{
	}

	/// <summary>
	/// Unlike the other page handlers, this hides both the loading overlay and the panel, then
	/// returns to the main page with the tower checkbox cleared. honorTitleList must have an index
	/// 1; a null entry there just skips opening a chapter.
	/// </summary>
	private void GuildWarTimePageClosed()
	{
		Main.gUIManager.Guild_War_Loading.SetActive(false);
		Main.gUIManager.Guild_War_Info.HidePanel();
		Main.gUIManager.Guild_War_Info.ResetPanel();
		Main.gUIManager.Guild_War_Info.ShowMainPage();
		Main.gUIManager.Guild_War_Info.Checkbox_Tower.isChecked = false;
		Main.gUIManager.Guild_War_Info.SwapPage(Main.gUIManager.Guild_War_Info.page_Town_GO);
		if(Main.gUIManager.Guild_War_Info.honorTitleList[1] != null)
		{
			Main.gUIManager.Guild_War_Info.OpenChapter(Main.gUIManager.Guild_War_Info.honorTitleList[1].chapterID);
		}
	}

	// Wait for n seconds
	private IEnumerator DelayCall(GameObject callerUnitDisplayer, bool bFadeIn, float inSeconds) 
	{
		if (callerUnitDisplayer)
		{
			yield return new WaitForSeconds(inSeconds);
			Debug.Log("DelayCall()");
		}
	}

	public void GW_Anim_Play_Ctrl_Handler()
	{
	}

	/// <summary>
	/// The loop starts at index 1, so slot 0 of each effect array is never touched.
	/// FrontEffect.Length bounds all four arrays, so each must be at least that long. The attack
	/// setup turns off both the ATK and DEF effects.
	/// </summary>
	private void GW_TOWER_ANIM_PrepareATK()
	{
		for (int i = 1; i < FrontEffect.Length; i++)
		{
			if (MoveFor_Effect[i] != null)
			{
				MoveFor_Effect[i].gameObject.SetActive(true);
			}
			if (Moveback_Effect[i] != null)
			{
				Moveback_Effect[i].gameObject.SetActive(true);
			}
			if (ATK_Effect[i] != null)
			{
				ATK_Effect[i].gameObject.SetActive(false);
			}
			if (DEF_Effect[i] != null)
			{
				DEF_Effect[i].gameObject.SetActive(false);
			}
		}
		// The flag is set before the hand-off, so a GW_TOWER_ANIM_PLAY call during this run does
		// nothing.
		EndEffect.gameObject.SetActive(false);
		isGuildWarAnimPlaying = true;
		GW_TOWER_ANIM_PostProcess();
	}

	public void GW_TOWER_ANIM_PostProcess()
	{
	}

	/// <summary>
	/// This differs from CloseGuildWarBattlePage in two places: it passes false to ShowPanel, and
	/// it opens the fixed slot 0 instead of a slot chosen by state.
	/// </summary>
	private void CloseGuildWarTimerPage()
	{
		Main.gUIManager.Guild_War_Loading.SetActive(true);
		Main.gUIManager.Guild_War_Info.SetData ();
		Main.gUIManager.Guild_War_Info.Reset ();
		Main.gUIManager.Guild_War_Info.ShowPanel(false);
		Main.gUIManager.Guild_War_Info.Checkbox_Tower.isChecked = true;
		Main.gUIManager.Guild_War_Info.SwapPage(Main.gUIManager.Guild_War_Info.page_Town_GO);
		if(Main.gUIManager.Guild_War_Info.honorTitleList[0] != null)
		{
			Main.gUIManager.Guild_War_Info.OpenChapter(Main.gUIManager.Guild_War_Info.honorTitleList[0].chapterID);
		}

	}

	private void CloseGuildWarBattlePage()
	{
		Main.gUIManager.Guild_War_Loading.SetActive(true);
		Main.gUIManager.Guild_War_Info.SetData ();
		Main.gUIManager.Guild_War_Info.Reset ();
		Main.gUIManager.Guild_War_Info.ShowPanel(true);
		Main.gUIManager.Guild_War_Info.Checkbox_Tower.isChecked = true;
		Main.gUIManager.Guild_War_Info.SwapPage(Main.gUIManager.Guild_War_Info.page_Town_GO);


		// BUILD, READY and REST open slot 5, while FIGHT and END open slot 2. Any other state, for
		// example IDLE (0) or SETTLE (6), opens no chapter and leaves the town page as SwapPage
		// set it.
		if(GuildWarState == GW_STATE.GW_STATE_BUILD || GuildWarState == GW_STATE.GW_STATE_READY || GuildWarState == GW_STATE.GW_STATE_REST)
		{
			if(Main.gUIManager.Guild_War_Info.honorTitleList[5] != null)
			{
				Main.gUIManager.Guild_War_Info.OpenChapter(Main.gUIManager.Guild_War_Info.honorTitleList[5].chapterID);
			}
		}
		else if(GuildWarState == GW_STATE.GW_STATE_FIGHT || GuildWarState == GW_STATE.GW_STATE_END)
		{
			if(Main.gUIManager.Guild_War_Info.honorTitleList[2] != null)
			{
				Main.gUIManager.Guild_War_Info.OpenChapter(Main.gUIManager.Guild_War_Info.honorTitleList[2].chapterID);
			}
		}
	}


	/// <summary>
	/// Same behavior as DelayCall, down to the log text.
	/// </summary>
	private IEnumerator DelayCall2(GameObject callerUnitDisplayer, bool bFadeIn, float inSeconds) 
	{
		if (callerUnitDisplayer)
		{
			yield return new WaitForSeconds(inSeconds);
			Debug.Log("DelayCall()");
		}
	}

	private void GuildBattleInstructionButton_Clicked()
	{
		Main.gUIManager.Instruction_Info.Instruction(7);
	}

	/// <summary>
	/// Same loop as PrepareATK, except that the DEF effects are switched on; it reaches
	/// post-processing through GW_TOWER_ANIM_PLAY_ONLY.
	/// </summary>
	private void GW_TOWER_ANIM_PrepareDEF()
	{
		for (int i = 1; i < FrontEffect.Length; i++)
		{
			if (MoveFor_Effect[i] != null)
			{
				MoveFor_Effect[i].gameObject.SetActive(true);
			}
			if (Moveback_Effect[i] != null)
			{
				Moveback_Effect[i].gameObject.SetActive(true);
			}
			if (ATK_Effect[i] != null)
			{
				ATK_Effect[i].gameObject.SetActive(false);
			}
			if (DEF_Effect[i] != null)
			{
				DEF_Effect[i].gameObject.SetActive(true);
			}
		}
		EndEffect.gameObject.SetActive(false);
		isGuildWarAnimPlaying = true;
		GW_TOWER_ANIM_PLAY_ONLY();
	}

	/// <summary>
	/// Entry point for the animation button. When not already playing, it always prepares the DEF
	/// variant; while isGuildWarAnimPlaying is true it does nothing.
	/// </summary>
	private void GW_TOWER_ANIM_PLAY()
	{
		if (!isGuildWarAnimPlaying)
		{
			GW_TOWER_ANIM_PrepareDEF();
		}
	}

	/// <summary>
	/// Hides the loading overlay, moves the panel to its info page, clears the stored war info and
	/// shows waiting box 2 with empty text. It then picks which build and fight lists are visible
	/// from GuildWarState.
	/// </summary>
	private void OpenGuildWarInfoPage()
	{
		Main.gUIManager.Guild_War_Loading.SetActive(false);
		Main.gUIManager.Guild_War_Info.SetData ();
		Main.gUIManager.Guild_War_Info.Reset ();
		Main.gUIManager.Guild_War_Info.ShowPanel(true);
		Main.gUIManager.Guild_War_Info.Checkbox_Info.isChecked = true;
		Main.gUIManager.Guild_War_Info.SwapPage_Info(Main.gUIManager.Guild_War_Info.page_Info_GO);
		Main.gGuildWarData.ClearInfo();
		Main.ShowWaitingBox(2, string.Empty);
		// In READY, IDLE or FIGHT, the own-build checkbox is cleared and only the enemy build and
		// fight lists are shown. In REST, the own-fight checkbox is ticked and all four lists are
		// shown. Other states, for example BUILD (2), change none of the list objects.
		if(GuildWarState == GW_STATE.GW_STATE_READY || GuildWarState == GW_STATE.GW_STATE_IDLE || GuildWarState == GW_STATE.GW_STATE_FIGHT)
		{
			Main.gUIManager.Guild_War_Info.Checkbox_Info_Build_ourselves.isChecked = false;
			Main.gUIManager.Guild_War_Info.Drag_Info_Build_ourselves.SetActive(false);
			Main.gUIManager.Guild_War_Info.Drag_Info_Build_enemy.SetActive(true);
			Main.gUIManager.Guild_War_Info.Drag_Info_Fight_ourselves.SetActive(false);
			Main.gUIManager.Guild_War_Info.Drag_Info_Fight_enemy.SetActive(true);
		}
		else if(GuildWarState == GW_STATE.GW_STATE_IDLE || GuildWarState == GW_STATE.GW_STATE_REST)
		{
			Main.gUIManager.Guild_War_Info.Checkbox_Info_Fight_ourselves.isChecked = true;
			Main.gUIManager.Guild_War_Info.Drag_Info_Build_ourselves.SetActive(true);
			Main.gUIManager.Guild_War_Info.Drag_Info_Build_enemy.SetActive(true);
			Main.gUIManager.Guild_War_Info.Drag_Info_Fight_ourselves.SetActive(true);
			Main.gUIManager.Guild_War_Info.Drag_Info_Fight_enemy.SetActive(true);
		}
	}

	/// <summary>
	/// TowerPopup needs at least eight entries and FrontEffect at least seven, or the indexing
	/// below throws.
	/// </summary>
	private void InitButtons()
	{
		MainPopup.onButtonClick = MainPopup_Clicked;
		TowerPopup[0].onButtonClick = TowerPopup0_Clicked;
		TowerPopup[1].onButtonClick = TowerPopup1_Clicked;
		TowerPopup[2].onButtonClick = TowerPopup2_Clicked;
		TowerPopup[3].onButtonClick = TowerPopup3_Clicked;
		TowerPopup[4].onButtonClick = TowerPopup4_Clicked;
		TowerPopup[5].onButtonClick = TowerPopup5_Clicked;
		TowerPopup[6].onButtonClick = TowerPopup6_Clicked;
		TowerPopup[7].onButtonClick = TowerPopup7_Clicked;
		// Handlers are bound by plain assignment, so a later write to the same slot replaces an
		// earlier one. FrontEffect[1] ends on TowerPopup3_Clicked, FrontEffect[2] on
		// FrontEffectFight_Clicked, FrontEffect[3] on FrontEffectInfo_Clicked, FrontEffect[5] on
		// GuildWarTimePageClosed and FrontEffect[6] on FrontEffectBuild_Clicked.
		FrontEffect[1].onButtonClick = GuildWarTimePageClosed;
		FrontEffect[1].onButtonClick = CloseGuildWarTimerPage;
		FrontEffect[5].onButtonClick = GuildWarTimePageClosed;
		FrontEffect[2].onButtonClick = FrontEffectBuild_Clicked;
		FrontEffect[3].onButtonClick = TowerPopup2_Clicked;
		FrontEffect[6].onButtonClick = FrontEffectBuild_Clicked;
		FrontEffect[2].onButtonClick = FrontEffectFight_Clicked;
		FrontEffect[1].onButtonClick = TowerPopup3_Clicked;
		FrontEffect[3].onButtonClick = FrontEffectInfo_Clicked;
		// Starting at 1 leaves AllButtonDisplay[0] in whatever active state it already had, while
		// every later entry is hidden.
		for (int i = 1; i < AllButtonDisplay.Length; i++)
		{
			AllButtonDisplay[i].SetActive(false);
		}
		ButtonInstruction.onButtonClick = ButtonInstruction_Clicked;
		ButtonGuildWarAnim.onButtonClick = GuildWarAnimPlayButton_Clicked;
	}
}
