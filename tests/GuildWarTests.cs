using UnityEngine;
using Xunit;

public class GuildWarTests
{
	const string War = "UI Root/panelGuildWarGO/";

	// Opens the war's page as hero, whose guild's war starts from its ready phase (30 s), then
	// builds (60 s), fights (60 s) and settles (30 s).
	static PanelGuildWar Open()
	{
		Host.Start();
		Host.Execute("click UI Root/panelMainPartnerGO/GuildWar");
		Host.Execute("frames 2");
		return Main.gUIManager.panelGuildWar;
	}

	[Fact]
	public void AGuildMemberSeesThePhaseTheTowersAndTheCountdownAndAPlayerWithoutAGuildThePopup()
	{
		PanelGuildWar war = Open();
		Assert.True(war.gameObject.activeSelf);
		Assert.Equal(PanelGuildWar.GW_STATE.GW_STATE_READY, war.GuildWarState);
		Assert.Equal("The war starts in 00:00:30", war.Label_Time.text);
		// Before the fight the tower labels show the towers' levels (the middle town has no HP left).
		Assert.Equal("3 2 2 1 3 2 1 1", string.Join(" ", System.Array.ConvertAll(war.Lv, l => l.text)));
		Assert.Equal("Iron Wolves", war.Name[0].text);
		Assert.Equal("Black Ravens", war.Name[1].text);
		Host.Execute("wait 5");
		Assert.Equal("The war starts in 00:00:25", war.Label_Time.text);

		Main.netManager.Login("rival4", "pw");
		Host.Execute("frames 2");
		war.gameObject.SetActive(false);
		Host.Execute("click UI Root/panelMainPartnerGO/GuildWar");
		Assert.Contains("Main/PanelPopupMessage/Message: You are in no guild, so you have no war to fight.", Host.Execute("show"));
		Assert.False(war.gameObject.activeSelf);
	}

	[Fact]
	public void ThePhasesChangeTheMapAndShowTheWarsStartAndItsResults()
	{
		PanelGuildWar war = Open();
		Host.Execute("wait 45");
		Assert.Equal(PanelGuildWar.GW_STATE.GW_STATE_BUILD, war.GuildWarState);
		Assert.Equal("Attack the upper lane within 00:00:45", war.Label_Time2.text);
		Assert.Equal("Hero", war.Label_TowerPopup[1].text);
		Assert.True(war.Build_Tag.activeSelf);
		Assert.True(war.Select[0].gameObject.activeSelf);

		Host.Execute("wait 60");
		Assert.Equal(PanelGuildWar.GW_STATE.GW_STATE_FIGHT, war.GuildWarState);
		Assert.True(war.Fight_Tag.activeSelf);
		Assert.False(war.Label_Time2.gameObject.activeSelf);
		Assert.Contains("Main/PanelPopupMessage/Message: The fight has begun!", Host.Execute("show"));
		// In the fight the labels show the towers' HP, the fallen ones burn, and the lanes' fronts
		// carry the player fighting there.
		Assert.Equal("100 80 0 60 90 50 40 0", string.Join(" ", System.Array.ConvertAll(war.Lv, l => l.text)));
		Assert.True(war.Fire_Effect[2].activeSelf);
		Assert.False(war.Fire_Effect[0].activeSelf);
		Assert.Equal("Cleo", war.Label_FrontEffect[6].text);
		Assert.True(war.FrontEffect[3 * 1 + 1 + 1].gameObject.activeSelf);
		// The war's start popup shows the rounds so far: won, then lost.
		PanelPopupGuildWarAnim popup = Main.gUIManager.popupAnim;
		Assert.Equal("Win(Clone)", popup.Positions[0].transform.GetChild(0).name);
		Assert.Equal("Lose(Clone)", popup.Positions[1].transform.GetChild(0).name);
		Assert.Equal("Idle(Clone)", popup.Positions[2].transform.GetChild(0).name);

		Host.Execute("wait 80");
		Assert.Equal(PanelGuildWar.GW_STATE.GW_STATE_READY, war.GuildWarState);
		Assert.Contains("Main/PanelPopupMessage/Message: The guild war has been settled.", Host.Execute("show"));
		// The round just fought is settled as a win: its towers kept more HP than the enemy's.
		Assert.Equal(3, Main.gPlayer.PopupShow);
		Assert.Equal(101ul, Main.gPlayer.PopupHide);
	}

