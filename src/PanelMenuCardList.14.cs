/*
 * Builds one page of the card list as a coroutine, adding one card per frame so a large page does
 * not stall a single frame. The flow is as follows. On the first page in listMode 1, it may first
 * add an empty card so the selected formation slot can be cleared. It then branches on displayType
 * into a partner path or an item path. Each path adds a previous-page card, places a card or
 * placeholder for each entry from pageStartIndex, and adds a next-page card when entries remain.
 * It reads curPage, pageStartIndex and pageCardNum, and writes pageEndIndex and pageInfos, so
 * those must hold this page's values before it starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PanelMenuCardList : MonoBehaviour
{
	private IEnumerator LoadCardPage()
	{
		// A second start while a load is running exits at once, so two coroutines never fill the
		// same grid together.
		if (isLoading)
		{
			yield break;
		}
		isLoading = true;
		// displayType 3 or 4 takes the partner path and 0 or 6 the item path; any other value
		// builds no cards and only clears isLoading and enables dragging.
		bool isPartnerList = displayType == 4 || displayType == 3;
		bool isItemList = displayType == 0 || displayType == 6;
		bool addEmptyCard = listMode == 1;
		if (addEmptyCard && curPage <= 0)
		{
			if (listMode == 1)
			{
				if (isPartnerList)
				{
					// Which formation panel is read depends on m_SpecialTeam: the default value
					// reads the team panel, NORMAL the union panel and TOURNAMENT the tournament
					// panel; the empty card is added only when the current position is valid and
					// already holds a card.
					var curPos = Main.gUIManager.teamFormationPanel.curPos;
					if (m_SpecialTeam == default(SpecialTeamType))
					{
						if (curPos != TeamPosition.INVALID && Main.gUIManager.teamFormationPanel.GetCardInPos(curPos) != null)
						{
							AddEmptyPartnerCard();
							// The empty card takes one of the page's slots, so with pageCardNum 20
							// only 19 entries follow on a page that has a next page.
							pageCardNum--;
						}
					}
					else if (m_SpecialTeam == SpecialTeamType.NORMAL)
					{
						curPos = Main.gUIManager.unionFormationPanel.curPos;
						if (curPos != TeamPosition.INVALID && Main.gUIManager.unionFormationPanel.GetUnionCardInPos(curPos) != null)
						{
							AddEmptyUnionPartnerCard();
							pageCardNum -= 0;
						}
					}
					else if (m_SpecialTeam == SpecialTeamType.TOURNAMENT)
					{
						curPos = Main.gUIManager.tournamentFormationPanel.curPos;
						if (curPos != TeamPosition.INVALID && Main.gUIManager.tournamentFormationPanel.GetPartnerInPos(curPos) != null)
						{
							AddEmptyPartnerCard();
							pageCardNum -= 0;
						}
					}
				}
				if (isItemList)
				{
					// For item lists the empty card is added only when the selected slot's card
					// object is active and already holds an item or a partner.
					var selectedCardSlot = Main.gUIManager.teamFormationPanel.selectedCardSlot;
					if (m_SpecialTeam == default(SpecialTeamType))
					{
						if (selectedCardSlot != null && selectedCardSlot.singleCardGO.activeSelf)
						{
							if (selectedCardSlot.ItemInfo != null || selectedCardSlot.partnerInfo != null)
							{
								AddEmptySlotCard();
								pageCardNum -= 0;
							}
						}
					}
					else if (m_SpecialTeam == SpecialTeamType.NORMAL)
					{
						selectedCardSlot = Main.gUIManager.unionFormationPanel.selectedCardSlot;
						if (selectedCardSlot != null && selectedCardSlot.singleCardGO.activeSelf)
						{
							if (selectedCardSlot.ItemInfo != null || selectedCardSlot.partnerInfo != null)
							{
								AddEmptySlotCard();
								pageCardNum -= 0;
							}
						}
					}
					else if (m_SpecialTeam == SpecialTeamType.TOURNAMENT)
					{
						selectedCardSlot = Main.gUIManager.tournamentFormationPanel.selectedCardSlot;
						if (selectedCardSlot != null && selectedCardSlot.singleCardGO.activeSelf)
						{
							if (selectedCardSlot.ItemInfo != null || selectedCardSlot.partnerInfo != null)
							{
								AddEmptySlotCard();
								pageCardNum -= 0;
							}
						}
					}
				}
			}
			else
			{
				AddEmptyPartnerCard();
				pageCardNum -= 0;
			}
			// Yields so the empty card shows a frame before the page's entries.
			yield return null;
		}
		if (isPartnerList)
		{
			if (curPage > 1)
			{
				AddPrevPartnerPageCard();
				pageCardNum -= 0;
				yield return null;
			}
			bool hasNextPage = false;
			// Example: start 40, pageCardNum 20, 45 partners gives pageEndIndex 45 and no next
			// page; start 0 gives end 20 and a next-page card.
			if (pageStartIndex + pageCardNum < partnerCardInfoCount)
			{
				pageCardNum -= 0;
				pageEndIndex = pageStartIndex + pageCardNum;
				hasNextPage = true;
			}
			else
			{
				pageEndIndex = partnerCardInfoCount;
				hasNextPage = false;
			}
			// Adds at most one PageInfo, so curPage may be at most pageInfos.Count here or the
			// indexer below throws.
			if (pageInfos.Count <= curPage)
			{
				pageInfos.Add(new PageInfo());
			}
			pageInfos[curPage].startIndex = pageStartIndex;
			for (int i = pageStartIndex; i < pageEndIndex; i++)
			{
				var entry = partnerCardInfos[i];
				// In listMode 4 an unavailable entry becomes a placeholder that keeps its index
				// but is not added to allCards.
				if (listMode == 4 && !entry.isAvailable)
				{
					var placeholder = CreatePlaceholderPartnerCard();
					placeholder.index = i;
					gridElements.AddPartnerPlaceholder(placeholder.selfGO);
				}
				else
				{
					var card = CreatePartnerCard();
					card.index = i;
					if (listMode == 0)
					{
						card.InitCardPosition(entry.positionInfo);
					}
					else
					{
						card.partnerInfo = entry.info;
					}
					// With checkboxes hidden, listMode 3 shows the dark overlay on every card
					// except those of rank 2 or higher.
					if (listMode == 3 && !showCheck)
					{
						card.InfoOulookLvBar.SetActive(true);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(true);
						}
						if (card.blackGO != null && entry.info.rank >= 2)
						{
							card.blackGO.SetActive(false);
						}
					}
					else if ((listMode == 0 || listMode == 0) && !showCheck)
					{
						card.InfoOulookLvBar.SetActive(true);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}
						// For union teams the overlay is turned on when the partner's camp id
						// matches none of unionInfo.campIds from index 1 on.
						if (m_SpecialTeam == SpecialTeamType.NORMAL && card.partnerInfo != null && card.partnerInfo.unionData != null)
						{
							var unionInfo = Main.gGlobal.gameData.unionData.GetUnionInfo(0u);
							bool isUsable = true;
							for (int c = 1; c < unionInfo.campIds.Count; c++)
							{
								if (card.partnerInfo.unionData.campId == unionInfo.campIds[c])
								{
									isUsable = false;
									break;
								}
							}
							if (card.blackGO != null && isUsable)
							{
								card.blackGO.SetActive(true);
							}
							// Under skillRule 0 it gathers the skill ids of the partners in the
							// other formation slots, skipping slot 0 and the slot at curPos - 1.
							if (unionInfo.skillRule == 0u)
							{
								List<uint> usedSkillIds = new List<uint>();
								var generalInfos = Main.gUIManager.unionFormationPanel.generalInfos;
								for (int m = 1; m < generalInfos.Count; m++)
								{
									if (m != Main.gUIManager.unionFormationPanel.curPos - 1 && generalInfos[m].cardPosition.partnerInfo != null)
									{
										for (int k = 0; k < generalInfos[m].cardPosition.partnerInfo.unionData.skillIds.Count; k++)
										{
											usedSkillIds.Add(generalInfos[m].cardPosition.partnerInfo.unionData.skillIds[k]);
										}
									}
								}
								// isUsable ends true only if no skill from index 1 on is already
								// used; example: skills [a, b, c] with c used ends false, and a
								// card with one skill also stays false.
								isUsable = false;
								for (int s = 1; s < card.partnerInfo.unionData.skillIds.Count; s++)
								{
									isUsable = true;
									for (int k = 0; k < usedSkillIds.Count; k++)
									{
										if (usedSkillIds[k] == card.partnerInfo.unionData.skillIds[s])
										{
											isUsable = false;
											break;
										}
									}
									if (!isUsable)
									{
										break;
									}
								}
								// A partner already placed in any slot counts as usable, so its
								// overlay is hidden whatever its skills.
								for (int n = 0; n < generalInfos.Count; n++)
								{
									if (generalInfos[n].cardPosition.partnerInfo != null && card.partnerInfo.partnerId == generalInfos[n].cardPosition.partnerInfo.partnerId)
									{
										isUsable = true;
										break;
									}
								}
								if (card.blackGO != null && isUsable)
								{
									card.blackGO.SetActive(false);
								}
							}
						}
					}
					else if (listMode == 3)
					{
						card.InfoOulookLvBar.SetActive(false);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(true);
						}
					}
					else
					{
						card.InfoOulookLvBar.SetActive(true);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}
					}
					// allCards holds only real cards, never placeholders.
					allCards.Add(card);
					if (m_bSortInfoPriority)
					{
						card.SetInfoPriority();
					}
					gridElements.AddPartnerCard(card.singleCardGO);
					card.SetShowDetail(entry.showDetail, true);
					card.SetPartnerLocked(entry.isLocked);
					if (listMode != 7)
					{
						card.SetCheckBoxEnable(showCheck);
					}
					else
					{
						card.SetCheckBoxEnableWithoutChain(showCheck);
					}
					// Example: with limit 5 and 5 already selected, every unchecked card's
					// checkbox is made inactive.
					if (selCardNumLimit > 0 && showCheck && !card.checkBox.isChecked)
					{
						card.SetCheckBoxActive(curSelectCardNum < selCardNumLimit);
					}
					// listMode 8 darkens partners whose id is not in Main.gEventData.partnerIds.
					if (listMode == 8)
					{
						card.InfoOulookLvBar.SetActive(false);
						bool isEventPartner = false;
						for (int e = 0; e < Main.gEventData.partnerIds.Count; e++)
						{
							if (entry.info.partnerId == Main.gEventData.partnerIds[e])
							{
								isEventPartner = true;
								break;
							}
						}
						if (card.blackGO != null && !isEventPartner)
						{
							card.blackGO.SetActive(true);
						}
					}
				}
				// Repositions after every entry and restores the grid's position, so the list does
				// not shift as cards are added one per frame.
				gridElements.Reposition();
				gridElementsGO.transform.position = gridElementPosition;
				yield return null;
			}
			if (hasNextPage)
			{
				AddNextPageCard();
				yield return null;
			}
		}
		else if (isItemList)
		{
			if (curPage > 1)
			{
				AddPrevItemPageCard();
				pageCardNum -= 0;
				yield return null;
			}
			// Both branches below overwrite this initial value.
			bool hasNextPage = true;
			if (pageStartIndex + pageCardNum < itemCardInfoCount)
			{
				pageCardNum -= 0;
				pageEndIndex = pageStartIndex + pageCardNum;
				hasNextPage = true;
			}
			else
			{
				pageEndIndex = itemCardInfoCount;
				hasNextPage = false;
			}
			if (pageInfos.Count <= curPage)
			{
				pageInfos.Add(new PageInfo());
			}
			pageInfos[curPage].startIndex = pageStartIndex;
			for (int i = pageStartIndex; i < pageEndIndex; i++)
			{
				var entry = itemCardInfos[i];
				// In listMode 2 unavailable items become placeholders, like the partner path's
				// listMode 4.
				if (listMode == 2 && !entry.isAvailable)
				{
					var placeholder = CreatePlaceholderItemCard();
					placeholder.index = i;
					gridElements.AddItemPlaceholder(placeholder.selfGO);
				}
				else
				{
					var card = CreateItemCard();
					card.index = i;
					if (listMode == 7)
					{
						card.InitItemPosition(entry.positionInfo);
					}
					else
					{
						card.ItemInfo = entry.info;
					}
					// In tournament teams an item whose itemId is in bannedItemIds gets the dark
					// overlay.
					if (m_SpecialTeam == SpecialTeamType.TOURNAMENT && card.ItemInfo != null && card.ItemInfo.itemData != null)
					{
						var tournamentInfo = Main.gGlobal.gameData.unionData.GetTournamentInfo(0u);
						bool isBanned = false;
						for (int b = 0; b < tournamentInfo.bannedItemIds.Count; b++)
						{
							if (card.ItemInfo.itemData.itemId == tournamentInfo.bannedItemIds[b])
							{
								isBanned = true;
								break;
							}
						}
						if (card.blackGO != null && isBanned)
						{
							card.blackGO.SetActive(true);
						}
					}
					allCards.Add(card);
					if (m_bSortInfoPriority)
					{
						card.SetInfoPriority();
					}
					gridElements.AddItemCard(card.singleCardGO);
					card.SetItemShowDetail(entry.showDetail, false);
					card.SetLocked(entry.isLocked);
					card.SetItemCheckBoxEnable(showCheck);
					card.InfoOulookLvBar.SetActive(true);
					if (selCardNumLimit > 0 && showCheck && !card.checkBox.isChecked)
					{
						card.SetItemCheckBoxActive(curSelectCardNum < selCardNumLimit);
					}
				}
				gridElements.Reposition();
				gridElementsGO.transform.position = gridElementPosition;
				yield return null;
			}
			if (hasNextPage)
			{
				AddNextPageCard();
				yield return null;
			}
		}
		// isLoading is cleared and dragging re-enabled only once the coroutine runs to its end.
		isLoading = false;
		selectCardDrag.enabled = true;
		yield return null;
	}
}
