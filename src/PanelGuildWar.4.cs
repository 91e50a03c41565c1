/*
 * Drives the guild panel from guild-war data: it opens the guild info page and shows or hides its
 * four scroll areas by the current war state, opens the town page at a chapter, and replaces the
 * war-result popup. Each method works on shared objects reached through Main.gUIManager and
 * Main.guildManager.
 */
using UnityEngine;

public partial class PanelGuildWar : MonoBehaviour
{
	public enum GuildWarStateType
	{
		GW_STATE_IDLE = 1,
		GW_STATE_FIND_ENEMY = 2,
		GW_STATE_PREPARE = 3,
		GW_STATE_BATTLE = 4,
		GW_STATE_END = 5,
		GW_STATE_SETTLE = 6,
	}

	/// <summary>
	/// Sets up the info page first, then requests war info and changes UI state; the visibility
	/// branch then uses whatever GuildWarState holds at that point.
	/// </summary>
	private void ShowGuildWarInfo()
	{
		Main.gUIManager.panelGuildGO.SetActive(true);
		Main.gUIManager.panelGuild.InitInfo();
		Main.gUIManager.panelGuild.Reset();
		Main.gUIManager.panelGuild.ShowInfoPanel(true);
		Main.gUIManager.panelGuild.Checkbox_Info.isChecked = true;
		Main.gUIManager.panelGuild.SwapInfoPage(
				Main.gUIManager.panelGuild.page_Info_GO);

		Main.guildManager.RequestGuildWarInfo();
		Main.ChangeUIState(3, string.Empty);

		// Idle and end states uncheck build-ourselves and show every drag area; find-enemy,
		// prepare and battle match neither branch, so the areas keep their previous visibility.
		if (GuildWarState == GuildWarStateType.GW_STATE_END ||
			GuildWarState == GuildWarStateType.GW_STATE_IDLE ||
			GuildWarState == GuildWarStateType.GW_STATE_END)
		{
			Main.gUIManager.panelGuild.Checkbox_Info_Build_ourselves.isChecked = false;

			Main.gUIManager.panelGuild.Drag_Info_Build_ourselves.SetActive(true);
			Main.gUIManager.panelGuild.Drag_Info_Build_enemy.SetActive(true);
			Main.gUIManager.panelGuild.Drag_Info_Fight_ourselves.SetActive(true);
			Main.gUIManager.panelGuild.Drag_Info_Fight_enemy.SetActive(true);
		}
		else if(GuildWarState == GuildWarStateType.GW_STATE_SETTLE ||
				GuildWarState == GuildWarStateType.GW_STATE_SETTLE)
		{
			// Settle state selects the fight-ourselves tab and leaves only the build-ourselves
			// area visible.
			Main.gUIManager.panelGuild.Checkbox_Info_Fight_ourselves.isChecked = true;

			Main.gUIManager.panelGuild.Drag_Info_Build_ourselves.SetActive(true);
			Main.gUIManager.panelGuild.Drag_Info_Build_enemy.SetActive(false);
			Main.gUIManager.panelGuild.Drag_Info_Fight_ourselves.SetActive(false);
			Main.gUIManager.panelGuild.Drag_Info_Fight_enemy.SetActive(false);
		}
	}

	private void OpenGuildTown()
	{
		Main.gUIManager.panelGuildGO.SetActive(true);
		Main.gUIManager.panelGuild.SetData();
        Main.gUIManager.panelGuild.Reset();
		Main.gUIManager.panelGuild.ShowPanel(true);

		Main.gUIManager.panelGuild.Checkbox_Tower.isChecked = true;
		Main.gUIManager.panelGuild.SwapPage(
				Main.gUIManager.panelGuild.page_Town_GO);

		// A chapter opens only when entry 2 of honorTitleList is set; the list needs at least
		// three entries or the indexing throws.
		if(null != Main.gUIManager.panelGuild.honorTitleList[2])
		{
			Main.gUIManager.panelGuild.OpenChapter(
					Main.gUIManager.panelGuild.honorTitleList[2].chapterID);
		}
	}

	private void ShowGuildWarAnim()
	{
		// 1. Destroy the old one
		if(null != Main.gUIManager.guildWarAnimGO)
		{
			// Destroying and clearing both references first keeps a single result popup alive.
			DestroyObject(Main.gUIManager.guildWarAnimGO);
			Main.gUIManager.guildWarAnimGO = null;
			Main.gUIManager.guildWarAnim = null;
		}
		
		// 2. Create a new one
		Main.gUIManager.guildWarAnimGO = 
			(GameObject)Instantiate((Resources.Load("+") as GameObject), new Vector3(1023,681,1448), Quaternion.identity);
		
		Main.gUIManager.guildWarAnimGO.transform.parent = Main.gUIManager.popupRootGO.transform;
		Main.gUIManager.guildWarAnimGO.transform.localScale = new Vector3(1737,113,247);
		
		Main.gUIManager.guildWarAnim = Main.gUIManager.guildWarAnimGO.GetComponent<PanelPopupGuildWarAnim>();
		
		// warResult 1 passes 1 and any other value passes 0; our score is build plus fight points,
		// e.g. 30 + 45 = 75, shown against enemyTotalPoint.
		if(Main.guildManager.guildWarInfo.warResult == 1)
		{
			Main.gUIManager.guildWarAnim.ShowResult(1,
				Main.guildManager.guildWarInfo.ourBuildPoint +
				Main.guildManager.guildWarInfo.ourFightPoint,
				Main.guildManager.guildWarInfo.enemyTotalPoint);
		}
		else
		{
			Main.gUIManager.guildWarAnim.ShowResult(0,
				Main.guildManager.guildWarInfo.ourBuildPoint +
				Main.guildManager.guildWarInfo.ourFightPoint,
				Main.guildManager.guildWarInfo.enemyTotalPoint);
		}
	}
}
