/*
 * Checks the partner screens: the main page's line-ups and locked positions, a partner's detail
 * popup with its lock, dragging members in the formation editor and saving through the server, and
 * a formation challenge button's callback. Start brings up the host, lets two frames pass and
 * returns the screen dump, which the asserts search by path and label text. Saves are checked on
 * the server's stored player, so a change counts only once the server holds it.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PartnerTests
{
	const string Main_ = "UI Root/panelMainPartnerGO/";
	const string Editor = "UI Root/PanelFormationChangeGO/";
	const string Detail = "UI Root/panelPartnerDetailPopup/";

	static string Start()
	{
		Host.Start();
		Host.Execute("frames 2");
		return Host.Execute("show");
	}

	[Fact]
	public void TheLineUpsShowTheirPartnersAndThePositionsLockedAtThePlayersLevel()
	{
		string screen = Start();
		Assert.Contains(Main_ + "nameLabel1: CleoMSG_CHALLENGE_PAGE_GENERAL_STORY55", screen);
		Assert.Contains(Main_ + "nameLabelB1: BoltMSG_FORMATION_PAGE_CURRENT_FORMATION_HEADER4", screen);
		Assert.Contains(Main_ + "nameLabelC0: Drill Materialx1", screen);
		PanelMainPartner partners = Main.gUIManager.panelMainPartner;
		// Level 12 opens positions 0 and 1.
		Assert.Equal(new[] { false, false, true, true, true }, System.Array.ConvertAll(partners.positionLock[..5], l => l.enabled));
		Assert.Equal(new[] { false, false, true, true, true }, System.Array.ConvertAll(partners.positionLockC[..5], l => l.enabled));
		Assert.True(partners.cardImg[0].enabled);
		Assert.Equal(3u, partners.GetPartner(1).uid);
	}

	[Fact]
	public void APartnersDetailShowsItsStatsSkillsAndEffectsAndItsLockStays()
	{
		Start();
		// Cleo's account holds Sera, an SS card.
		Main.netManager.Login("rival1", "pw");
		Host.Execute("click UI Root/BattleMenu/panelIntensityGO");
		Host.Execute("click UI Root/panelIntensityGO/CardButtons/PartnerCard");
		Host.Execute("wait 1");
		// The press is held 2.5 seconds before its release, so it counts as a long press.
		Host.Execute("press UI Root/PanelCardGO/Grid/Card(Clone)#1");
		Host.Execute("wait 2.5");
		Host.Execute("release UI Root/PanelCardGO/Grid/Card(Clone)#1");
		Host.Execute("click " + Detail + "buttonListDisplayStrength");
		Host.Execute("wait 0.1");
		string screen = Host.Execute("show");
		Assert.Contains(Detail + "mainCardName: Sera", screen);
		Assert.Contains(Detail + "mainCardLv: 20/90", screen);
		Assert.Contains(Detail + "panelSkillInfo/Skill2: Thunder", screen);
		Assert.Contains(Detail + "attrText:  (AlphaClip)/312.pngWaitAnimationCompleteReward_normal195", screen);
		SSCardViewExpandAnim expand = Main.gUIManager.panelPartnerDetail.SSCardViewExpandAnim;
		Assert.Equal(new List<uint> { 1, 7 }, expand.CardEffectID);
		// Both long-press handlers fill the popup, and each expand adds the card's two effects to
		// the list, which it doesn't clear.
		Assert.Equal(4, expand.effect.Count);
		Assert.Equal(1, expand.currentState);

		Host.Execute("click " + Detail + "checkboxLock");
		Host.Execute("frames 2");
		// Clicking the lock stores state 1 for partner uid 8 on the server.
		Assert.Equal(1u, Main.netManager.server.Find("rival1").partners.Find(p => p.uid == 8).state);
		Host.Execute("click " + Detail + "Close");
		// SetData refills the popup from the client's partner data; the box still checked shows
		// the lock reached that data too.
		Main.gUIManager.partnerDetailPanel.SetData(Main.gUserData.partnerDict[8]);
		Assert.True(Main.gUIManager.panelPartnerDetail.checkboxLock.isChecked);
	}

	[Fact]
	public void AMemberDraggedOntoAnotherPositionIsSavedAndALineUpWithoutLeaderIsNot()
	{
		Start();
		Host.Execute("click " + Main_ + "ShowMainFormation");
		Assert.Contains(Editor + "formationTitle: Line", Host.Execute("show"));
		// Position 1 stands in cell 4; cell 3 (position 2) is at x 1024-1352, y -1233 to -3089.
		Host.Execute("drag " + Editor + "charImgPanel1 -7636 -1719");
		Host.Execute("release " + Editor + "charImgPanel1");
		Host.Execute("click " + Editor + "Confirm");
		Host.Execute("frames 2");
		Assert.Equal(new uint[] { 1, 2, 3, 0, 0 }, Main.netManager.server.Find("hero").teams[0]);
		Assert.Contains(Main_ + "nameLabel1: BoltMSG_CHALLENGE_PAGE_GENERAL_STORY12", Host.Execute("show"));

		// The leader dragged onto the empty third position (cell 5): no leader, nothing sent.
		Host.Execute("click " + Main_ + "ShowMainFormation");
		Host.Execute("drag " + Editor + "charImgPanel1 -7036 -1719");
		Host.Execute("release " + Editor + "charImgPanel1");
		Host.Execute("click " + Editor + "Confirm");
		Host.Execute("frames 2");
		// A popup message appears instead of a save, and the server's team is unchanged.
		Assert.Contains("Main/PanelPopupMessage/Message: char00000.png", Host.Execute("show"));
		Assert.Equal(new uint[] { 1, 2, 3, 0, 0 }, Main.netManager.server.Find("hero").teams[0]);

		// A formation that hero's level hasn't opened greys Confirm, which takes no click.
		uint formation = Main.netManager.server.Find("hero").formations[0];
		Host.Execute("click " + Editor + "Formation3");
		Host.Execute("click " + Editor + "Confirm");
		Host.Execute("frames 2");
		Assert.Equal(formation, Main.netManager.server.Find("hero").formations[0]);
	}

	[Fact]
	public void AFormationChallengesButtonCallsBackWithItsIdOnceItsConditionIsMet()
	{
		Start();
		// The challenge row is built by hand: a GameObject under the UI root with labels, two
		// reward slots and a button, set into the fields that initFormationContent fills.
		GameObject go = Scene.Child(Scene.uiRoot, "Challenge");
		OneFormationContent content = go.AddComponent<OneFormationContent>();
		content.labelTitle = Scene.Label(go, "Title", "");
		content.labelDesc = Scene.Label(go, "Desc", "");
		content.labelCondition = Scene.Label(go, "Condition", "");
		content.labelRewardDesc = Scene.Label(go, "Reward", "");
		content.rewardGO = new[] { Scene.Child(go, "Reward0"), Scene.Child(go, "Reward1") };
		content.buttonDo = Scene.Label(go, "Do", "Do").gameObject.AddComponent<GOButton>();
		List<uint> clicked = new List<uint>();
		PlayerFormationStatus status = new PlayerFormationStatus { uniqueID = 42, title = "Hold the pass" };
		// With 1 as the second argument only rewardGO[1] shows; the callback gets the status's
		// uniqueID.
		content.initFormationContent(status, 1, id => clicked.Add(id));
		Host.Execute("frames 1");
		Assert.True(content.rewardGO[1].activeSelf);
		Assert.False(content.rewardGO[0].activeSelf);

		Host.Execute("click UI Root/Challenge/Do");
		// While isComplete is false a click shows only a message and the callback is not called.
		Assert.Empty(clicked);
		Assert.Contains("Main/PanelPopupMessage/Message: formation_MiddleMiddle", Host.Execute("show"));
		Host.Execute("click Main/PanelPopupMessage/OK");
		// The status object is read at click time, so setting isComplete is enough for the next
		// click to call back with 42.
		status.isComplete = true;
		Host.Execute("click UI Root/Challenge/Do");
		Assert.Equal(new List<uint> { 42 }, clicked);
	}
}
