/*
 * Drives the card list's sort panel through Host text commands. It checks which option rows the
 * panel lists, the card order after one of them is picked, and how the collection row's two check
 * boxes respond to clicks. Each test reads results back from Main.gUIManager or from the text that
 * "show" prints.
 */
using UnityEngine;
using Xunit;

public class SortTests
{
	/// <summary>
	/// Every option row is a clone with the same name, so a "#n" suffix picks one of them; "#2"
	/// picks CARD_PRECIOUSNESS, the second entry in the list asserted below.
	/// </summary>
	const string Options = "UI Root/panelSortCardGO/Options/OneSortCardOption(Clone)";

	[Fact]
	public void TheSortMenuListsTheModesOptionsAndAPickedOneSortsTheList()
	{
		// The expected uids below depend on the cards that this shared setup opens.
		CardListTests.OpenFromEnhance();
		UIManager ui = Main.gUIManager;
		Host.Execute("click UI Root/PanelCardGO/setSort/Open");
		OneSortCardOption[] rows = ui.panelSortCardGO.GetComponentsInChildren<OneSortCardOption>();
		Assert.Equal(new[] { CardSortOption.CARD_ID, CardSortOption.CARD_PRECIOUSNESS, CardSortOption.ITEM_ATK, CardSortOption.ITEM_DEF, CardSortOption.ITEM_SPEC, CardSortOption.ITEM_TREA },
			System.Array.ConvertAll(rows, r => r.selectionOne.sortOption));

		// By rarity, highest first.
		Host.Execute("click " + Options + "#2/One");
		// Ten frames pass before allCards is read, so that the re-sort has taken effect.
		Host.Execute("frames 10");
		// The uids are compared in list order, so this checks the whole descending order and not
		// only which cards are present.
		Assert.Equal(new uint[] { 3, 5, 2, 6, 7 }, ui.cardListPanel.allCards.ConvertAll(c => c.partnerInfo.uid));
		Assert.Contains("UI Root/PanelCardGO/setSort/Sort: CARD_PRECIOUSNESS DESCEND", Host.Execute("show"));
	}

	[Fact]
	public void TheItemListOfTheFormationModeHasItsOwnSortOptions()
	{
		Host.Start();
		Host.Execute("click UI Root/BattleMenu/panelIntensityGO");
		Host.Execute("click UI Root/panelIntensityGO/CardButtons/AttackItem");
		Host.Execute("frames 10");
		Host.Execute("click UI Root/PanelCardGO/setSort/Open");
		Assert.NotEmpty(Main.gUIManager.panelSortCardGO.GetComponentsInChildren<OneSortCardOption>());
	}

	[Fact]
	public void EachButtonOfTheCollectionRowChecksItsOwnBox()
	{
		Host.Start();
		// The row is loaded under the sort panel's parent, so its path is "UI
		// Root/OneCollectionSortCardOption(Clone)".
		OneCollectionSortCardOption row = OneCollectionSortCardOption.loadNGUI(Main.gUIManager.panelSortCardGO.transform.parent.gameObject).GetComponent<OneCollectionSortCardOption>();
		row.initClassTypeOption(Main.eSortCardOption.A_CARD);
		Host.Execute("click UI Root/OneCollectionSortCardOption(Clone)/ButtonTwo");
		// Comparing tuples checks both boxes at once: clicking one button clears the other box.
		Assert.Equal((false, true), (row.checkBoxOne.isChecked, row.checkBoxTwo.isChecked));
		Host.Execute("click UI Root/OneCollectionSortCardOption(Clone)/ButtonOne");
		Assert.Equal((true, false), (row.checkBoxOne.isChecked, row.checkBoxTwo.isChecked));
	}
}
