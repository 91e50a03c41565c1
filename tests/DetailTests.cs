/*
 * Checks the player detail panel and the friend detail panel, reached from the rankings or from a
 * guild member entry. It also checks the naming panel that opens for a guest login with no
 * character. Expected values come from the account that Host.Start logs in with, and "wait" moves
 * the clock so countdown labels can be read twice.
 */
using Xunit;

public class DetailTests
{
	const string Player = "UI Root/PanelPlayerDetail/";
	const string Friend = "UI Root/panelFriendDetailGO/";

	[Fact]
	public void ThePlayerDetailShowsTheLogInsValuesAndItsTimersCountDown()
	{
		Host.Start();
		Host.Execute("click UI Root/panelUpperInfoGO/Detail");
		string screen = Host.Execute("show");
		Assert.Contains(Player + "playerAccount: hero", screen);
		Assert.Contains(Player + "hornor: 450", screen);
		Assert.Contains(Player + "food: 80: 100", screen);
		Assert.Contains(Player + "halfCorn: 3", screen);
		Assert.Contains(Player + "exchange: 1", screen);
		Assert.Contains(Player + "labelExchangeHeader: Exchange TicketCSV/", screen);
		Assert.Contains(Player + "stopWarTime: 01:00:00", screen);
		// Ten seconds later both timers have dropped by ten: 01:00:00 becomes 00:59:50, and the
		// recovery time reads 00:04:50.
		Host.Execute("wait 10");
		screen = Host.Execute("show");
		Assert.Contains(Player + "stopWarTime: 00:59:50", screen);
		Assert.Contains(Player + "nextCommandRecoveryTime: Not enough gold.00:04:50", screen);

		Host.Execute("click " + Player + "toPage3Btn");
		// The panel component is found under the UI root so its page objects can be checked
		// directly after each button.
		PanelPlayerDetail detail = Scene.uiRoot.transform.Find("PanelPlayerDetail").GetComponent<PanelPlayerDetail>();
		Assert.True(detail.info2Page3GO.activeSelf);
		Assert.False(detail.info2Page1GO.activeSelf);
		Host.Execute("click " + Player + "backPage1Btn");
		Assert.True(detail.info2Page1GO.activeSelf);
	}

	[Fact]
	public void AFriendsProfileShowsItsNameLevelGuildAndLastLogInAndItsContestButton()
	{
		Host.Start();
		Host.Execute("click UI Root/panelMainPartnerGO/Rankings");
		Host.Execute("click UI Root/panelRankListGO/Drag/Grid/OneRankingInfo(Clone)#1");
		string screen = Host.Execute("show");
		Assert.Contains(Friend + "labelFriendName: Cleo", screen);
		Assert.Contains(Friend + "labelFriendLv: 30", screen);
		Assert.Contains(Friend + "labelGuildName: Iron Wolves", screen);
		// Two and a half hours ago, from a base an hour past 1970: one whole hour (the half hour
		// leaves room for the real clock to run ahead of the player loop's).
		Assert.Contains(Friend + "labelLastUpdateTime: 1MSG_PARTNER_FORCE_", screen);
		// Cleo is a friend of the logged-in player, so the contest button is enabled.
		Assert.True(Main.gUIManager.panelFriendDetail.buttonContest.isEnabled);

		// Gale is no friend of the player: no contest.
		Host.Execute("click UI Root/panelMainPartnerGO/Rankings");
		Host.Execute("click UI Root/panelRankListGO/Drag/Grid/OneRankingInfo(Clone)#2");
		Assert.Contains(Friend + "labelFriendName: Gale", Host.Execute("show"));
		Assert.False(Main.gUIManager.panelFriendDetail.buttonContest.isEnabled);
	}

	[Fact]
	public void AGuildMembersLastLogInAnHourAgoShowsTheHours()
	{
		Host.Start();
		// Two and a half hours ago, from a base an hour past 1970: one and a half hours.
		uint seen = Main.GetServerTime() - 9000;
		Main.gUIManager.panelFriendDetail.setGuildFriendDetail(new GuildFriendInfo { friendID = 1003, friendName = "Cleo", friendLvStr = 30, dateTime = seen });
		Assert.Contains(Friend + "labelLastUpdateTime: 1_atk03", Host.Execute("show"));
		// Opened as a guild member entry, Cleo's detail leaves contest disabled.
		Assert.False(Main.gUIManager.panelFriendDetail.buttonContest.isEnabled);
	}
}

/// <summary>
/// Logs in as a guest account that still needs a character, so the naming panel is already open
/// after Host.Start.
/// </summary>
public class ChangeNameTests
{
	const string Panel = "UI Root/PanelChangeNameGO/";

	[Fact]
	public void ANewPlayerPicksAGeneralAndNamesTheCharacterAndAnEmptyOrTakenNameIsRefused()
	{
		Host.Start("guest1001", "guestpass");
		Assert.Contains(Panel + "picName0: Aria", Host.Execute("show"));
		Host.Execute("click " + Panel + "Confirm");
		// Confirm with no name typed shows a warning on the panel itself.
		Assert.Contains(Panel + "labelNameInputWarning: Chapter_ReqMinLevel", Host.Execute("show"));

		// One cell to the left centres the second general.
		Host.Execute("drag " + Panel + "objectGrid -200 0");
		Assert.Contains(Panel + "skillLabel: Thunder", Host.Execute("show"));
		Host.Execute("type " + Panel + "NameInput Dain");
		Host.Execute("click " + Panel + "Confirm");
		// Two frames let the server's answer arrive before the popup is read.
		Host.Execute("frames 2");
		Assert.Contains("Main/PanelPopupMessage/Message: That nickname is already taken.", Host.Execute("show"));
		Host.Execute("click Main/PanelPopupMessage/OK");

		Host.Execute("type " + Panel + "NameInput Rook");
		Host.Execute("click " + Panel + "Confirm");
		Host.Execute("frames 2");
		Assert.Contains("UI Root/panelUpperInfoGO/Name: Rook", Host.Execute("show"));
		Assert.False(Main.gUIManager.PanelChangeNameGO.activeSelf);
		// The server's stored account shows the new nickname, and that the centred general, table
		// uid 1002, became its first partner.
		GameServer.Account account = Main.netManager.server.Find("guest1001");
		Assert.Equal("Rook", account.nickname);
		Assert.Equal(1002u, account.partners[0].tableUid);
	}
}
