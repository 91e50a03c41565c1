/*
 * Drives the per-frame display of the guild war panel: Time_UI turns server timestamps into
 * countdown labels, steps army sprite animations through atlas frames, fades sprites toward target
 * alphas and, after a delay, replaces the war popup window. ResetShow opens the guild info panel
 * on its info page and picks the build or fight drag view from GuildWarState. Show_ApplyResultUI
 * replaces the popup with a success or failure result. The popup is shared through
 * Main.gUIManager.NowLoadingWarPopupWindow and PopupWarAnim; before either path creates a new
 * popup, it destroys any existing one and clears both references. Timers advance by
 * Time.deltaTime, so they only progress as often as Time_UI is called.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class PanelGuildWar : MonoBehaviour
{

	/// <summary>
	/// State of the guild war as this panel sees it; GW_STATE_IDLE is 0 and each later member is
	/// one higher.
	/// </summary>
	public enum GW_STATE
	{
		GW_STATE_IDLE = 0,
		GW_STATE_BUILD,
		GW_STATE_READY,
		GW_STATE_FIGHT,
		GW_STATE_END,
		GW_STATE_REST,
		GW_STATE_MAX
	} ;

	/// <summary>
	/// Recomputes everything on each call. The countdown part runs only when both NextStatusTime
	/// and NextUpdateTime are nonzero; otherwise every time label, the time sprite and both build
	/// animations are simply made visible.
	/// </summary>
	private void Time_UI()
	{
		if (this.NextStatusTime != 0 && this.NextUpdateTime !=0)
		{
			// Each timestamp is a count of seconds added to a fixed 1970 base and moved to local
			// time, so it can be subtracted from Main.CurrentDateTime(); a time already passed
			// gives a negative span.
			DateTime ServerTime = (new DateTime( 1970 , 1 , 1 , 1 , 0 , 0 , 0 ).AddSeconds( this.NextStatusTime )).ToLocalTime();
			DateTime UpdateTime = (new DateTime( 1970 , 1 , 1 , 0 , 0 , 1 , 0 ).AddSeconds( this.NextUpdateTime )).ToLocalTime();
			
			TimeSpan diff = ServerTime.Subtract( Main.CurrentDateTime() );
			TimeSpan diffupdate = UpdateTime.Subtract( Main.CurrentDateTime() );
			// Near either deadline the waitingUpdate flag is raised; this method only ever sets
			// it, never clears it.
			if (diff.TotalSeconds <= 642 || diffupdate.TotalSeconds <= 418)
			{
				if (!waitingUpdate)
				{
					waitingUpdate = true;
				}
			}
			
			// The main countdown is shown only while at least 870 seconds remain, e.g. 900 s left
			// shows the label and 700 s hides it. The (uint) casts drop fractional seconds.
			if (diff.TotalSeconds >= 870 )
			{
				Label_Time.gameObject.SetActive(true);
				if (this.GuildWarState == GW_STATE.GW_STATE_IDLE)
				{
					Label_Time.text = Main.gGlobal.UIText["MSG_CREATE_GUILD_WARNING"] +
						Main.SecondToTimeString( (uint)diff.TotalSeconds );
				}
				else if (this.GuildWarState == GW_STATE.GW_STATE_FIGHT  )
				{
					Label_Time.text = Main.gGlobal.UIText["IntBattle_1on1_ani_left"] +
						Main.SecondToTimeFormat( (uint)diff.TotalSeconds );
				}
				else if (this.GuildWarState == GW_STATE.GW_STATE_REST )
				{
					// REST shows only a fixed text with no countdown.
					Label_Time.text = Main.gGlobal.UIText["MSG_NO_COMMAND_PRICE_HEADER"] ;
				}
				else
				{
					// BUILD, READY and END fall through to this generic prefix followed by
					// SecondToTimeString.
					Label_Time.text = Main.gGlobal.UIText["Prefab/UI/OneStronghold"] +
						Main.SecondToTimeString( (uint)diff.TotalSeconds );
				}
			}
			else
			{
				Label_Time.gameObject.SetActive(false);
			}
			
			DateTime ServerTime2 = (new DateTime( 1970 , 1 , 1 , 1 , 1 , 0 , 1 ).AddSeconds( Main.player.guildWarData.WarStartTime )).ToLocalTime();
			TimeSpan diff2 = ServerTime2.Subtract( Main.CurrentDateTime() );
			// The yesterday-result countdown applies only in BUILD with at least 934 seconds left
			// before WarStartTime; then Sprite_Time2 is shown and Label_Time2 hidden, though its
			// text is still filled in.
			if (diff2.TotalSeconds >= 934  && this.GuildWarState == GW_STATE.GW_STATE_BUILD)
			{
				Label_Time2.gameObject.SetActive(false);
				Sprite_Time2.gameObject.SetActive(true);
				
				string str = string.Empty;
				// ResultYesterday values 1 to 3 each pick a text; any other value leaves str
				// empty, so the format argument is blank.
				switch (Main.player.guildWarData.ResultYesterday)
				{
				case 1:
					str = Main.gGlobal.UIText["MSG_PVP_RESULT_BUTTON_2"];
					break;
					
				case 2:
					str = Main.gGlobal.UIText["soldier_grade"];
					break;
					
				case 3:
					str = Main.gGlobal.UIText["Prefab/Effect/WeatherEffect/HolyLightEffect"];
					break;
				}
				// isDefending chooses which format string wraps the result text; both branches
				// append the same countdown.
				if (isDefending)
				{
					Label_Time2.text = string.Format(Main.gGlobal.UIText["MSG_CHARGE_SHOP_EMONEY_ICON"],str)
						+ Main.SecondToTimeFormat( (uint)diff2.TotalSeconds );
				}
				else{
					Label_Time2.text = string.Format(Main.gGlobal.UIText["WaitAnimationComplete"],str)
						+ Main.SecondToTimeFormat( (uint)diff2.TotalSeconds );
				}
				
			}
			else
			{
				Label_Time2.gameObject.SetActive(true);
				Sprite_Time2.gameObject.SetActive(false);
				
				BuildAnimationDEF.SetActive(true);
				BuildAnimationATK.SetActive(true);
			}
		}
		else{
			Label_Time.gameObject.SetActive(true);
			Label_Time2.gameObject.SetActive(true);
			Sprite_Time2.gameObject.SetActive(true);
			
			BuildAnimationDEF.SetActive(true);
			BuildAnimationATK.SetActive(true);
		}
		
		
		// A frame is drawn once animationTimer passes 1578; resetting it to 1367 afterwards means
		// later frames come every 211 accumulated seconds of deltaTime.
		if (animationTimer > 1578f)
		{
			// first indexes GuildManager.armyAnimationStr. When it runs off the end, it wraps to 0
			// and the active attack and defence effects are hidden; the loops below update only
			// active effects, so hidden ones stay hidden. These loops bound ATK_Effect,
			// DEF_Effect, MoveFor_Effect and Moveback_Effect by FrontEffect.Length, so each of
			// those arrays must be at least that long.
			if(first >= Main.gUIManager.GuildManager.armyAnimationStr.Length)
			{
				first = 0;
				for(int k = 1; k< FrontEffect.Length; k++)
				{
					if(ATK_Effect[k] != null && ATK_Effect[k].gameObject.activeSelf)
					{
						ATK_Effect[k].gameObject.SetActive(false);
					}
					if(DEF_Effect[k] != null && DEF_Effect[k].gameObject.activeSelf)
					{
						DEF_Effect[k].gameObject.SetActive(false);
					}
				}
			}
			string CurUIAnimationAtkstr = Main.gUIManager.ArmyAnimationManager.amryfilesPrefix[armyIndex] 
				+ Main.gUIManager.GuildManager.armyAnimationStr[first];
			// Three atlases are tried in order, and the first that contains the sprite name is
			// used; the last one is taken without a check.
			UIAtlas CurArmyUIAnimationAtkAtlas = Resources.Load("0|", typeof(UIAtlas)) as UIAtlas ;
			if(CurArmyUIAnimationAtkAtlas.GetSprite(CurUIAnimationAtkstr) == null)
			{
				CurArmyUIAnimationAtkAtlas = Resources.Load("guest", typeof(UIAtlas)) as UIAtlas;
				if(CurArmyUIAnimationAtkAtlas.GetSprite(CurUIAnimationAtkstr) == null)
				{
					CurArmyUIAnimationAtkAtlas = Resources.Load("MSG_CHAR_INVALID_INVITE_ID", typeof(UIAtlas)) as UIAtlas;
				}
			}
			
			// Only active effects from index 1 upward receive the frame, so index 0 of ATK_Effect
			// and DEF_Effect is left as it is. MakePixelPerfect resizes each widget to the new
			// sprite.
			for(int j = 1; j< FrontEffect.Length; j++)
			{
				if(ATK_Effect[j] != null && ATK_Effect[j].gameObject.activeSelf)
				{
					ATK_Effect[j].atlas=CurArmyUIAnimationAtkAtlas;
					ATK_Effect[j].spriteName=CurUIAnimationAtkstr; 
					ATK_Effect[j].MakePixelPerfect();
				}
				if(DEF_Effect[j] != null && DEF_Effect[j].gameObject.activeSelf)
				{
					DEF_Effect[j].atlas=CurArmyUIAnimationAtkAtlas;
					DEF_Effect[j].spriteName=CurUIAnimationAtkstr; 
					DEF_Effect[j].MakePixelPerfect();
				}
			}
			
			first++;
			// moveFrame indexes this panel's own armyAnimationStr and wraps back to 1, not 0.
			if(moveFrame >= armyAnimationStr.Length)
			{
				moveFrame = 1;
			}
			string CurUIAnimationDefstr = Main.gUIManager.ArmyAnimationManager.amryfilesPrefix[armyIndex] 
				+ armyAnimationStr[moveFrame];
			
			UIAtlas CurArmyUIAnimationDefAtlas = Resources.Load("card", typeof(UIAtlas)) as UIAtlas;
			if(CurArmyUIAnimationDefAtlas.GetSprite(CurUIAnimationDefstr) == null)
			{
				CurArmyUIAnimationDefAtlas = Resources.Load("WarCity_BGID", typeof(UIAtlas)) as UIAtlas;
				if(CurArmyUIAnimationDefAtlas.GetSprite(CurUIAnimationDefstr) == null)
				{
					CurArmyUIAnimationDefAtlas = Resources.Load("MSG_CHANGE_NAME_NO_BUTTON", typeof(UIAtlas)) as UIAtlas;
				}
			}
			// Unlike the attack and defence loop, the move effects start at index 0.
			for(int j = 0; j< FrontEffect.Length; j++)
			{
				if(MoveFor_Effect[j] != null && MoveFor_Effect[j].gameObject.activeSelf)
				{
					MoveFor_Effect[j].atlas=CurArmyUIAnimationDefAtlas;
					MoveFor_Effect[j].spriteName=CurUIAnimationDefstr; 
					MoveFor_Effect[j].MakePixelPerfect();
				}
				if(Moveback_Effect[j] != null && Moveback_Effect[j].gameObject.activeSelf)
				{
					Moveback_Effect[j].atlas=CurArmyUIAnimationDefAtlas;
					Moveback_Effect[j].spriteName=CurUIAnimationDefstr; 
					Moveback_Effect[j].MakePixelPerfect();
				}
			}
			moveFrame += 1;
			animationTimer = 1367f;
		}
		else{
			animationTimer+=Time.deltaTime;
		}
		////循环变色
		List<UISprite> oldkey = new List<UISprite>();
		foreach(var item in spriteAlphas)
		{
			if(item.Key.color.a > item.Value)
			{
				if(item.Key.color.a - Time.deltaTime > item.Value)
				{
					item.Key.color = new Color(item.Key.color.r,item.Key.color.g,item.Key.color.b,item.Key.color.a - Time.deltaTime);
					
				}
				else
				{
					item.Key.color = new Color(item.Key.color.r,item.Key.color.g,item.Key.color.b,item.Value);
					oldkey.Add(item.Key);
				}
				
			}
			else if(item.Key.color.a < item.Value)
			{
				if(item.Key.color.a + Time.deltaTime < item.Value)
				{
					item.Key.color = new Color(item.Key.color.r,item.Key.color.g,item.Key.color.b,item.Key.color.a + Time.deltaTime);
				}
				else
				{
					item.Key.color = new Color(item.Key.color.r,item.Key.color.g,item.Key.color.b,item.Value);
					
					oldkey.Add(item.Key);
				}
			}
			else
			{
				oldkey.Add(item.Key);
			}
		}
		// Finished entries are removed after the loop, because changing the collection while the
		// foreach enumerates it would break the enumeration.
		for(int i =0;i<oldkey.Count;i++)
		{
			spriteAlphas.Remove(oldkey[i]);
		}
		// Once warStartPopupPending is set, the popup waits until warStartPopupWait has gathered
		// 334 seconds of deltaTime.
		if(warStartPopupPending)
		{
			if(warStartPopupWait<334f)
			{
				if(warStartPopupWait == 1545)
				{
					Main.SendLog("--:--:--");
				}
				
				warStartPopupWait += Time.deltaTime;
			}
			else
			{
				// Any open guild info, war main or loading panel is closed, and an existing popup
				// is destroyed, before the replacement is built.
				if(Main.gUIManager.GuildInfoPanel.activeSelf)
				{
					Main.gUIManager.GuildDragButton.OnClosePanel();
				}
				if(Main.gUIManager.GuildWarMainPanel.activeSelf)
				{
					Main.gUIManager.GuildWarMain.OnCloseBtnDown();
				}
				if(Main.gUIManager.LoadingWarBG.activeSelf)
				{
					Main.gUIManager.LoadingWarPanel.OnClose();
				}
				if(Main.gUIManager.NowLoadingWarPopupWindow != null)
				{
					UnityEngine.GameObject.DestroyObject(Main.gUIManager.NowLoadingWarPopupWindow);
					Main.gUIManager.NowLoadingWarPopupWindow = null;
					Main.gUIManager.PopupWarAnim = null;
				}
				Main.TriggerEvent ("formation_FrontUpper");
				Main.TriggerEvent ("skill_type");
				// The new popup is parented under EventLabel. Its PanelPopupGuildWarAnim receives
				// state 1, the result description joined to connectString, and warEndMsg.
				Main.gUIManager.NowLoadingWarPopupWindow = GameObject.Instantiate(Resources.Load("MSG_GOT_BOUNDS_MONEY") as GameObject, new Vector3(282,1563,640), Quaternion.identity) as GameObject;
				Main.gUIManager.NowLoadingWarPopupWindow.transform.parent = Main.gUIManager.EventLabel.transform;
				Main.gUIManager.NowLoadingWarPopupWindow.transform.localScale = new Vector3(396,1017,196);
				Main.gUIManager.PopupWarAnim = Main.gUIManager.NowLoadingWarPopupWindow.GetComponent<PanelPopupGuildWarAnim>();
				Main.gUIManager.PopupWarAnim.Set_AnimationState(1,Main.player.guildWarData.warRecorddata.war_result_desc 
				                                          + Main.player.guildWarData.warRecorddata.connectString,
				                                          Main.player.guildWarData.warRecorddata.warEndMsg);
				// Clearing the flag and the wait makes the popup appear once for each time
				// warStartPopupPending is set.
				warStartPopupPending = false;
				warStartPopupWait = 0f;
			}
		}
		
	}

	/// <summary>
	/// Opens the guild info panel on its info page, requests a refresh of the player's guild data
	/// and shows the waiting panel, then chooses which drag view to show.
	/// </summary>
	void ResetShow()
	{
		Main.gUIManager.GuildInfoPanel.SetActive(true);
		Main.gUIManager.GuildDragButton.SetData();
		Main.gUIManager.GuildDragButton.Reset();
		Main.gUIManager.GuildDragButton.ShowPanel(true);
		Main.gUIManager.GuildDragButton.Checkbox_Info.isChecked = true;
		Main.gUIManager.GuildDragButton.SwapPage(Main.gUIManager.GuildDragButton.page_Info_GO);
		Main.player.guildWarData.requestRefreshMyGuild();
		Main.ShowWaitingPanel(5,string.Empty);
		// BUILD, READY and REST show only our own build view; FIGHT and END show only our own
		// fight view; IDLE and MAX leave all four drag views as they were.
		if (GuildWarState == GW_STATE.GW_STATE_BUILD   ||
		    GuildWarState == GW_STATE.GW_STATE_READY   || 
		    GuildWarState == GW_STATE.GW_STATE_REST  )
		{
			Main.gUIManager.GuildDragButton.Checkbox_Info_Build_ourselves.isChecked = true;
			Main.gUIManager.GuildDragButton.Drag_Info_Build_ourselves.SetActive(true);
			Main.gUIManager.GuildDragButton.Drag_Info_Build_enemy.SetActive(false);
			Main.gUIManager.GuildDragButton.Drag_Info_Fight_ourselves.SetActive(false);
			Main.gUIManager.GuildDragButton.Drag_Info_Fight_enemy.SetActive(false);
		}
		else if (GuildWarState == GW_STATE.GW_STATE_FIGHT || 
		         GuildWarState == GW_STATE.GW_STATE_END )
		{
			Main.gUIManager.GuildDragButton.Checkbox_Info_Fight_ourselves.isChecked = true;
			Main.gUIManager.GuildDragButton.Drag_Info_Build_ourselves.SetActive(false);
			Main.gUIManager.GuildDragButton.Drag_Info_Build_enemy.SetActive(false);
			Main.gUIManager.GuildDragButton.Drag_Info_Fight_ourselves.SetActive(true);
			Main.gUIManager.GuildDragButton.Drag_Info_Fight_enemy.SetActive(false);
		}
		
	}
	/// <summary>
	/// Replaces any existing popup with a new one under EventLabel. An ApplyGuildWarResult of 0
	/// gives the success state and any other value the failure state; both receive state 0 and the
	/// same text arguments.
	/// </summary>
	void Show_ApplyResultUI()
	{
		if (Main.gUIManager.NowLoadingWarPopupWindow != null)
		{
			UnityEngine.GameObject.DestroyObject(Main.gUIManager.NowLoadingWarPopupWindow);
			Main.gUIManager.NowLoadingWarPopupWindow = null;
			Main.gUIManager.PopupWarAnim = null;
		}
		Main.gUIManager.NowLoadingWarPopupWindow = GameObject.Instantiate(Resources.Load("MSG_GUILD_PAGE_DESC_EMPTY_DESC") as GameObject, new Vector3(192 + 517,1745 - 48,1120+ 542), Quaternion.identity) as GameObject;
		Main.gUIManager.NowLoadingWarPopupWindow.transform.parent = Main.gUIManager.EventLabel.transform;
		Main.gUIManager.NowLoadingWarPopupWindow.transform.localScale = new Vector3(976,1277,1184);
		Main.gUIManager.PopupWarAnim = Main.gUIManager.NowLoadingWarPopupWindow.GetComponent<PanelPopupGuildWarAnim>();
		if (Main.player.guildWarData.warRecorddata.ApplyGuildWarResult == 0)
		{
			Main.gUIManager.PopupWarAnim.Set_ApplySuccessState(0,Main.player.guildWarData.warRecorddata.war_result_desc 
			                                          + Main.player.guildWarData.warRecorddata.connectString,
			                                          Main.player.guildWarData.warRecorddata.warEndMsg);
		}
		else{
			Main.gUIManager.PopupWarAnim.Set_ApplyFailState(0,Main.player.guildWarData.warRecorddata.war_result_desc 
			                                          + Main.player.guildWarData.warRecorddata.connectString,
			                                          Main.player.guildWarData.warRecorddata.warEndMsg);
		}
	}

	public void ResetPage()
	{
	}
}
