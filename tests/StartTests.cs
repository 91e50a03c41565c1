/*
 * Checks the start-up wiring of UIManager. Panels are taken from the scene holder, get their
 * default visibility, and the default panel is shown first. A second test shows that when a holder
 * field is missing, wiring stops at that field but the game keeps running.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartWiresEveryPanelOnceAndShowsTheDefaultPanel()
	{
		// AppsFlyer.events is static, so it is cleared first and the counts below see only this
		// test's events.
		AppsFlyer.events.Clear();
		Host.Start();
		UIManager ui = Main.gUIManager;
		Assert.True(ui.init);
		Assert.Same(Scene.holder.panelSurveyGO, ui.panelSurveyGO);
		Assert.NotNull(ui.panelMainPartner);
		Assert.False(ui.panelHorseLightGO.activeSelf);
		Assert.True(ui.panelUpperInfoGO.activeSelf);
		Assert.False(ui.panelMissionGO.activeSelf);
		Assert.False(ui.PanelMessageGO.activeSelf);
		Assert.Same(ui.panelMainPartnerGO, Main.currentPanel);
		StringWriter screen = new StringWriter();
		// Run reads commands one line at a time and writes their output to the writer; "quit" ends
		// the loop.
		Host.Run(new System.IO.StringReader("show\nquit\n"), screen);
		Assert.Contains("UI Root/panelMainPartnerGO/Title: panelMainPartnerGO", screen.ToString());
		Assert.Contains("UI Root/panelFriendListGO/Friends: Cleo | Dain", screen.ToString());
		Assert.True(ui.panelMailList.newMailMark.activeSelf);
		// Inactive panels are left out of the show output.
		Assert.DoesNotContain("panelHorseLightGO", screen.ToString());

		ui.panelMissionGO.SetActive(true);
		// Calling InitPanels a second time leaves the panel activated above as it is, and
		// Assert.Single shows that no second event is recorded.
		ui.InitPanels();
		Assert.True(ui.panelMissionGO.activeSelf);
		Assert.Single(AppsFlyer.events);
	}

	[Fact]
	public void UnsetHolderFieldStopsTheWiringThereAndTheGameRunsOn()
	{
		AppsFlyer.events.Clear();
		Scene.Build();
		// Clearing the field before the first Step stops the wiring at that point. panelMainGO is
		// still set, panelPKListGO stays null, init stays false and no event is sent.
		Scene.holder.panelMissionGO = null;
		PlayerLoop.Step();
		UIManager ui = Main.gUIManager;
		Assert.NotNull(ui.panelMainGO);
		Assert.Null(ui.panelPKListGO);
		Assert.False(ui.init);
		Assert.Empty(AppsFlyer.events);
		Assert.Contains("panelUpperInfoGO", Host.Execute("show"));
	}
}
