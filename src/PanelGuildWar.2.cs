/*
 * Click handlers that each turn on the shared guild war panel and prepare one page of its info
 * script through a fixed series of calls. The info and result-info handlers then choose which own
 * and enemy build and fight drag lists are visible from the current GuildWarState.
 * CloseGuildWarPanels closes each guild war panel that is active, destroys any popup and resets
 * the war-start popup timer. Awake calls Initialize unless isSetUp is already true.
 */
using UnityEngine;

public partial class PanelGuildWar : MonoBehaviour
{
	/// <summary>
	/// Activates the panel, resets the info page, plays the GUI sound and shows the waiting panel,
	/// then sets list visibility by war state.
	/// </summary>
	void OnClickInfo()
	{
		Main.gUIManager.panelGuildWar.SetActive( true );
		Main.gUIManager.panelGuildWarInfo.InitInfo();
		Main.gUIManager.panelGuildWarInfo.Reset();
		Main.gUIManager.panelGuildWarInfo.ShowInfoFightTab( false );
		Main.gUIManager.panelGuildWarInfo.Checkbox_Info.isChecked = false;
		Main.gUIManager.panelGuildWarInfo.SwapInfoPage( Main.gUIManager.panelGuildWarInfo.page_Info_GO );
		Main.soundManager.PlayGUISound();
		Main.ShowWaitingPanel( 3 , string.Empty );
		
		// FIGHT or READY shows only the enemy build and fight lists; IDLE or END hides all four;
		// any state not named here leaves the lists and checkboxes as they were.
		if( GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_FIGHT || 
			GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_READY || 
			GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_READY )
		{
			Main.gUIManager.panelGuildWarInfo.Checkbox_Info_Build_ourselves.isChecked = false;
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Build_ourselves.SetActive( false );
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Build_enemy.SetActive( true );
			
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Fight_ourselves.SetActive( false );
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Fight_enemy.SetActive( true );
		}
		else if( GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_IDLE || 
			     GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_END )
		{
			Main.gUIManager.panelGuildWarInfo.Checkbox_Info_Fight_ourselves.isChecked = false;
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Build_ourselves.SetActive( false );
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Build_enemy.SetActive( false );
			
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Fight_ourselves.SetActive( false );
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Fight_enemy.SetActive( false );
		}
	}
	
	/// <summary>
	/// Opens the result view with argument 0, with no state check and without activating
	/// panelGuildWar.
	/// </summary>
	void OnClickResult()
	{
		Main.gUIManager.guildWarResult.Open( 0 );
	}
	
	/// <summary>
	/// Follows the same sequence as OnClickInfo but uses the result-specific reset, refresh and
	/// page swap and ShowResultWaitingPanel.
	/// </summary>
	void OnClickResultInfo()
	{
		Main.gUIManager.panelGuildWar.SetActive( true );
		Main.gUIManager.panelGuildWarInfo.ResetResultInfo();
		Main.gUIManager.panelGuildWarInfo.RefreshResultInfo();
		Main.gUIManager.panelGuildWarInfo.ShowPageFightTab( false );
		Main.gUIManager.panelGuildWarInfo.Checkbox_Info.isChecked = false;
		Main.gUIManager.panelGuildWarInfo.SwapResultPage( Main.gUIManager.panelGuildWarInfo.page_Info_GO );
		Main.soundManager.PlayGUISound();
		Main.ShowResultWaitingPanel( 8 , string.Empty );
		
		// END, READY or FIGHT shows the enemy build list and own fight list; RESULT or CLOSE shows
		// every list except the enemy build list; any other state changes nothing.
		if( GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_END ||
			GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_READY ||
			GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_FIGHT )
		{
			Main.gUIManager.panelGuildWarInfo.Checkbox_Info_Build_ourselves.isChecked = true;
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Build_ourselves.SetActive( false );
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Build_enemy.SetActive( true );
			
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Fight_ourselves.SetActive( true );
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Fight_enemy.SetActive( false );
		}
		else if( GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_RESULT || 
			     GuildWarState == PanelGuildWar.GUILDWARSTATE.GW_STATE_CLOSE )
		{
			Main.gUIManager.panelGuildWarInfo.Checkbox_Info_Fight_ourselves.isChecked = false;
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Build_ourselves.SetActive( true );
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Build_enemy.SetActive( false );
			
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Fight_ourselves.SetActive( true );
			Main.gUIManager.panelGuildWarInfo.Drag_Info_Fight_enemy.SetActive( true );
		}
	}
	
	void OnClickTower()
	{
		Main.gUIManager.panelGuildWar.SetActive( true );
		Main.gUIManager.panelGuildWarInfo.SetData();
		Main.gUIManager.panelGuildWarInfo.RefreshTower();
		Main.gUIManager.panelGuildWarInfo.ShowPageFightTab( false );
		Main.gUIManager.panelGuildWarInfo.Checkbox_Tower.isChecked = false;
		Main.gUIManager.panelGuildWarInfo.SwapPage( Main.gUIManager.panelGuildWarInfo.page_Town_GO );
		
		// Indexing the third entry requires honorTitleList to hold at least three entries; a
		// chapter opens only when that entry is non-null.
		if( Main.gUIManager.panelGuildWarInfo.honorTitleList[ 2 ] != null )
		{
			Main.gUIManager.panelGuildWarInfo.OpenChapter( Main.gUIManager.panelGuildWarInfo.honorTitleList[ 2 ].chapterID );
		}
	}
	
	/// <summary>
	/// Each panel is closed only if it is currently active, so the call is harmless when nothing is
	/// open and can be made with no arguments.
	/// </summary>
	public void CloseGuildWarPanels( int type = 0 , ulong id = 0 , float value = 0f )
	{
		if( Main.gUIManager.panelGuildWar.activeSelf == true )
		{
			Main.gUIManager.panelGuildWarInfo.ClosePanel();
		}
		
		if( Main.gUIManager.panelGuildWarProcess.activeSelf == true )
		{
			Main.gUIManager.guildWarProcess.Close();
		}
		
		if( Main.gUIManager.panelGuildWarOnlyResult.activeSelf == true )
		{
			Main.gUIManager.guildWarOnlyResult.Close();
		}
		
		// Clearing both references after destroying the popup makes this check false on a repeat
		// call.
		if( Main.gUIManager.guildWarPopup != null )
		{
			GameObject.DestroyObject( Main.gUIManager.guildWarPopup );
			Main.gUIManager.guildWarPopup = null;
			Main.gUIManager.guildWarPopupScript = null;
		}
		
		// The timer and pending flag are reset whether or not any panel was open.
		warStartPopupWait= 1690f;
		warStartPopupPending = false;
	}
	
	/// <summary>
	/// Unlike OnClickInfo, this passes true to ShowFightTab and swaps no page, plays no sound and
	/// shows no waiting panel.
	/// </summary>
	void OnClickFight()
	{
		Main.gUIManager.panelGuildWar.SetActive( true );
		Main.gUIManager.panelGuildWarInfo.InitInfo();
		Main.gUIManager.panelGuildWarInfo.RefreshTower();
		Main.gUIManager.panelGuildWarInfo.ShowFightTab( true );
	}
	
	void Awake()
	{
		// Skips Initialize when isSetUp is already true, so setup is not repeated.
		if( !isSetUp )
		{
			Initialize();
		}
	}
	
}
