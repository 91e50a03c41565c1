using UnityEngine;
using Xunit;

public class PvpTests
{
	const string Predict = "UI Root/panelPKPredictGO/", Result = "UI Root/panelPKResultGO/", Strip = "UI Root/panelPKListGO/Strip";

	// The rankings' first row is Cleo; her profile's PvP button (named after her) asks for the
	// prediction.
	static void ChooseCleo()
	{
		Host.Execute("click UI Root/panelMainPartnerGO/Rankings");
		Host.Execute("click UI Root/panelRankListGO/Drag/Grid/OneRankingInfo(Clone)#1");
		Host.Execute("click UI Root/panelFriendDetailGO/Cleo");
	}

	static void Swipe(int dx)
	{
		Host.Execute("press " + Strip);
		Host.Execute("drag " + Strip + " " + dx + " 0");
		Host.Execute("release " + Strip);
		Host.Execute("wait 3");
	}

	[Fact]
	public void APvPTargetShowsItsPredictionAndItsFightEndsOnTheResultPopupThatClosesIt()
	{
		Host.Start();
		ChooseCleo();
		string screen = Host.Execute("show");
		// Cleo is level 30 with 1000 copper: 300 experience and 100 copper won, 30 and 250 lost.
		Assert.Contains(Predict + "labelPVPWonExpEarn: EnemyChar_number300", screen);
		Assert.Contains(Predict + "labelPVPWonCoinEarn: MSG_GUILD_PAGE_ONE_STRONGHOLD_NAME_100", screen);
		Assert.Contains(Predict + "labelPVPLostCoinLost: CLReward_PicID250", screen);
		Assert.Contains(Predict + "labelSelfName: Hero", screen);
		Assert.Contains(Predict + "labelEnemyName: Cleo", screen);
		PanelPKpredict predict = Main.gUIManager.panelPKPredict;
		Assert.True(predict.objectSetPVP.activeSelf);
		Assert.False(predict.objectSetThief.activeSelf);

		Host.Execute("click " + Predict + "Fight");
		Assert.False(predict.gameObject.activeSelf);
		// The banner shows Cleo's level beside her name, whatever the outcome.
		Assert.Equal("Cleo\n[FFD700]30[-]", Main.gUIManager.battleScene.startingNameRight.text);
		Host.Execute("wait 30");
		screen = Host.Execute("show");
		Assert.Contains(Result + "labelContent: You beat Cleo, who had won 7 PvP fights.", screen);
		// The result screen's damage and first kill, not the guild war's countdown.
		Assert.Contains("PanelBattleResult/damageReceivedValue: 229", screen);
		Assert.Contains("PanelBattleResult/damageDealValue: 1307", screen);
		Assert.Contains("PanelBattleResult/usedTurnValue: 2", screen);
		Assert.Equal(1500u, Main.gPlayerInfo.barrack);
		PanelPKResult result = Main.gUIManager.panelPKResult;
		Assert.True(result.btnConfirmGO.activeSelf);
		Assert.False(result.btnFightGO.activeSelf);
		Assert.Equal(5100u, Main.netManager.server.Find("hero").copper);
		Assert.Equal(4u, Main.netManager.server.Find("hero").pvpWins);
		Host.Execute("click " + Result + "btnConfirmGO");
		Assert.False(result.gameObject.activeSelf);
	}

	[Fact]
	public void TheResultPopupTellsALossAndOffersAFightAgainInsteadOfItsConfirm()
	{
		Host.Start();
		PanelPKResult result = Main.gUIManager.panelPKResult;
		result.Init(1, false, 250, "Cleo", 1003, 0, 30, true);
		Assert.Equal("Cleo beat you.", result.labelContent.text);
		Assert.Equal("You lost 250 copper.", result.labelResult.text);
		Assert.False(result.btnConfirmGO.activeSelf);
		Assert.True(result.btnFightGO.activeSelf);
		Assert.True(result.btnAgain.canFightAgain);
	}

