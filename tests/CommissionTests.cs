/*
 * Exercises the commission page: listing chapters and commissions, starting one in a slot with
 * chosen cards, and letting its timer run down. It also covers claiming the reward and speeding a
 * commission up with an item, or buying that item first. The helpers chain Host commands in the
 * order the UI needs: a slot's Open before a chapter, a chapter before a commission, and the
 * standby's ReTeam card list before Start. "frames N" lets replies and panels settle before the
 * next click or assertion. "wait N" advances the clock in seconds for the countdown checks.
 */
using UnityEngine;
using Xunit;

public class CommissionTests
{
	const string Page = "UI Root/panelCommissionGO/";
	/// <summary>
	/// Slot0 is the first slot; the level 12 login has only this one open.
	/// </summary>
	const string Slot = Page + "Slots/Slot0/";

	// The page from the main screen, its open slot's chapter list, the first chapter opened.
	static string OpenChapter()
	{
		Host.Start();
		Host.Execute("click UI Root/panelMainPartnerGO/Commissions");
		Host.Execute("frames 2");
		Host.Execute("click " + Slot + "Open/Open");
		Host.Execute("click " + Page + "List/Grid/CommissionChapter(Clone)#1");
		return Host.Execute("show");
	}

	// The first commission's standby, the given cards of the list chosen, and Start.
	static void Start(params int[] cards)
	{
		// #1 picks the first commission in the open chapter's list.
		Host.Execute("click " + Page + "List/Grid/Commission(Clone)#1/buttonDoQuest");
		// With no cards given, ReTeam is skipped and Start is pressed on the standby as it stands,
		// which the no-card test relies on.
		if (cards.Length > 0)
		{
			Host.Execute("click " + Page + "Standby/ReTeam");
			// Ten frames let the card list fill before its entries are clicked by their #n
			// position.
			Host.Execute("frames 10");
			foreach (int n in cards)
			{
				Host.Execute("click UI Root/PanelCardGO/Grid/Card(Clone)#" + n);
			}
			Host.Execute("click UI Root/PanelCardGO/Confirm");
		}
		Host.Execute("click " + Page + "Standby/Start");
		Host.Execute("frames 3");
	}

	[Fact]
	public void ThePageListsTheChaptersOpenNowAndAChaptersCommissionsWhosePrerequisiteIsMet()
	{
		string screen = OpenChapter();
		Assert.Contains(Page + "List/Grid/CommissionChapter(Clone)/Name: Border Patrol", screen);
		Assert.Contains(Page + "List/Grid/CommissionChapter(Clone)/Name: Old Mines", screen);
		Assert.DoesNotContain("Winter Festival", screen);
		Assert.Contains(Page + "List/Grid/Commission(Clone)/missionTitle: Scout the Pass", screen);
		Assert.Contains("missionTime: 所需時間:00:10:00", screen);
		// Escort the Caravan follows Scout the Pass, not done yet.
		Assert.DoesNotContain("Escort the Caravan", screen);
		// A level 12 player has one slot open.
		Assert.Equal(new[] { false, true, true, true }, Main.gUIManager.panelCommission.State_Close.ConvertAll(s => s.activeSelf).ToArray());
	}

	[Fact]
	public void ALevel55PlayerRunsTwoCommissionsAtOnce()
	{
		// rival2 logs in at level 55, which the State_Close flags show as two open slots.
		Host.Start("rival2", "pw");
		Host.Execute("click UI Root/panelMainPartnerGO/Commissions");
		Host.Execute("frames 2");
		Assert.Equal(new[] { false, false, true, true }, Main.gUIManager.panelCommission.State_Close.ConvertAll(s => s.activeSelf).ToArray());
		Host.Execute("click " + Slot + "Open/Open");
		Host.Execute("click " + Page + "List/Grid/CommissionChapter(Clone)#1");
		Start(1);
		// The second slot takes chapter #2, so the two running commissions differ.
		Host.Execute("click " + Page + "Slots/Slot1/Open/Open");
		Host.Execute("click " + Page + "List/Grid/CommissionChapter(Clone)#2");
		Start(2);
		// One time-limit entry per running commission.
		Assert.Equal(2, Main.mPlayerData.missionTimelimit.Count);
	}

