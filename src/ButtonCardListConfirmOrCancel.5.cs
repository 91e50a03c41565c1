/*
 * Handles clicks on the card list's confirm and cancel buttons. On confirm, it checks which panel
 * opened the list through Main.gUIManager.currTab.preUIPanel. It hands that panel's UI the current
 * selection, copies the list's sortOption and sortType back to it, and returns to the panel's
 * frame through a transfer helper. Some branches also move the tutorial on or clear it. On cancel,
 * it only closes the list back to the opening panel. Everything depends on currTab and its
 * preUIPanel being set before the click.
 */
using UnityEngine;

public class ButtonCardListConfirmOrCancel : MonoBehaviour {

	/// <summary>
	/// Set per button instance: true delivers the selection to the opening panel, false only closes
	/// the list.
	/// </summary>
	public bool isConfirm;
	private void OnClick()
	{
		if (isConfirm)
		{
			// With no opening panel recorded, a confirm click does nothing, because each branch
			// needs preUIPanel to know where to deliver and return.
			if (Main.gUIManager.currTab.preUIPanel != null)
			{
				if (Main.gUIManager.currTab.preUIPanel == Main.gUIManager.gachaCardUIPanel)
				{
					// A null selection returns before any call, so the list stays open and no sort
					// is saved.
					Transform selectT = Main.gUIManager.currTab.GetCurrentSelected();
					if (selectT == null)
						return;
					SingleCard card = selectT.GetComponent<SingleCard>();									
					Main.gUIManager.gachaUI.ComposeCardClicked(card);
					// CardTabWithFilter and CardTab save to the character sort slots. Because
					// CardTab is matched here first, only CardAndItemTab reaches the item slots
					// below.
					if (Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.CardTabWithFilter || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.CardTab)
					{
						Main.gUIManager.gachaUI.drag.SortCardOptionChar = Main.gUIManager.currTab.sortOption;
						Main.gUIManager.gachaUI.drag.SortTypeChar = Main.gUIManager.currTab.sortType;
					} else if (Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.CardTab || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.CardAndItemTab) {
						Main.gUIManager.gachaUI.drag.SortCardOptionItem = Main.gUIManager.currTab.sortOption;
						Main.gUIManager.gachaUI.drag.SortTypeItem = Main.gUIManager.currTab.sortType;
					}
					// Returns to the opening panel in the background frame only after the card and
					// sort have been handed over.
					Main.gUIManager.UITransferHelperToBkFrame(Main.gUIManager.currTab.preUIPanel);
				} else if (Main.gUIManager.currTab.preUIPanel == Main.gUIManager.mainPanel) {
					// In tick-box mode the ticked entries are read. Otherwise the single
					// highlighted card is used.
					if (Main.gUIManager.currTab.showCheck)
					{
						// Default and CardAndItemTab pass ticked partners. Default is matched here
						// first, so only ItemTab reaches the ticked-items call below.
						if (Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.Default || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.CardAndItemTab)
						{
							Main.gUIManager.mainUI.ImproveMMCardClicked(Main.gUIManager.currTab.GetCurrentSelectedTickedPartner(), null);
						} else if (Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.Default || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.ItemTab)
						{
							Main.gUIManager.mainUI.ImproveMMCardClicked(null, Main.gUIManager.currTab.GetCurrentSelectedTickedItems());
						}
						
						// During the tutorial, a confirmed material choice advances the tutorial
						// to its next material step.
						if (!Main.tutorialMan.tutorialCompleted)
						{
							Main.gUIManager.tutorialUI.NextTutorialMaterial();
						}
					} else {
						Transform selectT = Main.gUIManager.currTab.GetCurrentSelected();
						if (selectT == null)
							return;
						SingleCard card = selectT.GetComponent<SingleCard>();
						if (card != null)
						{
							Main.gUIManager.mainUI.ImproveMMClicked(card);
							Main.gUIManager.mainUI.SortCardOptionMain = Main.gUIManager.currTab.sortOption;
							Main.gUIManager.mainUI.SortTypeMain = Main.gUIManager.currTab.sortType;
							if (!Main.tutorialMan.tutorialCompleted)
							{
								Main.gUIManager.tutorialUI.NextTutorialBase();
							}
						}
					}
					// Runs even when the selected object has no SingleCard, so the list closes
					// without anything being delivered.
					Main.gUIManager.UITransferHelperToMainFrame(Main.gUIManager.currTab.preUIPanel);
				}else if(Main.gUIManager.currTab.preUIPanel==Main.gUIManager.mainMissionUIPanel)
				{
					if (Main.gUIManager.currTab.showCheck)
					{						
						// CharacterTab or ItemTab pass ticked characters, and CardTab or Default
						// pass the ticked item. Any other display type passes nothing, but the
						// tutorial step and transfer below still run.
						if(Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.CharacterTab || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.ItemTab)
						{
							Main.gUIManager.missionMainUI.RewardClicked(Main.gUIManager.currTab.GetCurrentSelectedTickedCharacter(),null);
						}else if(Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.CardTab || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.Default)
						{
							Main.gUIManager.missionMainUI.RewardClicked(null, Main.gUIManager.currTab.GetCurrentSelectedTickedItem());
						}
						
						if (!Main.tutorialMan.tutorialCompleted)
						{
							// In this branch the tutorial is force-cleared rather than advanced to
							// a next step.
							Main.gUIManager.tutorialUI.ForceClearTutorial();
						}
					}else{
						Transform selectT = Main.gUIManager.currTab.GetCurrentSelected();
						if (selectT == null)
							return;
						SingleCard card = selectT.GetComponent<SingleCard>();
						if (card != null)
						{
							Main.gUIManager.missionMainUI.RewardClicked(card);
							Main.gUIManager.missionMainUI.SortCardOptionMain = Main.gUIManager.currTab.sortOption;
							Main.gUIManager.missionMainUI.SortTypeMain = Main.gUIManager.currTab.sortType;
							if (!Main.tutorialMan.tutorialCompleted)
							{
								// The single-card reward path advances the tutorial one step,
								// unlike the ticked path above, which clears it.
								Main.gUIManager.tutorialUI.NextTutorial();
							}
						}
					}
					// Returns to the mission frame whether or not a reward was delivered in the
					// branches above.
					Main.gUIManager.UITransferHelperToMissionFrame(Main.gUIManager.currTab.preUIPanel);
				} else if (Main.gUIManager.currTab.preUIPanel == Main.gUIManager.depotUIPanel) {
					// The depot confirms only when at least one index is ticked. With none,
					// nothing is passed, no sort is saved and the list stays open.
					if (Main.gUIManager.currTab.GetSelectedTickedIndex().Count > 0)
					{
						Main.gUIManager.depotMainUI.StorageClicked(Main.gUIManager.currTab.GetSelectedTickedIndex());
						Main.gUIManager.depotMainUI.SortCardOption = Main.gUIManager.currTab.sortOption;
						Main.gUIManager.depotMainUI.SortType = Main.gUIManager.currTab.sortType;
						Main.gUIManager.UITransferHelperToPopupFrame(Main.gUIManager.currTab.preUIPanel);
					}
				} else if (Main.gUIManager.currTab.preUIPanel == Main.gUIManager.gMGachaChooseCharForCa) {
					Transform selectT = Main.gUIManager.currTab.GetCurrentSelected();
					if (selectT == null)
						return;
					SingleCard card = selectT.GetComponent<SingleCard>();
					if (card != null)
					{
						// The character is passed first, and the sort settings are stored on the
						// same chooser afterwards.
						Main.gUIManager.gMGachaUIChooseCharForCa.CharacterClicked(card);
						Main.gUIManager.gMGachaUIChooseCharForCa.SortCardOption = Main.gUIManager.currTab.sortOption;
						Main.gUIManager.gMGachaUIChooseCharForCa.SortType = Main.gUIManager.currTab.sortType;
					}
					// The popup transfer happens even when the selected object has no SingleCard.
					Main.gUIManager.UITransferHelperToPopupFrame (Main.gUIManager.currTab.preUIPanel);
				} else if (Main.gUIManager.currTab.preUIPanel == Main.gUIManager.adventuresListUIPanel) {
					Transform selectT = Main.gUIManager.currTab.GetCurrentSelected();
					if (selectT == null)
						return;
					
					// If the adventures list UI is missing, nothing is delivered, but the list
					// still returns to the event frame below.
					if(Main.gUIManager.adventuresListUI!=null){
						
						SingleCard card = selectT.GetComponent<SingleCard>();
						if (card != null)
						{
							// Only the partner id and star count are passed here, not the
							// SingleCard itself.
							Main.gUIManager.adventuresListUI.ObjectClicked(card.partnerInfo.partnerId, card.partnerInfo.partnerStar);
							Main.gUIManager.adventuresListUI.SortCardOption = Main.gUIManager.currTab.sortOption;
							Main.gUIManager.adventuresListUI.SortType = Main.gUIManager.currTab.sortType;
							
						}
					}
					Main.gUIManager.UITransferHelperToEventFrame (Main.gUIManager.currTab.preUIPanel);
				}
				
				// This is a separate if, not part of the chain above. It is tested after any
				// branch there has run, and an early return above skips it.
				if (Main.gUIManager.currTab.preUIPanel == Main.gUIManager.chooseBossChooseUIPanel) {
					Transform selectT = Main.gUIManager.currTab.GetCurrentSelected();
					if (selectT == null)
						return;					
					SingleCard card = selectT.GetComponent<SingleCard>();
					Main.gUIManager.chooseBossChooseUI.ObjectClicked(card);
					// CardTab or FriendTab save to the character sort slots, and Default or
					// ItemTabWithFilter save to the item slots. Other types save no sort.
					if (Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.CardTab || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.FriendTab)
					{
						Main.gUIManager.chooseBossUI.drag.SortCardOptionChar = Main.gUIManager.currTab.sortOption;
						Main.gUIManager.chooseBossUI.drag.SortTypeChar = Main.gUIManager.currTab.sortType;
					} else if (Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.Default || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.ItemTabWithFilter) {
						Main.gUIManager.chooseBossUI.drag.SortCardOptionItem = Main.gUIManager.currTab.sortOption;
						Main.gUIManager.chooseBossUI.drag.SortTypeItem = Main.gUIManager.currTab.sortType;
					}
					Main.gUIManager.UITransferHelperToBkFrame(Main.gUIManager.currTab.preUIPanel);
				} else if (Main.gUIManager.currTab.preUIPanel == Main.gUIManager.gMChooseAddFriendMainPanel) {
					Transform selectT = Main.gUIManager.currTab.GetCurrentSelected();
					if (selectT == null)
						return;					
					SingleCard card = selectT.GetComponent<SingleCard>();
					Main.gUIManager.gMChooseAddFriendMainUI.ChooseFirendClicked(card);
					// FriendTab or Default save to the character slots. Default is matched here
					// first, so only CardTab reaches the item slots below.
					if (Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.FriendTab || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.Default)
					{
						Main.gUIManager.gMChooseAddFriendMainUI.drag.SortCardOptionChar = Main.gUIManager.currTab.sortOption;
						Main.gUIManager.gMChooseAddFriendMainUI.drag.SortTypeChar = Main.gUIManager.currTab.sortType;
					}else if (Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.Default || Main.gUIManager.currTab.displayType == MenuTabList.DisplayType.CardTab)
					{
						Main.gUIManager.gMChooseAddFriendMainUI.drag.SortCardOptionItem = Main.gUIManager.currTab.sortOption;
						Main.gUIManager.gMChooseAddFriendMainUI.drag.SortTypeItem = Main.gUIManager.currTab.sortType;
					}
					Main.gUIManager.UITransferHelperToFriendFrame(Main.gUIManager.currTab.preUIPanel);
				}
			}
		} else {
			// Cancel passes no selection and saves no sort. It only closes the list back to the
			// opening panel, or does nothing if none is recorded.
			if (Main.gUIManager.currTab.preUIPanel != null) 
			{
				Main.gUIManager.UITransferToCloseCardList(Main.gUIManager.currTab.preUIPanel);
			}
		}
		
	}

}