	[Fact]
	public void ThePredictionFillsTheRewardsOfTheSetThatItsBattleTypeShows()
	{
		Host.Start();
		PanelPKpredict predict = Main.gUIManager.panelPKPredict;
		PkPredictInfo info = new PkPredictInfo { wonExp = 40, lostExp = 4, lostCoin = 0, nickname = "Dain" };
		predict.pkpredictInfo(Protocol.BattleType.BATTLE_TYPE_SNATCH, 1004);
		predict.btnFrontLoad(info);
		Assert.True(predict.objectSetThief.activeSelf);
		Assert.Equal(".png40", predict.labelThiefWonExpEarn.text);
		Assert.Equal("Asset", predict.labelThiefLostCoinLost.text);
		Assert.Equal("", predict.labelPVPWonExpEarn.text);
		Assert.Equal(Protocol.BattleType.BATTLE_TYPE_SNATCH, predict.buttonDoFight.battleType);
		Assert.Equal(1004u, predict.buttonDoFight.target_id);
	}

	[Fact]
	public void TheStripMovesBetweenGeneralsAndATapOpensTheCardListForTheSlot()
	{
		Host.Start();
		PanelPKMenu menu = Main.gUIManager.panelPKList;
		// Hero's main line-up: Aria, Cleo, Bolt; a swipe left shows the next, right the one before.
		Swipe(-1000);
		Assert.Contains("UI Root/panelPKListGO/General: Cleo", Host.Execute("show"));
		// Past the last page the strip springs back to the last general.
		Swipe(-1000);
		Swipe(-1000);
		Assert.Equal(1, menu.curGeneral);
		Swipe(1000);
		Assert.Equal(0, menu.curGeneral);
		Assert.Contains("UI Root/panelPKListGO/General: Aria", Host.Execute("show"));
		// Past the left edge it snaps to the second general.
		Swipe(1000);
		Assert.Equal(1, menu.curGeneral);
		Assert.Contains("UI Root/panelPKListGO/General: Cleo", Host.Execute("show"));

		// A tap after the snaps: the character slot of the page opens the card list for it.
		Host.Execute("click " + Strip + "/Grid/General1/Area0");
		OneGeneralInfo page = GameObject.Find(Strip + "/Grid/General1").GetComponent<OneGeneralInfo>();
		Assert.Same(page.cardPosition, menu.selectedCardSlot);
		Assert.Same(menu, Main.gUIManager.PanelCardList.preUIPanel);
		Host.Execute("frames 20");
		Assert.Contains("UI Root/PanelCardGO/Grid/Card(Clone)/Name: Iron Sword", Host.Execute("show"));
	}

	[Fact]
	public void AFightAgainstAPlayerWithNoLineUpIsRefusedWithItsMessage()
	{
		// Wanderer, the rankings' last, is a guest with no line-up.
		Host.Start();
		Host.Execute("click UI Root/panelMainPartnerGO/Rankings");
		Host.Execute("click UI Root/panelRankListGO/LastPage");
		Host.Execute("click UI Root/panelRankListGO/Drag/Grid/OneRankingInfo(Clone)#2");
		Host.Execute("click UI Root/panelFriendDetailGO/Wanderer");
		Host.Execute("click " + Predict + "Fight");
		Host.Execute("frames 2");
		Assert.Contains("Main/PanelPopupMessage/Message: That fight can't be set up.", Host.Execute("show"));
		Assert.False(Main.gUIManager.battleSceneGO.activeSelf);
		Assert.True(Main.gUIManager.isInputEnabled);
	}

	[Fact]
	public void AFightWithALineUpOverItsCostShowsTheWarningAndSendsNothing()
	{
		Host.Start("rival3", "pw");
		ChooseCleo();
		Host.Execute("click " + Predict + "Fight");
		Host.Execute("frames 2");
		Assert.True(Main.gUIManager.teamCostWarning.activeSelf);
		Assert.True(Main.gUIManager.PanelFormationGO.activeSelf);
		Assert.False(Main.gUIManager.battleSceneGO.activeSelf);
		Assert.True(Main.gUIManager.panelPKPredictGO.activeSelf);
		Assert.Equal(1000u, Main.netManager.server.Find("rival3").copper);
	}
}
