/*
 * Walks the survey panel from its badge through the question pages to submission. The tests check
 * that the badge follows the player's answer state, that paging back keeps an earlier pick, and
 * that an unanswered required question blocks Next and Submit with a popup. Each test reads the
 * screen through "show" and checks the result on Main.gPlayer or on the server.
 */
using UnityEngine;
using Xunit;

public class SurveyTests
{
	const string Panel = "UI Root/panelSurveyGO/";
	/// <summary>
	/// Answer rows of the page being shown; a "#n" suffix picks the nth row.
	/// </summary>
	const string Rows = Panel + "SecondDrag/SurveyQ(Clone)/SurveyA(Clone)";

	/// <summary>
	/// Starts the game, opens the panel from the badge, presses Start and returns the first page's
	/// screen text.
	/// </summary>
	static string Open()
	{
		Host.Start();
		Host.Execute("click UI Root/panelUpperInfoGO/Survey/Badge");
		Host.Execute("click " + Panel + "FirstHome/Start");
		return Host.Execute("show");
	}

	[Fact]
	public void BadgeShowsWhileThePlayerHasNotAnswered()
	{
		Host.Start();
		GameObject badge = Main.gUIManager.panelUpperInfoGO.transform.Find("Survey/Badge").gameObject;
		Assert.True(badge.activeSelf);
		// A nonzero answer hides the badge after one frame, so the badge is refreshed from this
		// field every step.
		Main.gPlayer.surveyMenuAnswer = 1;
		PlayerLoop.Step();
		Assert.False(badge.activeSelf);
	}

	[Fact]
	public void AnsweringMovesBetweenPagesAndSubmitSendsTheAnswers()
	{
		string screen = Open();
		Assert.Contains("Question: Q1. How long have you played?", screen);
		Assert.Contains("SurveyA(Clone)/Answer: -A month", screen);
		// Submit is shown only on the last page, and this survey has two.
		Assert.DoesNotContain(Panel + "SecondDrag/Submit", screen);
		Host.Execute("click " + Rows + "#2");
		Host.Execute("click " + Panel + "SecondDrag/Next");
		screen = Host.Execute("show");
		Assert.Contains("Question: Q2. What would you like more of?", screen);
		Assert.DoesNotContain("Q1.", screen);
		Assert.Contains(Panel + "SecondDrag/Submit: Submit", screen);
		Host.Execute("click " + Panel + "SecondDrag/Past");
		screen = Host.Execute("show");
		Assert.Contains("Q1.", screen);
		// The Check label shows that the row picked before Next is still selected after going
		// back.
		Assert.Contains("SurveyA(Clone)/Check: Q_2", screen);
		Assert.DoesNotContain("Q2.", screen);
		Host.Execute("click " + Panel + "SecondDrag/Next");
		Host.Execute("click " + Rows + "#3");
		Host.Execute("type " + Rows + "#3/Text More guild wars");
		Host.Execute("click " + Panel + "SecondDrag/Submit");

		Assert.False(Main.gUIManager.panelSurveyGO.activeSelf);
		Assert.False(Main.gUIManager.panelUpperInfoGO.transform.Find("Survey/Badge").gameObject.activeSelf);
		// One string is stored per question in page order, and only the second one ends with the
		// text typed into row 3.
		Assert.Equal(new[] { "1:12:", "2:23:More guild wars" }, Main.netManager.server.Find("hero").surveyAnswers);
	}

	[Fact]
	public void RequiredQuestionUnansweredKeepsThePageWithThePopup()
	{
		Open();
		Host.Execute("click " + Panel + "SecondDrag/Next");
		string screen = Host.Execute("show");
		// Next with nothing picked on Q1 brings up the popup and keeps Q1 on screen.
		Assert.Contains("Main/PanelPopupMessage/Message: Prefab/UI/compositeItem", screen);
		Assert.Contains("Q1.", screen);
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("click " + Rows + "#1");
		Host.Execute("click " + Panel + "SecondDrag/Next");
		Host.Execute("click " + Panel + "SecondDrag/Submit");
		screen = Host.Execute("show");
		// Submit with Q2 unanswered brings up a popup too; surveyMenuAnswer stays 0, so nothing
		// counts as answered.
		Assert.Contains("Main/PanelPopupMessage/Message: DownloadCSVModel", screen);
		Assert.Contains("Q2.", screen);
		Assert.Equal(0, Main.gPlayer.surveyMenuAnswer);
	}
}