	[Fact]
	public void TheAttackingPageListsTheStrongholdsAndTheRatioAndTheBoardTheMessages()
	{
		Open();
		Host.Execute("click " + War + "ShowAttacking");
		PageGuildAttacking page = Main.gUIManager.panelGuildWarGO.GetComponentInChildren<PageGuildAttacking>();
		OneStronghold[] rows = page.gridElementsGO.GetComponentsInChildren<OneStronghold>();
		Assert.Equal(7, rows.Length);
		Assert.Equal("Achievement Hall", rows[0].labelName.text);
		Assert.Equal("6", rows[6].labelPoint.text);
		// 1, and the points of the strongholds held (5 + 8), of the 38 in all.
		Assert.Equal("14", page.labelAttackPoint.text);
		Assert.Equal("24", page.labelDefendPoint.text);
		Assert.Equal(14f / 38f, page.sliderAtkPoint.sliderValue);
		Assert.Equal("00:00:30", page.labelWarRemainTime.text);
		// The next update's events name the two guilds and their main towns' levels.
		Host.Execute("wait 11");
		Assert.Equal("Iron Wolves", page.labelAttackName.text);
		Assert.Equal("Black Ravens", page.labelDefendName.text);
		Assert.EndsWith("3", page.labelAttackLevel.text);
		Assert.Equal("00:00:19", page.labelWarRemainTime.text);

		OneBBSMessage[] board = Main.gUIManager.pageGuildWarMsg.messageGrid.GetComponentsInChildren<OneBBSMessage>(true);
		Assert.Equal(2, board.Length);
		Assert.Equal("Hero", board[0].labelName.text);
		Assert.Equal("On my way.", board[0].labelMessage.text);
		Assert.Equal("Hold the middle!", board[1].labelMessage.text);
	}

	[Fact]
	public void ThePointEventsWriteTheirOwnSidesLabels()
	{
		Open();
		Host.Execute("click " + War + "ShowAttacking");
		PageGuildAttacking page = Main.gUIManager.panelGuildWarGO.GetComponentInChildren<PageGuildAttacking>();
		page.Event_Attack_Level(1);
		page.Event_Occupy_Defend_Point(7);
		Assert.EndsWith("7", page.labelDefendLevel.text);
		Assert.EndsWith("1", page.labelAttackLevel.text);
		page.Event_Execute_Attack_Point(9);
		Assert.EndsWith("9", page.labelAttackLevel.text);
		Assert.EndsWith("7", page.labelDefendLevel.text);
	}

	[Fact]
	public void ThePreBattleButtonCountsDownAndThenIsBlocked()
	{
		Host.Start();
		PanelPreBattle pre = Main.gUIManager.panelPreBattle;
		pre.SetData(1, Main.netManager.server.ServerTime + 5);
		Host.Execute("frames 1");
		Assert.False(pre.GuildWar_Block.activeSelf);
		Assert.True(pre.GuildWar_Block_Label.gameObject.activeSelf);
		Assert.Equal("00:00:05", pre.GuildWar_Block_Label.text);
		Assert.True(pre.FunctionTrigger.enabled);
		Host.Execute("wait 6");
		Assert.True(pre.GuildWar_Block.activeSelf);
		Assert.Equal("00:00:00", pre.GuildWar_Block_Label.text);
		Assert.False(pre.FunctionTrigger.enabled);

		pre.SetData(0, 0);
		Assert.Equal("The war has begun.", pre.GuildWar_Block_Label.text);
	}
}
