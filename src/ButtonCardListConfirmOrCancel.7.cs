/*
 * Applies or discards the choice made in the shared card list and then returns to the panel that
 * opened it. The list's preUIPanel records that origin. On confirm, the method compares preUIPanel
 * against each known panel, passes the selected or ticked entries to that panel's controller,
 * copies the list's sortOption and sortType into it, and calls the matching ReturnTo method. When
 * isConfirm is false, nothing is applied and the origin panel is restored through ReturnToPanel.
 * All state is read and written through Main.gUIManager and Main.playerData.
 */
using UnityEngine;

public class ButtonCardListConfirmOrCancel : MonoBehaviour
{
	/// <summary>
	/// Set per component instance: true makes this button apply the selection, and false makes it
	/// only go back.
	/// </summary>
	public bool isConfirm = false;

	private void ʋʊʊʍʍʌʍʊʊʊʊʋʋʊʍʋʊʍʋʍʋʋʊ()
	{
		if (isConfirm)
		{
			// If no origin panel was recorded, confirming does nothing at all.
			if (Main.gUIManager.cardList.preUIPanel != null)
			{
				if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.teamEditPanel)
				{
					Transform transform = Main.gUIManager.cardList.GetCurrentSelected();
					// When nothing is highlighted, the method returns before ReturnToTeamEdit is
					// called, so the list stays open and the team is unchanged.
					if (transform == null)
					{
						return;
					}
					SingleCard component = transform.GetComponent<SingleCard>();
					Main.gUIManager.teamEdit.SetSelectedCard(component);
					// displayType decides which sort slots on the drag helper receive the list's
					// order: 2 or 4 fill the Char fields, and 0 or 3 fill the Item fields. Any
					// other value leaves both sets of fields untouched.
					if (Main.gUIManager.cardList.displayType == 2 || Main.gUIManager.cardList.displayType == 4)
					{
						Main.gUIManager.teamEdit.drag.SortCardOptionChar = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.teamEdit.drag.SortTypeChar = Main.gUIManager.cardList.sortType;
					}
					else if (Main.gUIManager.cardList.displayType == 0 || Main.gUIManager.cardList.displayType == 3)
					{
						Main.gUIManager.teamEdit.drag.SortCardOptionItem = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.teamEdit.drag.SortTypeItem = Main.gUIManager.cardList.sortType;
					}
					Main.gUIManager.ReturnToTeamEdit(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.evolvePanel)
				{
					// When showCheck is true, the ticked entries are used as sacrifices.
					// Otherwise, the single highlighted card becomes the main card.
					if (Main.gUIManager.cardList.showCheck)
					{
						// displayType 8 or 7 passes the ticked cards as the first argument, and 0
						// or 3 passes the ticked items as the second. In each case the other
						// argument is null.
						if (Main.gUIManager.cardList.displayType == 8 || Main.gUIManager.cardList.displayType == 7)
						{
							Main.gUIManager.evolve.ChangeSacrificeCard(Main.gUIManager.cardList.GetTickedCards(), null);
						}
						else if (Main.gUIManager.cardList.displayType == 0 || Main.gUIManager.cardList.displayType == 3)
						{
							Main.gUIManager.evolve.ChangeSacrificeCard(null, Main.gUIManager.cardList.GetTickedItems());
						}
						// The guide is shown only while the player has not finished the tutorial,
						// and it appears after the change has been applied.
						if (!Main.playerData.tutorialCompleted)
						{
							Main.gUIManager.tutorialGuide.ShowEvolveSacrificeGuide();
						}
					}
					else
					{
						Transform transform2 = Main.gUIManager.cardList.GetCurrentSelected();
						if (transform2 == null)
						{
							return;
						}
						SingleCard component2 = transform2.GetComponent<SingleCard>();
						// A selected transform without a SingleCard skips the update, but the
						// method still returns to the evolve panel below.
						if (component2 != null)
						{
							Main.gUIManager.evolve.ChangeMainCard(component2);
							Main.gUIManager.evolve.SortCardOptionMain = Main.gUIManager.cardList.sortOption;
							Main.gUIManager.evolve.SortTypeMain = Main.gUIManager.cardList.sortType;
							if (!Main.playerData.tutorialCompleted)
							{
								Main.gUIManager.tutorialGuide.ShowEvolveMainGuide();
							}
						}
					}
					// Reached from both branches, so the evolve panel is restored even when no
					// displayType case matched.
					Main.gUIManager.ReturnToEvolve(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.enhancePanel)
				{
					if (Main.gUIManager.cardList.showCheck)
					{
						// Follows the evolve pattern with different displayType pairs: 1 or 8
						// sends the ticked cards, and 0 or 3 sends only the currently selected
						// ticked item.
						if (Main.gUIManager.cardList.displayType == 1 || Main.gUIManager.cardList.displayType == 8)
						{
							Main.gUIManager.enhance.ChangeMaterialCards(Main.gUIManager.cardList.GetTickedCards(), null);
						}
						else if (Main.gUIManager.cardList.displayType == 0 || Main.gUIManager.cardList.displayType == 3)
						{
							Main.gUIManager.enhance.ChangeMaterialCards(null, Main.gUIManager.cardList.GetCurrentSelectedTickedItem());
						}
						if (!Main.playerData.tutorialCompleted)
						{
							Main.gUIManager.tutorialGuide.ShowEnhanceGuide();
						}
					}
					else
					{
						Transform transform3 = Main.gUIManager.cardList.GetCurrentSelected();
						if (transform3 == null)
						{
							return;
						}
						SingleCard component3 = transform3.GetComponent<SingleCard>();
						if (component3 != null)
						{
							Main.gUIManager.enhance.ChangeCard(component3);
							Main.gUIManager.enhance.SortCardOptionMain = Main.gUIManager.cardList.sortOption;
							Main.gUIManager.enhance.SortTypeMain = Main.gUIManager.cardList.sortType;
							if (!Main.playerData.tutorialCompleted)
							{
								Main.gUIManager.tutorialGuide.ShowEnhanceGuide();
							}
						}
					}
					Main.gUIManager.ReturnToEnhance(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.sellPanel)
				{
					// Selling needs at least one ticked entry. With an empty tick list, confirming
					// does nothing and the list stays open.
					if (Main.gUIManager.cardList.GetTickedList().Count > 0)
					{
						Main.gUIManager.sell.SetCards(Main.gUIManager.cardList.GetTickedCards());
						Main.gUIManager.sell.SortCardOption = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.sell.SortType = Main.gUIManager.cardList.sortType;
						Main.gUIManager.ReturnToSell(Main.gUIManager.cardList.preUIPanel);
					}
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.cardViewPanel)
				{
					Transform transform4 = Main.gUIManager.cardList.GetCurrentSelected();
					if (transform4 == null)
					{
						return;
					}
					SingleCard component4 = transform4.GetComponent<SingleCard>();
					// Without a SingleCard, the card view keeps its previous card and sort
					// settings but is still shown again.
					if (component4 != null)
					{
						Main.gUIManager.cardView.SetCard(component4);
						Main.gUIManager.cardView.SortCardOption = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.cardView.SortType = Main.gUIManager.cardList.sortType;
					}
					Main.gUIManager.ReturnToCardView(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.partnerPanel)
				{
					Transform transform5 = Main.gUIManager.cardList.GetCurrentSelected();
					if (transform5 == null)
					{
						return;
					}
					// If partner is null, no partner or sort is set, but the return below still
					// happens.
					if (Main.gUIManager.partner != null)
					{
						SingleCard component5 = transform5.GetComponent<SingleCard>();
						if (component5 != null)
						{
							// The partner is set from the card's partnerInfo id and type, not from
							// the SingleCard object itself.
							Main.gUIManager.partner.SetPartner(component5.partnerInfo.partnerId, component5.partnerInfo.partnerType);
							Main.gUIManager.partner.SortCardOption = Main.gUIManager.cardList.sortOption;
							Main.gUIManager.partner.SortType = Main.gUIManager.cardList.sortType;
						}
					}
					Main.gUIManager.ReturnToPartner(Main.gUIManager.cardList.preUIPanel);
				}
				// The second and third team panels follow the team-edit pattern: store the
				// selected card, then copy the sort settings into the slots that displayType
				// selects.
				if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.secondTeamPanel)
				{
					Transform transform6 = Main.gUIManager.cardList.GetCurrentSelected();
					if (transform6 == null)
					{
						return;
					}
					SingleCard component6 = transform6.GetComponent<SingleCard>();
					Main.gUIManager.secondTeam.SetSelectedCard(component6);
					// displayType 2 or 3 writes to the Char slots of secondTeamEdit's drag helper,
					// and 0 writes to its Item slots.
					if (Main.gUIManager.cardList.displayType == 2 || Main.gUIManager.cardList.displayType == 3)
					{
						Main.gUIManager.secondTeamEdit.drag.SortCardOptionChar = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.secondTeamEdit.drag.SortTypeChar = Main.gUIManager.cardList.sortType;
					}
					else if (Main.gUIManager.cardList.displayType == 0 || Main.gUIManager.cardList.displayType == 0)
					{
						Main.gUIManager.secondTeamEdit.drag.SortCardOptionItem = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.secondTeamEdit.drag.SortTypeItem = Main.gUIManager.cardList.sortType;
					}
					Main.gUIManager.ReturnToCardView(Main.gUIManager.cardList.preUIPanel);
				}
				else if (Main.gUIManager.cardList.preUIPanel == Main.gUIManager.thirdTeamPanel)
				{
					Transform transform7 = Main.gUIManager.cardList.GetCurrentSelected();
					if (transform7 == null)
					{
						return;
					}
					SingleCard component7 = transform7.GetComponent<SingleCard>();
					Main.gUIManager.thirdTeam.SetSelectedCard(component7);
					// For the third team, displayType 7 or 1 selects the Char slots, and 0 or 8
					// selects the Item slots.
					if (Main.gUIManager.cardList.displayType == 7 || Main.gUIManager.cardList.displayType == 1)
					{
						Main.gUIManager.thirdTeam.drag.SortCardOptionChar = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.thirdTeam.drag.SortTypeChar = Main.gUIManager.cardList.sortType;
					}
					else if (Main.gUIManager.cardList.displayType == 0 || Main.gUIManager.cardList.displayType == 8)
					{
						Main.gUIManager.thirdTeam.drag.SortCardOptionItem = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.thirdTeam.drag.SortTypeItem = Main.gUIManager.cardList.sortType;
					}
					Main.gUIManager.ReturnToPartner(Main.gUIManager.cardList.preUIPanel);
				}
			}
		}
		else if (Main.gUIManager.cardList.preUIPanel != null)
		{
			// Cancel path: no selection is applied and only the origin panel is restored. Without
			// an origin, nothing happens.
			Main.gUIManager.ReturnToPanel(Main.gUIManager.cardList.preUIPanel);
		}
	}
}
