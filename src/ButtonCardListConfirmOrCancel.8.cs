/*
 * Applies a confirm or cancel click on the card list to the panel that opened it.
 * `cardList.preUIPanel` is compared against each known panel to choose a branch. On confirm, that
 * branch hands the selected or ticked cards to the matching editor and copies the list's sort
 * option and sort type into it, so the list can reopen in the same order. While the tutorial is
 * unfinished it also advances the tutorial, then returns to that panel. On cancel, nothing is
 * applied and the handler simply goes back to the previous panel.
 */
using UnityEngine;

public class ButtonCardListConfirmOrCancel : MonoBehaviour
{
	/// <summary>
	/// When true, a click applies the current selection; when false, it goes back via
	/// `CancelToPanel` without applying anything.
	/// </summary>
	public bool isConfirm;

	/// <summary>
	/// Everything is read from shared state on `Main.gUIManager.cardList`; the handler keeps no
	/// state of its own between clicks.
	/// </summary>
	private void HandleClick()
	{
		if (isConfirm)
		{
			// On confirm with no previous panel set, the click does nothing, because there is no
			// panel to hand the selection to.
			if ((bool)Main.gUIManager.cardList.preUIPanel)
			{
				if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.deckPanel)
				{
					// If nothing is selected, the handler returns early, so the card list stays
					// open instead of returning with no card.
					Transform currentSelected = Main.gUIManager.cardList.GetCurrentSelected();
					if (!(bool)currentSelected)
					{
						return;
					}
					SingleCard card = currentSelected.GetComponent<SingleCard>();
					Main.gUIManager.deckEditor.CardSelected(card);
					// Sort settings are kept separately for character lists and item lists on the
					// deck editor's drag object, so each kind of list keeps its own order.
					if (Main.gUIManager.cardList.displayType == CardListDisplayType.CharacterList || Main.gUIManager.cardList.displayType == CardListDisplayType.CharacterMaterialList)
					{
						Main.gUIManager.deckEditor.drag.SortCardOptionChar = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.deckEditor.drag.SortTypeChar = Main.gUIManager.cardList.sortType;
					}
					else if (Main.gUIManager.cardList.displayType == CardListDisplayType.ItemList || Main.gUIManager.cardList.displayType == CardListDisplayType.ItemMaterialList)
					{
						Main.gUIManager.deckEditor.drag.SortCardOptionItem = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.deckEditor.drag.SortTypeItem = Main.gUIManager.cardList.sortType;
					}
					// Return comes last, so the deck panel already holds the new card and sort
					// settings when it is shown again.
					Main.gUIManager.ReturnToDeckPanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.evolvePanel)
				{
					// `showCheck` chooses between the ticked multi-select mode, which sets evolve
					// materials, and single selection, which sets the base card.
					if (Main.gUIManager.cardList.showCheck)
					{
						if (Main.gUIManager.cardList.displayType == CardListDisplayType.CharacterMaterialList || Main.gUIManager.cardList.displayType == CardListDisplayType.CharacterList)
						{
							// Characters go in the first argument and equipment in the second; the
							// unused one is passed as null.
							Main.gUIManager.evolve.SetMaterials(Main.gUIManager.cardList.GetCurrentSelectedTickedCards(), null);
						}
						else if (Main.gUIManager.cardList.displayType == CardListDisplayType.ItemList || Main.gUIManager.cardList.displayType == CardListDisplayType.SellList)
						{
							Main.gUIManager.evolve.SetMaterialItems(null, Main.gUIManager.cardList.GetCurrentSelectedTickedEquips());
						}
						// The tutorial is only advanced while it is unfinished; players who
						// finished it skip this step.
						if (!Main.playerData.isTutorialDone)
						{
							Main.gUIManager.tutorial.NextTutorial();
						}
					}
					else
					{
						// This is the single-selection branch. With no selection it returns early
						// and keeps the list open.
						Transform currentSelected2 = Main.gUIManager.cardList.GetCurrentSelected();
						if (!(bool)currentSelected2)
						{
							return;
						}
						SingleCard component = currentSelected2.GetComponent<SingleCard>();
						if ((bool)component)
						{
							// The base card is set only when the selected object has a
							// `SingleCard`; the sort settings and tutorial hint follow only in
							// that case.
							Main.gUIManager.evolve.SetBaseCard(component);
							Main.gUIManager.evolve.SortCardOptionMain = Main.gUIManager.cardList.sortOption;
							Main.gUIManager.evolve.SortTypeMain = Main.gUIManager.cardList.sortType;
							if (!Main.playerData.isTutorialDone)
							{
								Main.gUIManager.tutorial.ShowNextTutorialHint();
							}
						}
					}
					// This is reached after both the ticked and the single-selection branches,
					// except for the early return above.
					Main.gUIManager.ReturnToMaterialPanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.sacrificePanel)
				{
					if (Main.gUIManager.cardList.showCheck)
					{
						if (Main.gUIManager.cardList.displayType == CardListDisplayType.CharacterList || Main.gUIManager.cardList.displayType == CardListDisplayType.MaterialList)
						{
							// Same pattern as evolve: cards go in the first argument and the item
							// in the second, with null for the unused one.
							Main.gUIManager.sacrifice.ChangeSacrificeCards(Main.gUIManager.cardList.GetCurrentSelectedTickedCards(), null);
						}
						else if (Main.gUIManager.cardList.displayType == CardListDisplayType.ItemMaterialList || Main.gUIManager.cardList.displayType == CardListDisplayType.EquipList)
						{
							Main.gUIManager.sacrifice.ChangeSacrificeCard(null, Main.gUIManager.cardList.GetCurrentSelectedTickedItem());
						}
						if (!Main.playerData.isTutorialDone)
						{
							// Here the tutorial is resumed rather than moved to its next step.
							Main.gUIManager.tutorial.ResumeTutorial();
						}
					}
					else
					{
						Transform currentSelected3 = Main.gUIManager.cardList.GetCurrentSelected();
						if (!(bool)currentSelected3)
						{
							return;
						}
						SingleCard component2 = currentSelected3.GetComponent<SingleCard>();
						if ((bool)component2)
						{
							Main.gUIManager.sacrifice.SetSacrificeBaseCard(component2);
							Main.gUIManager.sacrifice.SortCardOptionMain = Main.gUIManager.cardList.sortOption;
							Main.gUIManager.sacrifice.SortTypeMain = Main.gUIManager.cardList.sortType;
							if (!Main.playerData.isTutorialDone)
							{
								Main.gUIManager.tutorial.NextTutorial();
							}
						}
					}
					Main.gUIManager.ReturnToMaterialPanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.partnerListPanel)
				{
					// At least one ticked partner is needed. With none, nothing is set and the
					// list stays open, because the return call sits inside this check.
					if (Main.gUIManager.cardList.GetCurrentSelectedTickedPartner().Count > 0)
					{
						Main.gUIManager.partnerList.SetPartners(Main.gUIManager.cardList.GetCurrentSelectedTickedPartner());
						Main.gUIManager.partnerList.SortCardOption = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.partnerList.SortType = Main.gUIManager.cardList.sortType;
						Main.gUIManager.ReturnToPartnerPanel(Main.gUIManager.cardList.preUIPanel);
					}
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.changeCardPanel)
				{
					Transform currentSelected4 = Main.gUIManager.cardList.GetCurrentSelected();
					if (!(bool)currentSelected4)
					{
						return;
					}
					// If the selected object has no `SingleCard`, nothing is changed, but the
					// handler still returns to the change panel.
					SingleCard component3 = currentSelected4.GetComponent<SingleCard>();
					if ((bool)component3)
					{
						Main.gUIManager.changeCard.ChangeCard(component3);
						Main.gUIManager.changeCard.SortCardOption = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.changeCard.SortType = Main.gUIManager.cardList.sortType;
					}
					Main.gUIManager.ReturnToChangePanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.partnerPanel)
				{
					Transform currentSelected5 = Main.gUIManager.cardList.GetCurrentSelected();
					if (!(bool)currentSelected5)
					{
						return;
					}
					// When there is no partner setter, no partner is set, yet the handler still
					// returns via `ReturnToChangePanel`.
					if ((bool)Main.gUIManager.partnerSetter)
					{
						SingleCard component4 = currentSelected5.GetComponent<SingleCard>();
						if ((bool)component4)
						{
							// The partner is set from the card's `partnerInfo` id and level, not
							// from the card object itself.
							Main.gUIManager.partnerSetter.SetPartner(component4.partnerInfo.id, component4.partnerInfo.level);
							Main.gUIManager.partnerSetter.SortCardOption = Main.gUIManager.cardList.sortOption;
							Main.gUIManager.partnerSetter.SortType = Main.gUIManager.cardList.sortType;
						}
					}
					Main.gUIManager.ReturnToChangePanel(Main.gUIManager.cardList.preUIPanel);
				}
				if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.teamPanel)
				{
					// An empty selection returns early and leaves the list open, as in the other
					// single-selection branches.
					Transform currentSelected6 = Main.gUIManager.cardList.GetCurrentSelected();
					if (!(bool)currentSelected6)
					{
						return;
					}
					SingleCard component5 = currentSelected6.GetComponent<SingleCard>();
					// The card goes to `teamSelector`, while the sort settings below are stored on
					// `teamEditor`'s drag object.
					Main.gUIManager.teamSelector.SelectCard(component5);
					if (Main.gUIManager.cardList.displayType == CardListDisplayType.MaterialList || Main.gUIManager.cardList.displayType == CardListDisplayType.CharacterList)
					{
						Main.gUIManager.teamEditor.drag.SortCardOptionChar = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.teamEditor.drag.SortTypeChar = Main.gUIManager.cardList.sortType;
					}
					else if (Main.gUIManager.cardList.displayType == CardListDisplayType.CharacterList || Main.gUIManager.cardList.displayType == CardListDisplayType.PartnerList)
					{
						Main.gUIManager.teamEditor.drag.SortCardOptionItem = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.teamEditor.drag.SortTypeItem = Main.gUIManager.cardList.sortType;
					}
					Main.gUIManager.ReturnToTeamPanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.formationPanel)
				{
					Transform currentSelected7 = Main.gUIManager.cardList.GetCurrentSelected();
					if (!(bool)currentSelected7)
					{
						return;
					}
					// The selected card goes to the formation editor, and the sort settings go to
					// its drag object before the return call.
					SingleCard component6 = currentSelected7.GetComponent<SingleCard>();
					Main.gUIManager.formationEditor.CardSelected(component6);
					if (Main.gUIManager.cardList.displayType == CardListDisplayType.ItemMaterialList || Main.gUIManager.cardList.displayType == CardListDisplayType.ItemList)
					{
						Main.gUIManager.formationEditor.drag.SortCardOptionChar = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.formationEditor.drag.SortTypeChar = Main.gUIManager.cardList.sortType;
					}
					else if (Main.gUIManager.cardList.displayType == CardListDisplayType.CharacterList || Main.gUIManager.cardList.displayType == CardListDisplayType.ItemList)
					{
						Main.gUIManager.formationEditor.drag.SortCardOptionItem = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.formationEditor.drag.SortTypeItem = Main.gUIManager.cardList.sortType;
					}
					Main.gUIManager.ReturnToPartnerPanel(Main.gUIManager.cardList.preUIPanel);
				}
			}
		}
		else if ((bool)Main.gUIManager.cardList.preUIPanel)
		{
			// On cancel, a return only happens when a previous panel is recorded; no selection or
			// sort setting is passed back.
			Main.gUIManager.CancelToPanel(Main.gUIManager.cardList.preUIPanel);
		}
	}
}
