/*
 * Checks the ranking list: its first page in rank order with the player's own rank, page buttons,
 * arrows that change the rank type, and rows that open a player's info. Open starts the host,
 * opens the rankings from the main page and returns the screen dump.
 */
using UnityEngine;
using Xunit;

public class RankingTests
{
	const string Panel = "UI Root/panelRankListGO/";
	const string Rows = Panel + "Drag/Grid/OneRankingInfo(Clone)";

	static string Open()
	{
		Host.Start();
		Host.Execute("click UI Root/panelMainPartnerGO/Rankings");
		return Host.Execute("show");
	}

	[Fact]
	public void OpeningShowsTheFirstPageInRankOrderAndTheOwnRank()
	{
		string screen = Open();
		Assert.Contains(Panel + "RankTypeHeader: Dungeon record", screen);
		Assert.Contains(Panel + "SelfRank: Your rank: 4", screen);
		// IndexOf gives -1 for a missing name, so cleo >= 0 also requires Cleo to be shown;
		// positions in the dump give the row order.
		int cleo = screen.IndexOf(Rows + "/Name: Cleo"), gale = screen.IndexOf(Rows + "/Name: Gale"), hero = screen.IndexOf(Rows + "/Name: Hero");
		Assert.True(cleo >= 0 && cleo < gale && gale < hero);
		Assert.Contains(Rows + "/Rank: No. 1", screen);
		Assert.Contains(Rows + "/Value: 300", screen);
		// Fenn, at rank 6, is on the last page and not on the first.
		Assert.DoesNotContain("Name: Fenn", screen);
	}

	[Fact]
	public void ArrowsChangeTheRankTypeAndPageButtonsMoveBetweenPages()
	{
		Open();
		// The click's own output and the dump are joined so the asserts can find the rows in
		// either.
		string screen = Host.Execute("click " + Panel + "LastPage") + Host.Execute("show");
		Assert.Contains(Rows + "/Name: Fenn", screen);
		Assert.Contains(Rows + "/Rank: No. 6", screen);
		Assert.DoesNotContain(Rows + "/Name: Cleo", screen);
		Host.Execute("click " + Panel + "FirstPage");
		Assert.Contains(Rows + "/Name: Cleo", Host.Execute("show"));

		Host.Execute("click " + Panel + "Right");
		screen = Host.Execute("show");
		Assert.Contains(Panel + "RankTypeHeader: Commissions cleared", screen);
		Assert.True(screen.IndexOf("Name: Gale") < screen.IndexOf("Name: Dain"));
		Host.Execute("click " + Panel + "Left");
		Assert.Contains(Panel + "RankTypeHeader: Days together", Host.Execute("show"));
	}

	[Fact]
	public void ClickingARowOpensThatPlayersInfo()
	{
		Open();
		Host.Execute("click " + Rows + "#2");
		// The second row's player has uid 1007; the rank list closes as the friend detail opens.
		Assert.Equal(1007u, Main.gUIManager.panelFriendDetail.uid);
		Assert.True(Main.gUIManager.panelFriendDetailGO.activeSelf);
		Assert.False(Main.gUIManager.panelRankListGO.activeSelf);
	}
}
