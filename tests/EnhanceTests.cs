/*
 * Exercises the enhance screen: choosing a main card from a card list, ticking materials and
 * confirming. Each test then reads the updated partner data and the result panel. ChooseMainCard
 * calls Host.Start itself, so it always begins with a fresh login. ChooseMaterials and Confirm act
 * on whatever main card is already chosen. The break-through and enchant panels are opened from
 * the battle menu after a main card has been picked.
 */
using UnityEngine;
using Xunit;

public class EnhanceTests
{
	const string Screen = "UI Root/panelIntensityGO/";
	/// <summary>
	/// Entries of the card list are addressed by appending #n, the nth card shown.
	/// </summary>
	const string Cards = "UI Root/PanelCardGO/Grid/Card(Clone)";

	// The battle menu opens the enhance screen; one of its card buttons opens the card list, and
	// the Nth card is confirmed as the main card.
	static PanelIntensity ChooseMainCard(string button, int n)
	{
		Host.Start();
		Host.Execute("click UI Root/BattleMenu/panelIntensityGO");
		Host.Execute("click " + Screen + "CardButtons/" + button);
		Host.Execute("frames 10");
		Host.Execute("click " + Cards + "#" + n);
		Host.Execute("click UI Root/PanelCardGO/Confirm");
		// Returned so tests can read the chosen main card and the result fields.
		return Main.gUIManager.panelIntensity;
	}

	// The main card's materials, ticked in its list.
	static void ChooseMaterials(params int[] cards)
	{
		// Clicking the placed main card opens its material list.
		Host.Execute("click " + Screen + "MainCard/Card(Clone)");
		Host.Execute("frames 10");
		foreach (int n in cards)
		{
			Host.Execute("click " + Cards + "#" + n);
		}
		Host.Execute("click UI Root/PanelCardGO/Confirm");
	}

	static string Confirm()
	{
		Host.Execute("click " + Screen + "Decision");
		// Decision asks for confirmation, OK sends the request, and three frames let the reply
		// update the data.
		Host.Execute("click Main/PanelPopupMessage/OK");
		Host.Execute("frames 3");
		return Host.Execute("show");
	}

	[Fact]
	public void EnhancingUsesTheMaterialsUpAndShowsTheServersLevelOnTheResult()
	{
		PanelIntensity enhance = ChooseMainCard("PartnerCard", 1);
		// The first card in the list is partner uid 5.
		Assert.Equal(5u, enhance.mainCard.partnerInfo.uid);
		// Levels 30, 4, 50 and 55 give 1390 experience: 13 levels up and 90 over, for 400 copper
		// (the main card is not among its materials).
		ChooseMaterials(1, 3, 4, 5);
		string screen = Confirm();

		// From level 8, thirteen levels up gives 21 with 90 experience left; 5000 copper less 400
		// leaves 4600.
		Assert.Equal(21, Main.gUserData.partnerDict[5].level);
		Assert.Equal(90, Main.gUserData.partnerDict[5].exp);
		Assert.Equal(1u, Main.gUserData.partnerDict[5].cardIntensify);
		Assert.Equal(4600u, Main.gPlayer.copper);
		// List entries 1, 3, 4 and 5 are uids 1, 3, 6 and 7, and all of them are removed.
		Assert.All(new uint[] { 1, 3, 6, 7 }, uid => Assert.False(Main.gUserData.partnerDict.ContainsKey(uid)));
		Assert.Contains(Screen + "Result/Card/Value3: 21/60", screen);
		Assert.Contains(Screen + "Result/expText: 90Char_Type100", screen);
		// 90 out of 100 experience gives a slider value of 0.9.
		Assert.Equal(0.9f, enhance.resultPanel.expProgress.sliderValue, 3);
		Assert.True(enhance.intensifyAnim.intensifyFlag);
		// The material list is emptied once the enhance is done.
		Assert.Empty(enhance.sacrificeCardUIDS);
	}

