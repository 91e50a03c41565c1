using Xunit;

public class TutorialTests
{
	const string Tutorial = "UI Root/panelTutorialGO/";

	// Starts as the new player guest1001, whose tutorial the server keeps at the step given.
	static PanelTutorial StartNewPlayer(uint step)
	{
		Host.Start("guest1001", "guestpass");
		Main.netManager.server.Find("guest1001").tutorialStep = step;
		Main.netManager.Login("guest1001", "guestpass");
		Host.Execute("frames 1");
		return Main.gUIManager.panelTutorial;
	}

	[Fact]
	public void ANewPlayersTutorialShowsTheFirstHintAndEachClickOnItsTargetMovesOn()
	{
		PanelTutorial tutorial = StartNewPlayer(0);
		Assert.Contains(Tutorial + "tutorials1/Hint: Hint 1", Host.Execute("show"));
		Host.Execute("click " + Tutorial + "tutorials1");
		Assert.Contains(Tutorial + "tutorials6/Hint: Hint 6", Host.Execute("show"));
		// The hint's Confirm on the mission list's step saves step 1 and moves on.
		Host.Execute("click " + Tutorial + "tutorials6/Confirm");
		Assert.Equal(1u, Main.netManager.server.Find("guest1001").tutorialStep);
		string screen = Host.Execute("show");
		Assert.Contains(Tutorial + "tutorials4/Hint: Hint 4", screen);
		Assert.DoesNotContain("Hint 6", screen);
		Assert.False(Main.gUIManager.Mission.missionListDragEnabled);
		Assert.Equal((int)PanelTutorial.TutorialState.Mission_Induction_Enemy, tutorial.currentState);
		// The bonus reward's step waits for the mission screen, whatever else moves the tutorial.
		Host.Execute("click " + Tutorial + "tutorials4");
		Host.Execute("click UI Root/panelMainPartnerGO/Commissions");
		tutorial.NextTutorial();
		Assert.Equal((int)PanelTutorial.TutorialState.Mission_Induction_Bonus_Reward, tutorial.currentState);
		Assert.False(tutorial.blockerGO.activeSelf);

		// Resumed at the third battle's start, the blocker goes off, as at the other battles' starts.
		tutorial = StartNewPlayer((uint)PanelTutorial.TutorialState.Wait_Third_Battle_Start);
		Assert.False(tutorial.blockerGO.activeSelf);

		// Hero finished the tutorial: no hint.
		Host.Start();
		Assert.False(Main.gUIManager.panelTutorialGO.activeSelf);
	}

	[Fact]
	public void TheConfirmOnTheEnemysHintClosesTheTutorialAtStepZero()
	{
		StartNewPlayer(0);
		Host.Execute("click " + Tutorial + "tutorials1");
		Host.Execute("click " + Tutorial + "tutorials6/Confirm");
		Host.Execute("click " + Tutorial + "tutorials4/Confirm");
		Assert.False(Main.gUIManager.panelTutorialGO.activeSelf);
		Assert.Equal(0u, Main.netManager.server.Find("guest1001").tutorialStep);
		Assert.False(Main.netManager.server.Find("guest1001").tutorialDone);
	}

	[Fact]
	public void TheTargetCardConfirmSavesTheStepAndTheLastStepEndsTheTutorialForGood()
	{
		PanelTutorial tutorial = StartNewPlayer((uint)PanelTutorial.TutorialState.Target_Card_Confirm);
		Assert.Equal(4u, Main.netManager.server.Find("guest1001").tutorialStep);
		Assert.Equal((int)PanelTutorial.TutorialState.Wait_Oblation_Result, tutorial.currentState);

		// Resumed two steps before the end: the position slot's dialog locks the team, then the
		// last step ends the tutorial and the main screen shows.
		tutorial = StartNewPlayer((uint)PanelTutorial.TutorialState.Select_Position_Slot);
		Assert.False(Main.gUIManager.Team.teamSelectEnabled);
		Assert.True(Main.gPlayer.isTutorial);
		tutorial.NextTutorial();
		Assert.False(Main.gPlayer.isTutorial);
		Assert.False(Main.gUIManager.panelTutorialGO.activeSelf);
		Assert.True(Main.netManager.server.Find("guest1001").tutorialDone);
		Main.netManager.Login("guest1001", "guestpass");
		Assert.False(Main.gUIManager.panelTutorialGO.activeSelf);
	}
}
