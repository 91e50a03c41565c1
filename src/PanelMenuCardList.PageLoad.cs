/*
 * Builds one page of the card list as a coroutine, yielding a frame after each button or card so
 * the grid fills gradually. On the first page in normal mode it may first add a remove card, then
 * lists partners or items from the index range set by pageStartIndex and pageCardCount. Each added
 * button takes one slot from pageCardCount. The page's start index is recorded in pageInfos, and a
 * next-page button is added when entries remain. Finishing clears isLoading and turns
 * selectCardDrag back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PanelMenuCardList : MonoBehaviour 
{
	private IEnumerator LoadCardPage()
	{
		// isLoading is set before the first yield, so a second start during a load exits here
		// instead of adding a second set of cards to the same grid.
		if (this.isLoading)
		{
			yield break;
		}
		this.isLoading = true;
		// Display types 3, 4, 5 and 7 list partners and 0, 1, 2 and 8 list items, as the screens
		// that open the list and its confirm button number them. Any other value adds no cards
		// and only resets the flags at the end.
		bool showPartners = (this.displayType == 3 || this.displayType == 4 || this.displayType == 5 || this.displayType == 7);
		bool showItems = (this.displayType == 0 || this.displayType == 1 || this.displayType == 2 || this.displayType == 8);
		bool isNormalMode = (this.listMode == 0);
		// The remove card appears only on page 0 in list mode 0, and it uses up one slot. For
		// example, with pageCardCount 20, a remove card leaves room for 19 cards.
		if (isNormalMode && this.curPageIndex <= 0)
		{
			if (showPartners)
			{
				int curPos = Main.gUIManager.teamPanel.curPos;
				if (this.m_SpecialTeam == SpecialTeam.NONE)
				{
					// curPos names the team position being edited; the remove card is offered only
					// when that position already holds a partner.
					if (curPos != TeamPosition.NONE && Main.gUIManager.teamPanel.GetPartnerInPos(curPos) != null)
					{
						this.AddRemoveCard();
						this.pageCardCount--;
					}
				}
				else if (this.m_SpecialTeam == SpecialTeam.TOURNAMENT)
				{
					curPos = Main.gUIManager.tournamentTeamPanel.curPos;
					if (curPos != TeamPosition.NONE && Main.gUIManager.tournamentTeamPanel.GetPartnerInPos(curPos) != null)
					{
						this.AddRemoveCard();
						this.pageCardCount--;
					}
				}
				else if (this.m_SpecialTeam == SpecialTeam.PVP)
				{
					curPos = Main.gUIManager.pvpTeamPanel.curPos;
					if (curPos != TeamPosition.NONE && Main.gUIManager.pvpTeamPanel.GetPartnerInPos(curPos) != null)
					{
						this.AddRemoveCard();
						this.pageCardCount--;
					}
				}
			}
			if (showItems)
			{
				var selectedSlot = Main.gUIManager.teamPanel.selectedCardSlot;
				if (this.m_SpecialTeam == SpecialTeam.NONE)
				{
					// For items, the team panel's selected slot must be visible and hold either an
					// item or a partner before a remove card is offered.
					if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
					{
						if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
						{
							this.AddRemoveCard();
							this.pageCardCount--;
						}
					}
				}
				else if (this.m_SpecialTeam == SpecialTeam.TOURNAMENT)
				{
					selectedSlot = Main.gUIManager.tournamentTeamPanel.selectedCardSlot;
					if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
					{
						if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
						{
							this.AddRemoveCard();
							this.pageCardCount--;
						}
					}
				}
				else if (this.m_SpecialTeam == SpecialTeam.PVP)
				{
					selectedSlot = Main.gUIManager.pvpTeamPanel.selectedCardSlot;
					if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
					{
						if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
						{
							this.AddRemoveCard();
							this.pageCardCount--;
						}
					}
				}
			}
			yield return null;
		}
		if (showPartners)
		{
			// On any page after the first, the previous-page button takes one slot.
			if (this.curPageIndex > 0)
			{
				this.AddPrevPageButton();
				this.pageCardCount--;
				yield return null;
			}
			bool hasMore = false;
			// Example: start 0, pageCardCount 20 and 50 partners gives 0 + 20 < 50, so one more
			// slot goes to the next-page button and the page ends at 19. With 15 partners the page
			// ends at 15 and gets no next button.
			if (this.pageStartIndex + this.pageCardCount < this.partnerCardInfoCount)
			{
				this.pageCardCount--;
				this.pageEndIndex = this.pageStartIndex + this.pageCardCount;
				hasMore = true;
			}
			else
			{
				this.pageEndIndex = this.partnerCardInfoCount;
				hasMore = false;
			}
			// A pageInfos entry is added the first time a page index is reached. curPageIndex must
			// not be more than one past the last entry, or the indexing below throws.
			if (this.pageInfos.Count <= this.curPageIndex)
			{
				this.pageInfos.Add(new PanelMenuCardList.PageInfo());
			}
			this.pageInfos[this.curPageIndex].startIndex = this.pageStartIndex;
			for (int i = this.pageStartIndex; i < this.pageEndIndex; i++)
			{
				var cardInfo = this.partnerCardInfos[i];
				// In list mode 3, entries are slots. Unfilled slots get an empty-slot object that
				// is placed in the grid but not added to allCards.
				if (this.listMode == 3 && !cardInfo.isFilled)
				{
					var emptySlot = this.CreateEmptySlot();
					emptySlot.index = i;
					this.gridElements.AddChild(emptySlot.selfGO);
				}
				else
				{
					var card = this.CreateSingleCard();
					card.index = i;
					if (this.listMode == 3)
					{
						card.SetInfo(cardInfo.slotInfo);
					}
					else
					{
						card.partnerInfo = cardInfo.info;
					}
					// In list mode 4, the dimming overlay marks partners at level 100 or above.
					if (this.listMode == 4 && !this.showCheck)
					{
						card.InfoOulookLvBar.SetActive(true);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}
						if (card.blackGO != null && cardInfo.info.level >= 100)
						{
							card.blackGO.SetActive(true);
						}
					}
					else if ((this.listMode == 0 || this.listMode == 1) && !this.showCheck)
					{
						card.InfoOulookLvBar.SetActive(true);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}
						// In a tournament, a partner whose id is not in the allowed list of pack
						// rule 0 is dimmed.
						if (this.m_SpecialTeam == SpecialTeam.TOURNAMENT && card.partnerInfo != null && card.partnerInfo.config != null)
						{
							var packRule = Main.gGlobal.tournamentData.packRules.GetPackRule(0U);
							bool isBlocked = true;
							for (int j = 0; j < packRule.allowedPartnerIds.Count; j++)
							{
								if (card.partnerInfo.config.partnerId == packRule.allowedPartnerIds[j])
								{
									isBlocked = false;
									break;
								}
							}
							if (card.blackGO != null && isBlocked)
							{
								card.blackGO.SetActive(true);
							}
							// Under limit type 1, tags are gathered from partners at the other
							// tournament positions; curPos is compared against j + 1, so positions
							// count from 1.
							if (packRule.limitType == 1U)
							{
								List<uint> usedTags = new List<uint>();
								for (int j = 0; j < Main.gUIManager.tournamentTeamPanel.generalInfos.Count; j++)
								{
									if (j != Main.gUIManager.tournamentTeamPanel.curPos - 1 && Main.gUIManager.tournamentTeamPanel.generalInfos[j].cardPosition.partnerInfo != null)
									{
										for (int k = 0; k < Main.gUIManager.tournamentTeamPanel.generalInfos[j].cardPosition.partnerInfo.config.tags.Count; k++)
										{
											usedTags.Add(Main.gUIManager.tournamentTeamPanel.generalInfos[j].cardPosition.partnerInfo.config.tags[k]);
										}
									}
								}
								isBlocked = false;
								// isBlocked ends true only if every tag of the card is already
								// used. For example, with tags {A, B} and used {A}, B is free, so
								// the card is not blocked; with used {A, B} it is. A card with no
								// tags is never blocked here.
								for (int j = 0; j < card.partnerInfo.config.tags.Count; j++)
								{
									isBlocked = false;
									for (int k = 0; k < usedTags.Count; k++)
									{
										if (usedTags[k] == card.partnerInfo.config.tags[j])
										{
											isBlocked = true;
											break;
										}
									}
									if (!isBlocked)
									{
										break;
									}
								}
								// A partner already on the tournament team is exempt from the tag
								// check. This can only skip the dimming below; an overlay already
								// turned on by the allowed-id check stays on.
								for (int j = 0; j < Main.gUIManager.tournamentTeamPanel.generalInfos.Count; j++)
								{
									if (Main.gUIManager.tournamentTeamPanel.generalInfos[j].cardPosition.partnerInfo != null && card.partnerInfo.uid == Main.gUIManager.tournamentTeamPanel.generalInfos[j].cardPosition.partnerInfo.uid)
									{
										isBlocked = false;
										break;
									}
								}
								if (card.blackGO != null && isBlocked)
								{
									card.blackGO.SetActive(true);
								}
							}
						}
					}
					else if (this.listMode == 2)
					{
						card.InfoOulookLvBar.SetActive(true);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}
					}
					else
					{
						card.InfoOulookLvBar.SetActive(false);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}
					}
					// Only real cards go into allCards; empty slots never do.
					this.allCards.Add(card);
					if (this.isSwapped)
					{
						card.swapInfo();
					}
					this.gridElements.AddChild(card.singleCardGO);
					card.SetSelected(cardInfo.isSelected, false);
					card.SetLocked(cardInfo.isLocked);
					// List mode 6 enables the check box through the variant without chain.
					if (this.listMode != 6)
					{
						card.SetCheckBoxEnable(this.showCheck);
					}
					else
					{
						card.SetCheckBoxEnableWithoutChain(this.showCheck);
					}
					// Once curSelectCardNum reaches selCardNumLimit, unchecked cards are disabled
					// and checked ones keep their state. For example, with limit 5 and 5 selected,
					// each new unchecked card gets enableCard(false).
					if (this.selCardNumLimit > 0 && this.showCheck && !card.checkBox.isChecked)
					{
						card.enableCard(this.curSelectCardNum < this.selCardNumLimit);
					}
					if (this.listMode == 6)
					{
						card.InfoOulookLvBar.SetActive(true);
						// The overlay is turned on when the partner's uid is found in
						// availablePartnerUids.
						bool isUnavailable = true;
						for (int j = 0; j < Main.gUIDataManager.availablePartnerUids.Count; j++)
						{
							if (cardInfo.info.uid == Main.gUIDataManager.availablePartnerUids[j])
							{
								isUnavailable = false;
								break;
							}
						}
						if (card.blackGO != null && !isUnavailable)
						{
							card.blackGO.SetActive(true);
						}
					}
				}
				// The grid is repositioned and moved back to gridStartPosition after every entry,
				// with one frame yielded per entry.
				this.gridElements.Reposition();
				this.gridElementsGO.transform.position = this.gridStartPosition;
				yield return null;
			}
			if (hasMore)
			{
				this.AddNextPageButton();
				yield return null;
			}
		}
		else if (showItems)
		{
			if (this.curPageIndex > 0)
			{
				this.AddPrevPageButton();
				this.pageCardCount--;
				yield return null;
			}
			bool hasMore = false;
			if (this.pageStartIndex + this.pageCardCount < this.itemCardInfoCount)
			{
				this.pageCardCount--;
				this.pageEndIndex = this.pageStartIndex + this.pageCardCount;
				hasMore = true;
			}
			else
			{
				this.pageEndIndex = this.itemCardInfoCount;
				hasMore = false;
			}
			if (this.pageInfos.Count <= this.curPageIndex)
			{
				this.pageInfos.Add(new PanelMenuCardList.PageInfo());
			}
			this.pageInfos[this.curPageIndex].startIndex = this.pageStartIndex;
			for (int i = this.pageStartIndex; i < this.pageEndIndex; i++)
			{
				var cardInfo = this.itemCardInfos[i];
				if (this.listMode == 3 && !cardInfo.isFilled)
				{
					var emptySlot = this.CreateEmptySlot();
					emptySlot.index = i;
					this.gridElements.AddChild(emptySlot.selfGO);
				}
				else
				{
					var card = this.CreateSingleCard();
					card.index = i;
					if (this.listMode == 3)
					{
						card.SetInfo(cardInfo.slotInfo);
					}
					else
					{
						card.ItemInfo = cardInfo.info;
					}
					// Tournament item cards are dimmed when their item id is not in the allowed
					// item list of pack rule 0. This runs in every list mode, unlike the partner
					// checks.
					if (this.m_SpecialTeam == SpecialTeam.TOURNAMENT && card.ItemInfo != null && card.ItemInfo.config != null)
					{
						var packRule = Main.gGlobal.tournamentData.packRules.GetPackRule(0U);
						bool isBlocked = true;
						for (int j = 0; j < packRule.allowedItemIds.Count; j++)
						{
							if (card.ItemInfo.config.itemId == packRule.allowedItemIds[j])
							{
								isBlocked = false;
								break;
							}
						}
						if (card.blackGO != null && isBlocked)
						{
							card.blackGO.SetActive(true);
						}
					}
					this.allCards.Add(card);
					if (this.isSwapped)
					{
						card.swapInfo();
					}
					this.gridElements.AddChild(card.singleCardGO);
					card.SetSelected(cardInfo.isSelected, false);
					card.SetLocked(cardInfo.isLocked);
					card.SetCheckBoxEnable(this.showCheck);
					// Item cards always hide the level bar, even when a card is shown.
					card.InfoOulookLvBar.SetActive(false);
					if (this.selCardNumLimit > 0 && this.showCheck && !card.checkBox.isChecked)
					{
						card.enableCard(this.curSelectCardNum < this.selCardNumLimit);
					}
				}
				this.gridElements.Reposition();
				this.gridElementsGO.transform.position = this.gridStartPosition;
				yield return null;
			}
			if (hasMore)
			{
				this.AddNextPageButton();
				yield return null;
			}
		}
		// Any displayType outside both groups reaches this point directly, having added at most
		// the remove card.
		this.isLoading = false;
		this.selectCardDrag.enabled = true;
		yield return null;
	}
}