	[Fact]
	public void AwakeningTurnsTheCardIntoItsGrownCardAndRebirthIntoItsNextCard()
	{
		// Aria, level 30 but never intensified, is the material.
		PanelIntensity enhance = ChooseMainCard("PartnerCard", 5);
		ChooseMaterials(1);
		// For this main card and material the panel picks type 6, at a cost of 2500.
		Assert.Equal(6, enhance.enhanceType);
		Assert.Equal("2500", enhance.enhanceCostText.text);
		string screen = Confirm();

		// Partner uid 3 keeps its uid but becomes card 1005 at level 1; 5000 copper less 2500
		// leaves 2500.
		Assert.Equal(1005u, Main.gUserData.partnerDict[3].cardId);
		Assert.Equal(1, Main.gUserData.partnerDict[3].level);
		Assert.Equal(2500u, Main.gPlayer.copper);
		Assert.Contains(Screen + "Result/Card/Name: Cleo Awakened", screen);
		Assert.True(Main.gUserData.partnerDict.ContainsKey(6));

		// Cleo Awakened, the sixth card now, keeps the faith: its step is rebirth.
		Host.Execute("click UI Root/BattleMenu/panelIntensityGO");
		Host.Execute("click " + Screen + "CardButtons/PartnerCard");
		Host.Execute("frames 10");
		Host.Execute("click " + Cards + "#6");
		Host.Execute("click UI Root/PanelCardGO/Confirm");
		ChooseMaterials(1);
		// Type 2 shows the rebirth card and costs 0, so copper stays at 2500 after confirming.
		Assert.Equal(2, enhance.enhanceType);
		Assert.True(enhance.rebornCardGO.activeSelf);
		Assert.Equal("0", enhance.enhanceCostText.text);
		Confirm();
		Assert.Equal(1007u, Main.gUserData.partnerDict[3].cardId);
		Assert.Equal(2500u, Main.gPlayer.copper);
	}

	[Fact]
	public void MistakesShowTheCodesPopupAndTheServerRefusesALockedMaterial()
	{
		Host.Start();
		Host.Execute("click UI Root/BattleMenu/panelIntensityGO");
		// Decision with no main card chosen shows a popup at once.
		Host.Execute("click " + Screen + "Decision");
		Assert.Contains("Main/PanelPopupMessage/Message: Enter a login name and a nickname.", Host.Execute("show"));

		ChooseMainCard("PartnerCard", 1);
		ChooseMaterials(1, 4);
		// These two materials bring up a popup; OK on it spends nothing, so copper stays 5000.
		Host.Execute("click " + Screen + "Decision");
		Assert.Contains("Main/PanelPopupMessage/Message: Button_x_share", Host.Execute("show"));
		Host.Execute("click Main/PanelPopupMessage/OK");
		Assert.Equal(5000u, Main.gPlayer.copper);

		// Bolt (uid 2, the second in the list) is locked.
		ChooseMaterials(1, 2, 4, 5);
		// The server refuses the whole request, so partner 5 stays at level 8 and no copper is
		// spent.
		Assert.Contains("Main/PanelPopupMessage/Message: The enhance was refused.", Confirm());
		Assert.Equal(8, Main.gUserData.partnerDict[5].level);
		Assert.Equal(5000u, Main.gPlayer.copper);
	}

	[Fact]
	public void BreakThroughShowsTheCardsStatsItsRebirthPreviewAndCost()
	{
		ChooseMainCard("PartnerCard", 4);
		Host.Execute("click UI Root/BattleMenu/panelIntensifyBreakThroughGO");
		string screen = Host.Execute("show");
		const string Panel = "UI Root/panelIntensifyBreakThroughGO/";
		Assert.Contains(Panel + "p_name: Bolt", screen);
		Assert.Contains(Panel + "p3_str_old: 434", screen);
		Assert.Contains(Panel + "p3_army_new: 1302", screen);
		// Rarity 3 at its cap of 50: 400 and 40 a level.
		Assert.Contains(Panel + "enhanceCostText: 2400", screen);
		// The cost text is white, and the enhance screen is hidden while this panel shows.
		Assert.Equal(Color.white, Main.gUIManager.panelIntensifyBreakThrough.enhanceCostText.color);
		Assert.False(Main.gUIManager.panelIntensityGO.activeSelf);
	}

	[Fact]
	public void EnchantRevealsTheItemsEnchantsInItsUnlockedSlots()
	{
		// The AttackItem list is used, so the enchant acts on an item rather than a partner.
		ChooseMainCard("AttackItem", 1);
		Host.Execute("click UI Root/BattleMenu/panelEnchantGO");
		Host.Execute("click UI Root/panelEnchantGO/CheckboxLock1");
		PanelEnchant enchant = Main.gUIManager.panelEnchant;
		Assert.Equal("", enchant.labelEnchantTemp[0].text);
		// After the wait, only the first slot shows an enchant name and plays its effect; the
		// second stays blank.
		Host.Execute("wait 1413");
		Assert.Equal("Flame Strike", enchant.labelEnchantTemp[0].text);
		Assert.Equal("", enchant.labelEnchantTemp[1].text);
		Assert.True(enchant.EnchantEffectA[0].isPlaying);
		Assert.False(enchant.EnchantEffectA[1].isPlaying);
		Assert.Contains("Main/PanelPopupMessage/Message: MSG_TRAIN_HOUSE_SHORTEN_HOUR3", Host.Execute("show"));
	}
}
