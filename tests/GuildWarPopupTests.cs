/*
 * Drives the guild war's main popup through Host's click, wait and frames commands, and checks its
 * town, info and shop pages against UI components, the player's data and the server. Open starts a
 * fresh host and reaches the popup after a chosen number of seconds, so the wait decides which war
 * phase the popup shows. ChooseTheOnlyItem then selects the first chapter and the only item its
 * first mission offers. Mission reads a mission row back by its index in the grid. Most tests
 * chain these helpers before the clicks they test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class GuildWarPopupTests
{
	/// <summary>
	/// Path prefix of the popup's objects as Host's commands address them. Missions adds the cloned
	/// mission rows, to which callers append "#n" to pick a clone; "#1" is the row that Mission(0)
	/// reads.
	/// </summary>
	const string Popup = "UI Root/panelGuildWarMainPopupGO/";
	const string Missions = Popup + "Town/Missions/Grid/HonorDetail(Clone)";

	// Opens the war's page as hero, waits for the build phase and opens the info popup from the
	// map's main button, as the war's page wires it.
	static PanelGuildWarMainPopup Open(float wait)
	{
		Host.Start();
		Host.Execute("click UI Root/panelMainPartnerGO/GuildWar");
		// The wait is formatted with the invariant culture so that a fractional number keeps a dot
		// as its decimal separator, whatever the machine's culture.
		Host.Execute("wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture));
		Host.Execute("click UI Root/panelGuildWarGO/MainPopup");
		// Advances two frames after the click, so the lists filled on opening are in place before
		// the caller reads the popup.
		Host.Execute("frames 2");
		return Main.gUIManager.panelGuildWarMainPopup;
	}

	// The first chapter's first mission's item button lists one town item, which is chosen.
	static void ChooseTheOnlyItem(string name)
	{
		Host.Execute("click " + Popup + "Town/Chapters/Grid/OneHonorTitle(Clone)#1");
		Host.Execute("click " + Missions + "#1/ItemButton");
		GuildWarItemUseBox[] items = Main.gUIManager.panelGuildWarTownItemGO.GetComponentsInChildren<GuildWarItemUseBox>();
		// Assert.Single fails the test if zero or several items are offered, so the last click's
		// path, which has no index, names the one clone.
		Assert.Single(items);
		Assert.Equal(name, items[0].labelName.text);
		Host.Execute("click UI Root/panelGuildWarTownItemGO/Grid/GuildWarItemUseBox(Clone)");
	}

	static HonorDetail Mission(int n)
	{
		// n counts from 0 as a child index of the grid, unlike the "#n" suffix in the click paths.
		return Main.gUIManager.panelGuildWarMainPopupGO.transform.Find("Town/Missions/Grid").GetChild(n).GetComponent<HonorDetail>();
	}

	[Fact]
	public void ThePopupListsThePhasesChaptersAndAChaptersMissionsWithTheirProgress()
	{
		// 35 seconds in, the war is in the build phase, whose chapters are our and their towns.
		PanelGuildWarMainPopup popup = Open(35);
		Assert.True(popup.page_Town_GO.activeSelf);
		Assert.Equal(new[] { "Our main town", "Our upper town", "Our middle town", "Our lower town", "Their main town", "Their upper town" },
			popup.honorTitleList.ConvertAll(t => t.chatpaterInfo.text).ToArray());
		Assert.Equal("Locked", popup.honorTitleList[4].chatpaterStatus.text);
		// The map's button opens the fifth chapter, which is locked and has no missions.
		Assert.Equal(305u, popup.curChapterID);
		Host.Execute("click " + Popup + "Town/Chapters/Grid/OneHonorTitle(Clone)#1");
		// Clicking the first chapter row switches curChapterID to 301, so chapter ids count up
		// from 301 in list order and the fifth is 305.
		Assert.Equal(301u, popup.curChapterID);
		Assert.Equal(2, popup.HonorDetailList.Count);
		Assert.Equal("Reinforce the walls", Mission(0).missionTitle.text);
		// The main town has 40 of the 3050 experience that its level 3 needs; the mission adds 300.
		Assert.Equal("[00FF00]340[-]/3050", Mission(0).progress.text);
		// The slider shows only the experience held, 40/3050, while the label adds the mission's
		// 300 to give 340.
		Assert.Equal(40f / 3050f, Mission(0).processSlider.sliderValue);
		Assert.True(Mission(0).buttonDoQuest.isEnabled);

		// Another 60 seconds, 95 in all, moves the war on, and reopening the popup rebuilds the
		// chapters as storm and hold missions.
		Host.Execute("wait 60");
		Host.Execute("click UI Root/panelGuildWarGO/MainPopup");
		Assert.Equal(new[] { "Storm their main town", "Storm their upper town", "Storm their middle town", "Storm their lower town", "Hold our main town", "Hold our upper town" },
			popup.honorTitleList.ConvertAll(t => t.chatpaterInfo.text).ToArray());
	}

	[Fact]
	public void ATownMissionWithABoostItemBuildsTheTowerAndLocksTheButtonUntilItsCooldownEnds()
	{
		PanelGuildWarMainPopup popup = Open(35);
		// The town items offered for a build mission: the hammer, not the ram.
		ChooseTheOnlyItem("Mason's Hammer");
		// 2301920 is the hammer's item id, read back from the mission once it is chosen.
		Assert.Equal(2301920u, Mission(0).ItemID);
		Host.Execute("click " + Missions + "#1/buttonDoQuest");
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("frames 3");

		// 300 and the hammer's 20% on the main town; the hammer is used up.
		Assert.Equal(400u, Main.gUIManager.panelGuildWar.TowerExp[0]);
		// A count of 1 after one hammer is used up means hero held two before.
		Assert.Equal(1u, Main.mPlayerData.itemTable[2301920].count);
		// 700 is the 400 now held plus the next mission's 300.
		Assert.Equal("[00FF00]700[-]/3050", Mission(0).progress.text);
		Assert.Equal("Mason's Hammer", Mission(0).ItemTitleLabel.text);
		// The cooldown covers both missions of the chapter, not only the one done.
		foreach (int n in new[] { 0, 1 })
		{
			Assert.Equal(30u, Mission(n).countDownTime);
			Assert.False(Mission(n).buttonDoQuest.isEnabled);
			Assert.True(Mission(n).buttonBlock.activeSelf);
		}
		Host.Execute("wait 20");
		// After 20 of the 30 seconds the label shows the 10 left as hours, minutes and seconds.
		Assert.Equal("00:00:10", Mission(0).timeCount.text);
		// 11 more seconds run past the 30, so the cooldown is 0 and the button is back.
		Host.Execute("wait 11");
		Assert.Equal(0u, Mission(0).countDownTime);
		Assert.True(Mission(0).buttonDoQuest.isEnabled);
		Assert.False(Mission(0).buttonBlock.activeSelf);
		// The info page names the boost used.
		Host.Execute("click " + Popup + "tag_Info");
		Assert.Contains("GuildWarInfoBuildItem(Clone)/Label_itemName: Mason's Hammer", Host.Execute("show"));
	}

	[Fact]
	public void ACooldownThatEndsWhileTheTownPageIsHiddenIsOverWhenItShowsAgain()
	{
		Open(35);
		ChooseTheOnlyItem("Mason's Hammer");
		Host.Execute("click " + Missions + "#1/buttonDoQuest");
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("frames 3");
		// The town page is hidden 10 seconds into the 30-second cooldown and shown again 25
		// seconds later, after it has ended; the mission must be ready at once.
		Host.Execute("wait 10");
		Host.Execute("click " + Popup + "tag_Info");
		Host.Execute("wait 25");
		Host.Execute("click " + Popup + "tag_Town");
		Host.Execute("frames 2");
		Assert.Equal(0u, Mission(0).countDownTime);
		Assert.True(Mission(0).buttonDoQuest.isEnabled);
	}

	[Fact]
	public void AFightMissionStrikesWithTheRamAndTheWarPageShowsAgainOnTheReply()
	{
		// 105 seconds in, the war is in the fight phase, where the first mission strikes their
		// main town.
		Open(105);
		ChooseTheOnlyItem("Battering Ram");
		Host.Execute("click " + Missions + "#1/buttonDoQuest");
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("frames 3");
		// Their main town's 90 HP less the strike's 30 and the ram's 30%.
		Assert.True(Main.gUIManager.panelGuildWarGO.activeSelf);
		// Worked: the ram's 30% of the strike's 30 is 9, so 90 - 30 - 9 leaves 51.
		Assert.Contains("UI Root/panelGuildWarGO/Lv4: 51", Host.Execute("show"));
		// The ram used up is no longer offered.
		Host.Execute("click UI Root/panelGuildWarGO/MainPopup");
		Host.Execute("click " + Popup + "Town/Chapters/Grid/OneHonorTitle(Clone)#1");
		Host.Execute("click " + Missions + "#1/ItemButton");
		Assert.Empty(Main.gUIManager.panelGuildWarTownItemGO.GetComponentsInChildren<GuildWarItemUseBox>());
	}

	[Fact]
	public void TheInfoTabShowsTheTownsBuildInfoAndTheRankingWhoseRowsAskForTheirTeam()
	{
		PanelGuildWarMainPopup popup = Open(2);
		Host.Execute("click " + Popup + "tag_Info");
		Assert.True(popup.page_Info_GO.activeSelf);
		GuildWarInfoBuildTown[] towns = popup.Grid_Info_Build_ourselves.GetComponentsInChildren<GuildWarInfoBuildTown>();
		Assert.Equal(4, towns.Length);
		Assert.Equal("Lv 3", towns[0].Label_Lv.text);
		GuildWarInfoBuildItem item = popup.Grid_Info_Build_ourselves.GetComponentInChildren<GuildWarInfoBuildItem>();
		Assert.Equal("Iron Sword", item.Label_itemName.text);
		Assert.Equal("20%", item.Label_itemRate.text);

		// Passing true also finds rows that are inactive, so the ranking rows are read whatever
		// the grid shows.
		OneRankingGuildWar[] ours = popup.Grid_Info_Fight_ourselves.GetComponentsInChildren<OneRankingGuildWar>(true);
		Assert.Equal("Cleo", ours[0].labelPlayerName.text);
		Assert.Equal("Hero", ours[1].labelPlayerName.text);
		// Hero is second in our ranking, matching the row order above.
		Assert.Equal("No. 2", popup.Label_Info_Fight_MyRank.text);
		Assert.Equal("Eris", popup.Grid_Info_Fight_enemy.GetComponentsInChildren<OneRankingGuildWar>(true)[0].labelPlayerName.text);
		// SendMessage calls the row's OnClick as a click would; the friend detail then shows that
		// row's player.
		ours[0].SendMessage("OnClick");
		Host.Execute("frames 2");
		Assert.Contains("UI Root/panelFriendDetailGO/labelFriendName: Cleo", Host.Execute("show"));
	}

	[Fact]
	public void TheShopSellsWhatTheGoldPaysForAndRefusesWhatItDoesNot()
	{
		Host.Start();
		Host.Execute("click UI Root/panelMainPartnerGO/Shop");
		Host.Execute("click UI Root/panelMainPartnerGO/GuildWar");
		Host.Execute("click UI Root/panelGuildWarGO/ShowMainPopup");
		Host.Execute("frames 2");
		Host.Execute("click " + Popup + "tag_Shop");
		Host.Execute("click " + Popup + "labelProductTagHeader");
		Assert.Contains(Popup + "Shop/Products0/CopperShopItemBox2(Clone)/labelName: Truce Flag", Host.Execute("show"));
		// The hero coin label shows 3400 before and 2600 after, so the Truce Flag costs 800.
		Assert.Equal("3400", Main.gUIManager.panelGuildWarMainPopup.LabelHCoinNum.text);
		Host.Execute("click " + Popup + "Shop/Products0/CopperShopItemBox2(Clone)");
		Host.Execute("click UI Root/panelCopperShopGO/buttonBuy");
		Host.Execute("click UI Root/panelCopperPopUpGO/Confirm");
		Host.Execute("frames 3");
		Assert.Equal("2600", Main.gUIManager.panelGuildWarMainPopup.LabelHCoinNum.text);
		Assert.Equal(1u, Main.mPlayerData.itemTable[2301905].count);

		Host.Execute("click " + Popup + "labelGW_ItemTagHeader");
		Host.Execute("click " + Popup + "Shop/Products1/CopperShopItemBox2(Clone)");
		Host.Execute("click UI Root/panelCopperShopGO/buttonBuy");
		Host.Execute("click UI Root/panelCopperPopUpGO/Confirm");
		Host.Execute("frames 3");
		// The second item is not paid for by the 2600 left: the buy button is greyed and gold
		// stays the same.
		Assert.Contains("UI Root/panelCopperPopUpGO/BuyButtonBG: button_disable", Host.Execute("show"));
		Assert.Equal(2600u, Main.gPlayer.gold);
	}

	[Fact]
	public void ThePagesShowWhatTheyAreGivenAndTheCurrentMissionsItemIsFramed()
	{
		PanelGuildWarMainPopup popup = Open(35);
		// OpenChapter and SetItem are called directly instead of through clicks.
		popup.OpenChapter(301);
		Host.Execute("frames 1");
		// curMissionID is set before SetItem, so the item list opened next frames the item chosen
		// for mission 501.
		popup.curMissionID = 501;
		popup.SetItem(2301920);
		Host.Execute("click " + Missions + "#1/ItemButton");
		Assert.True(Main.gUIManager.panelGuildWarTownItemGO.GetComponentInChildren<GuildWarItemUseBox>().selectedFrameGO2.activeSelf);

		popup.SwapPage_Info(popup.page_Info_GO);
		Assert.True(popup.page_Info_GO.activeSelf);
		Assert.False(popup.page_Town_GO.activeSelf);
		// ShowPanel(false) plays the panel's position tween in reverse, which its direction shows.
		popup.ShowPanel(false);
		Assert.Equal(AnimationOrTween.Direction.Reverse, popup.tweenPanel.GetComponent<TweenPosition>().direction);
	}
}
