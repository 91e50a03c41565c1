using UnityEngine;
using Xunit;

public class BattleTests
{
	const string Battle = "UI Root/battleSceneGO/";

	// Hero's main line-up (Aria, Cleo, Bolt) against Cleo's account (Sera), from the server
	// stand-in, as the fight button asks for it.
	static BattleScene Fight(byte mode, uint helper)
	{
		Host.Start();
		Main.netManager.RequestBattle(1003, mode, helper);
		Host.Execute("frames 2");
		return Main.gUIManager.battleScene;
	}

	static UnitInfoPanel Unit(BattleScene battle, int i)
	{
		return battle.armys[i].panel;
	}

	[Fact]
	public void ABattleOpensWithTheLeadersDuelPlaysItsStrikesAndEndsOnItsResult()
	{
		BattleScene battle = Fight(0, 0);
		Assert.True(battle.gameObject.activeSelf);
		Assert.Equal("Sera", Unit(battle, 3).nameLabel.text);
		Assert.Equal("1270/1270", Unit(battle, 3).hpLabel.text);
		// The duel banner opens the battle: both leaders' cards, and the player's win.
		Host.Execute("wait 1.1");
		PanelIntBattle1on1Both duel = battle.panelIntBattle1On1Both.GetComponent<PanelIntBattle1on1Both>();
		Assert.True(duel.gameObject.activeSelf);
		Assert.Equal("Hero", duel.leftDuelText.text);
		Assert.Equal("Aria", duel.cardLeft.GetComponentInChildren<UILabel>().text);
		Assert.Equal("30/60", duel.cardLeft.infoValues[3].text);
		Assert.Equal("rtpAutoLogin", duel.pvpAni.clip);
		// Aria strikes Sera first: 265 attack against 195 defence takes 168.
		Host.Execute("wait 1");
		Assert.Equal("1102/1270", Unit(battle, 3).hpLabel.text);
		Host.Execute("wait 20");
		Assert.Equal("0/1270", Unit(battle, 3).hpLabel.text);
		PanelBattleResult result = Main.gUIManager.panelBattleResult;
		Assert.True(result.gameObject.activeSelf);
		Assert.Equal("MSG_RESET_QUEST_ITEM_COUNT", result.result.spriteName);
		Assert.Equal("Sera: Well fought; the day is yours.", result.finishText.text);
		Assert.Equal("229", result.damageReceivedValue.text);
	}

	[Fact]
	public void AnActionSetsBuffsAndHPAsItsRecordSaysWithinTheUnitsLimits()
	{
		BattleScene battle = Fight(0, 0);
		Host.Execute("wait 30");
		BattleAttakAction hit = new BattleAttakAction();
		hit.targetPositions.Add(0);
		hit.hurtNumberList.Add(-100);
		hit.targetSkillCounter.Add(30);
		hit.targetMaxHPChange.Add(-200);
		hit.targetHPChange.Add(0);
		hit.targetBuff.Add(10u);
		battle.armys[0].nowHP = 1000;
		battle.PerformAction(hit);
		// The maximum drops first, so 1000 less 100 is held to the new 880.
		Assert.Equal("880/880", Unit(battle, 0).hpLabel.text);
		Assert.Equal(Color.red, Unit(battle, 0).nameLabel.color);
		Assert.Equal(30, battle.armys[0].skillCounter);
		// A buff with no row in the buff table tints nothing and shows no effect.
		battle.PerformAction(new BattleAttakAction { actorAction = 0, battleBuf = 99u });
		Assert.Equal(Color.red, Unit(battle, 0).nameLabel.color);
	}

	[Fact]
	public void TheResultOffersTheHelperAsAFriendAndCountsTheGuildWarDown()
	{
		// Eris, who is not hero's friend, helps in a guild's battle.
		BattleScene battle = Fight(3, 1005);
		Main.gUIManager.panelGuildWar.NextUpdateTime = Main.netManager.server.ServerTime + 3600;
		Host.Execute("wait 30");
		PanelBattleResult result = Main.gUIManager.panelBattleResult;
		Assert.True(result.buttonAddFriend.activeSelf);
		// The war's two scores show their share on the slider.
		Assert.True(result.processSlider_Fight.gameObject.activeSelf);
		System.TimeSpan left = System.TimeSpan.Parse(result.usedTurnValue.text);
		Assert.InRange(left.TotalSeconds, 3500, 3600);
		Host.Execute("wait 5");
		Assert.Equal(left.TotalSeconds - 5, System.TimeSpan.Parse(result.usedTurnValue.text).TotalSeconds);

		// Cleo is hero's friend: no button.
		Fight(0, 1003);
		Host.Execute("wait 30");
		Assert.False(Main.gUIManager.panelBattleResult.buttonAddFriend.activeSelf);
	}

	[Fact]
	public void TheTrainingsEndCountsDownFillsTheExperienceAndWalksTheArmy()
	{
		Host.Start();
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefab/UI/Panel TrainHouseEndTraining_anim") as GameObject, Vector3.zero, Quaternion.identity);
		go.transform.parent = Main.gUIManager.panelGuildWarGO.transform.parent;
		PanelTrainHouseEndTrainingAnim train = go.GetComponent<PanelTrainHouseEndTrainingAnim>();
		uint now = Main.netManager.server.ServerTime;
		train.SetTrainingResult(40, 30, 100, 1, TrainType.TRAIN_TYPE_NORMAL, now, now + 1200);
		Host.Execute("frames 2");
		Assert.EndsWith("00:20:00", train.TimeChangeText.text);
		Assert.Equal(0.4f, train.expSlider.sliderValue);
		Host.Execute("wait 95");
		Assert.Equal("", train.TimeChangeText.text);
		Host.Execute("wait 3");
		Assert.InRange(train.expSlider.sliderValue, 0.69f, 0.72f);
		Assert.True(train.Next.activeSelf);
		Host.Execute("wait 270");
		Assert.Equal("bow_walk01", train.currentArmy.spriteName);
	}
}
