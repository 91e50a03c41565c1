/*
 * Confirms or cancels a card-list choice and returns to the panel that opened the list, which is
 * stored in cardList.preUIPanel. On cancel it only shows that panel again. On confirm it finds
 * which panel opened the list, hands that panel the selected card or the ticked cards, and copies
 * the list's current sortOption and sortType back to it. It then shows that panel. All state is
 * read from and written to the shared Main.gUIManager and Main.playerData objects.
 */
using UnityEngine;
public class ButtonCardListConfirmOrCancel : MonoBehaviour
{
    /// <summary>
    /// Chooses the behaviour of the click: true runs the confirm branch, false only returns to the
    /// previous panel.
    /// </summary>
    public bool isConfirm;

    void OnClick(){
		
		// Confirm branch. Each return path below ends with ShowPanel(preUIPanel), which runs after
		// the target panel's card and sort fields have been set.
		if((isConfirm))
		{
			// With no previous panel recorded, confirming does nothing and the list stays open.
			if(Main.gUIManager.cardList.preUIPanel != null )
			{
	            if(Main.gUIManager.cardList.preUIPanel == Main.gUIManager.teamPanel)
				{
					Transform selectObj = Main.gUIManager.cardList.GetCurrentSelected();
					// With nothing selected the method returns early, so the list stays open and
					// the team is unchanged.
					if(selectObj == null)
						return;
					SingleCard singleCard = selectObj.GetComponent<SingleCard>();
					Main.gUIManager.team.CardSelected(singleCard);

					// displayType 3 or 4 writes the list's sort settings into the Char fields and
					// 1 or 2 into the Item fields. Any other value leaves both pairs as they were.
					// For example, a list shown with displayType 4 leaves SortCardOptionChar equal
					// to the list's sortOption.
					if(Main.gUIManager.cardList.displayType == 3 || Main.gUIManager.cardList.displayType == 4)
					{
						Main.gUIManager.team.drag.SortCardOptionChar = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.team.drag.SortTypeChar = Main.gUIManager.cardList.sortType;
					}
					else if(Main.gUIManager.cardList.displayType == 1 || Main.gUIManager.cardList.displayType == 2)
					{
						Main.gUIManager.team.drag.SortCardOptionItem = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.team.drag.SortTypeItem = Main.gUIManager.cardList.sortType;
					}
					
					Main.gUIManager.ShowPanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if(Main.gUIManager.cardList.preUIPanel == Main.gUIManager.enhancePanel)
				{
					// When showCheck is true the list is in tick mode and the ticked cards become
					// sacrifice cards. Otherwise the single selected card becomes the main card.
					if(Main.gUIManager.cardList.showCheck)
					{
						if(Main.gUIManager.cardList.displayType == 3 || Main.gUIManager.cardList.displayType == 4)
						{
							Main.gUIManager.enhance.ChangeSacrificeCard(Main.gUIManager.cardList.GetCurrentSelectedTickedPartner(), null);
						
						}
						else if(Main.gUIManager.cardList.displayType == 1 || Main.gUIManager.cardList.displayType == 2)
						{
							Main.gUIManager.enhance.ChangeSacrificeCard(null, Main.gUIManager.cardList.GetCurrentSelectedTickedItem());
						
						}
						// The tutorial is advanced only while it is unfinished, and only after the
						// enhance panel's cards have been changed.
						if(!Main.playerData.tutorialFinished)
						{
							Main.gUIManager.tutorial.NextTutorial();
						}
					}
					else
					{
						Transform selectObj = Main.gUIManager.cardList.GetCurrentSelected();
						if(selectObj == null)
							return;
						SingleCard singleCard = selectObj.GetComponent<SingleCard>();
						// A selected object without a SingleCard component skips the change and
						// the tutorial step, but the previous panel is still shown.
						if(singleCard != null)
						{
							Main.gUIManager.enhance.ChangeCard(singleCard);
							Main.gUIManager.enhance.SortCardOptionMain = Main.gUIManager.cardList.sortOption;
							Main.gUIManager.enhance.SortTypeMain = Main.gUIManager.cardList.sortType;		
							if(!Main.playerData.tutorialFinished)
							{
								Main.gUIManager.tutorial.NextTutorial();
							}
						}
					}
					Main.gUIManager.ShowPanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if(Main.gUIManager.cardList.preUIPanel == Main.gUIManager.evolvePanel)
				{
					// Same tick-mode versus single-card split as the enhance branch, applied to
					// the evolve panel.
					if(Main.gUIManager.cardList.showCheck)
					{
						if(Main.gUIManager.cardList.displayType == 3 || Main.gUIManager.cardList.displayType == 4)
						{
							Main.gUIManager.evolve.ChangeSacrificeCard(Main.gUIManager.cardList.GetCurrentSelectedTickedPartner(), null);
						
						}
						else if(Main.gUIManager.cardList.displayType == 1 || Main.gUIManager.cardList.displayType == 2)
						{
							Main.gUIManager.evolve.ChangeSacrificeCard(null, Main.gUIManager.cardList.GetCurrentSelectedTickedItem());
						
						}
						if(!Main.playerData.tutorialFinished)
						{
							Main.gUIManager.tutorial.NextTutorial();
						}
					}
					else
					{
						Transform selectObj = Main.gUIManager.cardList.GetCurrentSelected();
						if(selectObj == null)
							return;
						SingleCard singleCard = selectObj.GetComponent<SingleCard>();
						if(singleCard != null)
						{
							Main.gUIManager.evolve.ChangeCard(singleCard);
							Main.gUIManager.evolve.SortCardOptionMain = Main.gUIManager.cardList.sortOption;
							Main.gUIManager.evolve.SortTypeMain = Main.gUIManager.cardList.sortType;		
							if(!Main.playerData.tutorialFinished)
							{
								Main.gUIManager.tutorial.NextTutorial();
							}
						}
					}
					Main.gUIManager.ShowPanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if(Main.gUIManager.cardList.preUIPanel == Main.gUIManager.sellPanel)
				{
					// The sell panel is shown only when at least one partner is ticked. With none
					// ticked, confirm leaves the list open and the sell panel's cards and sort
					// settings unchanged.
					if(Main.gUIManager.cardList.GetCurrentSelectedTickedPartner().Count > 0)
					{
						Main.gUIManager.sell.ChangeCardList(Main.gUIManager.cardList.GetCurrentSelectedTickedPartner());
						Main.gUIManager.sell.SortCardOption = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.sell.SortType = Main.gUIManager.cardList.sortType;						
						Main.gUIManager.ShowPanel(Main.gUIManager.cardList.preUIPanel);
					}
				}
				else if(Main.gUIManager.cardList.preUIPanel == Main.gUIManager.cardChangePanel)
				{
					Transform selectObj = Main.gUIManager.cardList.GetCurrentSelected();
					if(selectObj == null)
						return;
					SingleCard singleCard = selectObj.GetComponent<SingleCard>();
					if(singleCard != null)
					{
						Main.gUIManager.cardChange.ChangeCard(singleCard);
						Main.gUIManager.cardChange.SortCardOption = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.cardChange.SortType = Main.gUIManager.cardList.sortType;		
					}
					
					Main.gUIManager.ShowPanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if(Main.gUIManager.cardList.preUIPanel == Main.gUIManager.partnerSelectPanel)
				{
					Transform selectObj = Main.gUIManager.cardList.GetCurrentSelected();
					if(selectObj == null)
						return;
					// If partnerSelect is null, no partner is set, yet the partner-select panel is
					// still shown.
					if(Main.gUIManager.partnerSelect != null)
					{
						SingleCard singleCard = selectObj.GetComponent<SingleCard>();
						if(singleCard != null)
						{
							// Only the partner's id and level are passed on, not the SingleCard
							// itself.
							Main.gUIManager.partnerSelect.SetPartner(singleCard.partnerInfo.partnerId, singleCard.partnerInfo.partnerLevel);
							Main.gUIManager.partnerSelect.SortCardOption = Main.gUIManager.cardList.sortOption;
							Main.gUIManager.partnerSelect.SortType = Main.gUIManager.cardList.sortType;		
						}
					}
					
					Main.gUIManager.ShowPanel(Main.gUIManager.cardList.preUIPanel);
				}
				// This check starts a new if-chain, so it is tested even after one of the branches
				// above has run. It matches only when preUIPanel is the second team panel.
				if(Main.gUIManager.cardList.preUIPanel == Main.gUIManager.secondTeamPanel)
				{
					Transform selectObj = Main.gUIManager.cardList.GetCurrentSelected();
					if(selectObj == null)
						return;
					SingleCard singleCard = selectObj.GetComponent<SingleCard>();
					Main.gUIManager.secondTeam.CardSelected(singleCard);

					// The card goes to secondTeam, while the sort settings are written to
					// secondTeamFormation.drag, split by displayType as in the first team branch.
					if(Main.gUIManager.cardList.displayType == 3 || Main.gUIManager.cardList.displayType == 4)
					{
						Main.gUIManager.secondTeamFormation.drag.SortCardOptionChar = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.secondTeamFormation.drag.SortTypeChar = Main.gUIManager.cardList.sortType;
					}
					else if(Main.gUIManager.cardList.displayType == 1 || Main.gUIManager.cardList.displayType == 2)
					{
						Main.gUIManager.secondTeamFormation.drag.SortCardOptionItem = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.secondTeamFormation.drag.SortTypeItem = Main.gUIManager.cardList.sortType;
					}
					
					Main.gUIManager.ShowPanel(Main.gUIManager.cardList.preUIPanel);
				}
				else if(Main.gUIManager.cardList.preUIPanel == Main.gUIManager.thirdTeamPanel)
				{
					Transform selectObj = Main.gUIManager.cardList.GetCurrentSelected();
					if(selectObj == null)
						return;
					SingleCard singleCard = selectObj.GetComponent<SingleCard>();
					Main.gUIManager.thirdTeam.CardSelected(singleCard);

					// The third team keeps the selection and sort settings on the same object,
					// thirdTeam and its drag.
					if(Main.gUIManager.cardList.displayType == 3 || Main.gUIManager.cardList.displayType == 4)
					{
						Main.gUIManager.thirdTeam.drag.SortCardOptionChar = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.thirdTeam.drag.SortTypeChar = Main.gUIManager.cardList.sortType;
					}
					else if(Main.gUIManager.cardList.displayType == 1 || Main.gUIManager.cardList.displayType == 2)
					{
						Main.gUIManager.thirdTeam.drag.SortCardOptionItem = Main.gUIManager.cardList.sortOption;
						Main.gUIManager.thirdTeam.drag.SortTypeItem = Main.gUIManager.cardList.sortType;
					}
					
					Main.gUIManager.ShowPanel(Main.gUIManager.cardList.preUIPanel);
				}				

			}
		}
		else 
		{
			// Cancel branch. It returns to the previous panel without copying the selection or
			// sort settings, and stays on the list if no previous panel is recorded.
			if(Main.gUIManager.cardList.preUIPanel != null)
			{					
				Main.gUIManager.ShowPanel(Main.gUIManager.cardList.preUIPanel);						
			}
		}
    }
}
