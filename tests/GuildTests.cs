/*
 * Drives the guild panel on the logged-in account: buying commission boxes from guild funds, the
 * mission lists per level and hazard area, and the altar buffs. It also checks member posts
 * refreshed from the server. Start logs in and gives the panel two frames to fill before returning
 * the screen. Some steps change Main.netManager.server's data directly and then ask for fresh
 * info. In those steps the panel is checked against what the server sends back.
 */
using UnityEngine;
using Xunit;

public class GuildTests
{
	const string Guild = "UI Root/panelGuildGO/";
	/// <summary>
	/// Boxes and Missions are grid entries; #n picks the nth one, and a child path after a slash
	/// reads one of its labels.
	/// </summary>
	const string Boxes = Guild + "Commission/Drag/Grid/GuildCommissionBox(Clone)";
	const string Missions = Guild + "Mission/Drag/Grid/MissionDetial(Clone)";

	static string Start()
	{
		Host.Start();
		Host.Execute("frames 2");
		return Host.Execute("show");
	}

	[Fact]
	public void OpeningABoxSpendsTheFundsAndItsCountdownEndsAndTooLittleFundsShowTheMessage()
	{
		string screen = Start();
		Assert.Contains(Boxes + "/labelName: Iron Ore", screen);
		Assert.Contains(Boxes + "/labelName: Old Banner", screen);
		Assert.DoesNotContain("Sand", screen);
		Host.Execute("click " + Boxes + "#1/buttonBuy");
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("frames 3");
		// Buying the first box leaves 500 in funds.
		Assert.Equal(500u, Main.guildManager.myGuild.funds);
		Host.Execute("wait 30");
		// Thirty seconds on, the countdown reads 00:00:30, so it started at one minute.
		Assert.Contains(Boxes + "/labelCountdown: 00:00:30", Host.Execute("show"));

		Host.Execute("click " + Boxes + "#2/buttonBuy");
		// The second box costs more than the 500 left, so it is refused and funds do not change.
		Assert.Contains("Main/PanelPopupMessage/Message: The guild has too little funds.", Host.Execute("show"));
		Assert.Equal(500u, Main.guildManager.myGuild.funds);

		Host.Execute("click Main/PanelPopupMessage/OK");
		// Thirty-one more seconds pass the minute, after which the first box's countdown label is
		// switched off.
		Host.Execute("wait 31");
		GuildCommissionBox box = Main.gUIManager.panelGuildGO.GetComponentsInChildren<GuildCommissionBox>()[0];
		Assert.False(box.labelCountdown.enabled);
	}

	[Fact]
	public void TheMissionListsFollowTheLevelAndAServerResultUpdatesTheCurrentMission()
	{
		Start();
		PageGuildMission page = Main.gUIManager.pageMission;
		// The starting grid holds two missions.
		Assert.Equal(2, page.grid.transform.childCount);
		Host.Execute("click " + Missions + "#2/buttonDoQuest");
		Host.Execute("frames 3");
		// Doing the second mission marks it Done once the reply arrives.
		Assert.Contains(Missions + "/coldDown: Done", Host.Execute("show"));

		Host.Execute("click " + Guild + "Mission/areaGrid/Level4");
		string screen = Host.Execute("show");
		Assert.Contains(Guild + "Mission/labelWarning: The guild is too low for these missions.", screen);
		// At Level4 the guild is too low, so the mission button is disabled.
		Assert.False(page.grid.GetComponentInChildren<MissionDetial>().doMission.isEnabled);
		// Its greyed button takes no click; asked all the same, the server refuses it.
		Host.Execute("click " + Missions + "#1/buttonDoQuest");
		// Because the greyed button took no click, the mission id is set and the request sent
		// directly. The server records no mission 3, and the row stays Open.
		page.curMissionID = 3;
		Main.netManager.GuildMission(3);
		Host.Execute("frames 3");
		Assert.False(Main.netManager.server.guilds[0].missions.ContainsKey(3));
		Assert.Contains(Missions + "/coldDown: Open", Host.Execute("show"));
		// The hazard missions start undone.
		Host.Execute("click " + Guild + "Mission/areaGrid/Hazard3");
		// Hazard3 lists missions 4 and 5, in that order.
		Assert.Equal(new uint[] { 4, 5 }, System.Array.ConvertAll(page.grid.GetComponentsInChildren<MissionDetial>(), m => m.missionID));
		Assert.DoesNotContain(Missions + "/coldDown: Done", Host.Execute("show"));
	}

	[Fact]
	public void APickedAltarBuffConfirmedRunsItsEffect()
	{
		Start();
		Host.Execute("click " + Guild + "Altar/Buff1");
		Host.Execute("click " + Guild + "Altar/ActivateBuff");
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("frames 3");
		string screen = Host.Execute("show");
		Assert.Contains(Guild + "Altar/labelCurrentEffect: Skill_Sound_Atk", screen);
		Assert.Contains(Guild + "Altar/labelRemainTime: 01:00:00", screen);
		// The first buff confirmed sets buffStateA to 1.
		Assert.Equal(1, Main.guildManager.myGuild.buffStateA);
	}

	[Fact]
	public void CommandSpeedConfirmedRunsTheCommandSpeedEffect()
	{
		Start();
		Host.Execute("click " + Guild + "Altar/CommandSpeed");
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("frames 3");
		Assert.Equal((uint)GuildAltarEffect.CommandSpeed, Main.netManager.server.guilds[0].effectType);
	}

	[Fact]
	public void MemberUpdatesShowThePostsAndValuesAndADemotedAssistantLeavesTheSlot()
	{
		string screen = Start();
		Assert.Contains(Guild + "leaderName: Hero", screen);
		Assert.Contains(Guild + "assistantName: Cleo", screen);
		Assert.Contains(Guild + "memberGrid/Cleo/Post: Assistant", screen);
		Assert.Contains(Guild + "memberGrid/Hero/Resource: 30/300", screen);
		Assert.True(Main.gUIManager.panelGuild.leaderTools.activeSelf);

		// The server's assistant is cleared and rival1's resource set to 20, then guild info is
		// requested. The refreshed panel has no assistant id and shows Cleo as Member with 20 of
		// 150.
		Main.netManager.server.guilds[0].assistant = "";
		Main.netManager.server.Find("rival1").guildResource = 20;
		Main.netManager.RequestGuildInfo();
		screen = Host.Execute("show");
		Assert.Equal(0u, Main.guildManager.myGuild.assistantId);
		Assert.Contains(Guild + "memberGrid/Cleo/Post: Member", screen);
		Assert.Contains(Guild + "memberGrid/Cleo/Resource: 20/150", screen);
		Assert.DoesNotContain(Guild + "assistantName: Cleo", screen);
	}
}