	[Fact]
	public void AStartedCommissionCountsDownAndItsClaimGivesTheRewardWithTheBanners()
	{
		OpenChapter();
		Start(1, 2);
		Assert.True(Main.gGlobal.rpcManagerTable.ContainsKey((ushort)RPCdefs.RPC_RTPCommission_UP_STATE));
		// List cards 1 and 2 are stored as uids 3 and 1, in the order they were picked.
		Assert.Equal(new uint[] { 3, 1 }, Main.mPlayerData.missionTimelimit[0].cards.ToArray());
		string screen = Host.Execute("show");
		Assert.Contains("UI Root/Panel PopupCommission_anim(Clone)/Banner: mission_start", screen);
		Assert.Contains(Slot + "Work/Name: Scout the Pass", screen);
		// 300 of the 600 seconds pass, so the slot shows five minutes left and nothing counts as
		// complete yet.
		Host.Execute("wait 300");
		Assert.Contains(Slot + "Work/Time: 00:05:0", Host.Execute("show"));
		Assert.Equal(0, Main.gUIManager.panelCommission.CheckCompleteNo());

		// 301 more seconds pass the 600-second mark with one second to spare.
		Host.Execute("wait 301");
		screen = Host.Execute("show");
		Assert.Contains("UI Root/panelUpperInfoGO/Finished/Count: 1", screen);
		Assert.Contains(Slot + "Work/Finish: Finish", screen);
		// Reopening the page plays the end banner for the finished commission.
		Host.Execute("click UI Root/panelMainPartnerGO/Commissions");
		Host.Execute("frames 2");
		Assert.Contains("UI Root/Panel PopupCommission_anim(Clone)/Banner: mission_end", Host.Execute("show"));

		Host.Execute("click " + Slot + "Work/Finish");
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("frames 3");
		// Claiming raises copper to 5100 and records a count of 1 under breakaway key 1.
		Assert.Equal(5100u, Main.gPlayer.copper);
		Assert.Equal(1u, Main.mPlayerData.m_breakawayNumber[1].count);
		// The claim frees the slot, so its Open button shows again.
		Assert.Contains(Slot + "Open/Open: Open", Host.Execute("show"));
	}

	[Fact]
	public void TheSpeedUpItemEndsACommissionAndWithoutOneBuyOpensThePurchase()
	{
		OpenChapter();
		Start(1);
		Host.Execute("click " + Slot + "Work/SpeedUp");
		Host.Execute("click UI Root/panelCommissionSpeedUpGO/Button_Use");
		Host.Execute("frames 3");
		string screen = Host.Execute("show");
		Assert.Contains(Slot + "Work/Time: 00:00:00", screen);
		// The only speed-up item, id 2301900, is used up.
		Assert.False(Main.mPlayerData.itemTable.ContainsKey(2301900));

		Host.Execute("click " + Slot + "Work/Finish");
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("frames 3");
		Host.Execute("click " + Slot + "Open/Open");
		Host.Execute("click " + Page + "List/Grid/CommissionChapter(Clone)#1");
		Start(1);
		Host.Execute("click " + Slot + "Work/SpeedUp");
		Host.Execute("click UI Root/panelCommissionSpeedUpGO/Button_Use");
		// With none left, Use shows the item-count message and the timer keeps running.
		Assert.Contains("Main/PanelPopupMessage/Message: MSG_NOT_ENOUGH_ITEM_COUNT", Host.Execute("show"));
		Host.Execute("click UI Root/panelCommissionSpeedUpGO/Button_Buy");
		Assert.True(Main.gUIManager.panelCopperPopUpGO.activeSelf);
		Assert.Equal(2301900u, Main.gUIManager.dataScript.chargeShop.itemId);
		Assert.Contains("UI Root/panelCopperPopUpGO/itemNamePopUp: Speed-up Scroll", Host.Execute("show"));
		// The charge row is sold for its gold, and the scroll bought ends the commission.
		Host.Execute("click UI Root/panelCopperPopUpGO/Confirm");
		Host.Execute("frames 3");
		// The 3400 gold seen at login, less this row's price, leaves 3350.
		Assert.Equal(3350u, Main.gPlayer.gold);
		Host.Execute("click UI Root/panelCommissionSpeedUpGO/Button_Use");
		Host.Execute("frames 3");
		Assert.Contains(Slot + "Work/Time: 00:00:00", Host.Execute("show"));
	}

	[Fact]
	public void StartingWithNoCardShowsTheCountAndStartsNothing()
	{
		OpenChapter();
		Start();
		// Start with no cards leaves the standby showing a zero count and adds no time-limit
		// entry.
		Assert.Contains(Page + "Standby/Info: Cards chosen: 0", Host.Execute("show"));
		Assert.Empty(Main.mPlayerData.missionTimelimit);
	}
}
