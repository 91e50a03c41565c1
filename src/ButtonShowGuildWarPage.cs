/*
 * Handles a click by opening the guild war view for a user in a guild, sending base-info and
 * war-info requests behind a waiting panel; otherwise it shows a pop-up message.
 */
using UnityEngine;

public class ButtonShowGuildWarPage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	protected void OnClick()
	{
		if ( Main.self.user != null && Main.self.user.GuildID != 0 )
		{
			Main.gUIManager.GuildData.waitingUpdate = true;
			// Stores the current panel as the previous one before the requests go out.
			Main.gUIManager.SetPreUIPanel( Main.gUIManager.nowUIPanel );
			Main.ShowWaitingPanel( 5, string.Empty );
			Main.self.sendGuildGetBaseInfoReq();
			Main.gUIManager.GuildData.CheckInitPanel();
			Main.self.sendGuildGetWarInfoReq();
			
			// Boss music plays only when the stored war state is the fight state.
			if ( Main.gUIManager.GuildData.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_FIGHT )
				Main.gMusicControl.PlayBossBGM();
		}
		else if ( Main.self.user != null && Main.self.user.GuildID == 0 )
		{
			Main.ShowPopUpBox( Main.gGlobal.msgManager.messages.GetMessage( "MSG_GUILDWAR_NO_VS" ), 0, null );
		}
		else
		{
			// Reached only when there is no user at all.
			Main.ShowPopUpBox( Main.gGlobal.msgManager.messages.GetMessage( "MSG_GUILDWAR_NO_GUILD" ), 0, null );
		}
	}
}
