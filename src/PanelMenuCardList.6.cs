/*
 * Builds one page of a card list as a Unity coroutine, choosing partner cards when displayType is
 * 3 or item cards when it is 6. On the first page of team mode it may first add an unequip or
 * unload card. It then turns the slice of partnerCardInfos or itemCardInfos from startIndex to
 * endIndex into cards or empty placeholders, dims each card by the list mode and rule tables, and
 * ends with a paging card when the page is the last. Cards are added one per frame, and isLoading
 * keeps a second run from starting while one is in progress.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PanelMenuCardList : MonoBehaviour
{
	private IEnumerator DrawCardList()
	{
		// A call made while a page is still being built ends at once, and isLoading is cleared
		// only at the very end, so a run stopped midway leaves later calls returning here.
		if (isLoading)
		{
			yield break;
		}
		isLoading = true;
		bool showPartners = displayType != 1 && displayType == 3;
		bool showItems = displayType != 1 && displayType == 6;
		bool isTeamMode = listMode == 0;
		// Unequip and unload cards only appear on page 0 when listMode is 0; the panel checked
		// depends on m_SpecialTeam.
		if (isTeamMode && currentPage <= 0)
		{
			if (showPartners)
			{
				var pos = Main.gUIManager.teamPanel.curPos;
				if (m_SpecialTeam == SpecialTeamType.NORMAL)
				{
					if (pos != TeamSlot.None && Main.gUIManager.teamPanel.GetPartnerAt(pos) != null)
					{
						AddUnequipCard();
					}
				}
				else if (m_SpecialTeam == SpecialTeamType.TOURNAMENT)
				{
					pos = Main.gUIManager.tournamentPanel.curPos;
					if (pos != TeamSlot.None && Main.gUIManager.tournamentPanel.GetPartnerAt(pos) != null)
					{
						AddUnequipCard();
					}
				}
				else if (m_SpecialTeam == SpecialTeamType.LEAGUE)
				{
					pos = Main.gUIManager.leaguePanel.curPos;
					if (pos != TeamSlot.None && Main.gUIManager.leaguePanel.GetPartnerInPos(pos) != null)
					{
						AddUnequipCard();
					}
				}
			}
			if (showItems)
			{
				var selectedSlot = Main.gUIManager.teamPanel.selectedCardSlot;
				if (m_SpecialTeam == SpecialTeamType.NORMAL)
				{
					if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
					{
						if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
						{
							AddUnloadCard();
						}
					}
				}
				else if (m_SpecialTeam == SpecialTeamType.TOURNAMENT)
				{
					selectedSlot = Main.gUIManager.tournamentPanel.selectedCardSlot;
					if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
					{
						if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
						{
							AddTournamentUnloadCard();
							// cardsPerPage is a field, so taking one off here leaves room for the
							// unload card in the slice filled below.
							cardsPerPage -= 1;
						}
					}
				}
				else if (m_SpecialTeam == SpecialTeamType.LEAGUE_ITEM)
				{
					selectedSlot = Main.gUIManager.leaguePanel.selectedCardSlot;
					if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
					{
						if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
						{
							AddUnloadCard();
							cardsPerPage -= 1;
						}
					}
				}
			}
			yield return null;
		}
		if (showPartners)
		{
			if (currentPage > 0)
			{
				AddPrevPageCard();
				// The previous-page card takes one slot, so one fewer partner fits; for example,
				// 10 becomes 9 per page.
				cardsPerPage--;
				yield return null;
			}
			bool isLastPage = false;
			// The page ends early only if more entries remain. For example, with startIndex 20,
			// cardsPerPage 10 and 25 partners, 30 is not below 25, so endIndex is 25 and this is
			// the last page.
			if (startIndex + cardsPerPage < partnerCardInfoCount)
			{
				endIndex = startIndex + cardsPerPage;
				isLastPage = false;
			}
			else
			{
				endIndex = partnerCardInfoCount;
				isLastPage = true;
			}
			// At most one record is added, so currentPage may be at most pageRecords.Count here or
			// the index below is out of range.
			if (pageRecords.Count <= currentPage)
			{
				pageRecords.Add(new PageRecord());
			}
			pageRecords[(int)currentPage].startIndex = startIndex;
			for (var i = startIndex; i < endIndex; i++)
			{
				var entry = partnerCardInfos[i];
				// In listMode 3, invalid entries keep their position as empty placeholders rather
				// than cards.
				if (listMode == 3 && !entry.isValid)
				{
					var emptySlot = CreateEmptyPartnerSlot();
					emptySlot.index = i;
					gridElements.AddPlaceholder(emptySlot.selfGO);
				}
				else
				{
					var card = CreatePartnerCard();
					card.index = i;
					if (listMode == 1)
					{
						card.SetPartnerSource(entry.secondaryInfo);
					}
					else
					{
						card.partnerInfo = entry.info;
					}
					if (listMode == 2 && !showCheck)
					{
						card.InfoOulookLvBar.SetActive(true);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(true);
						}
						if (card.blackGO != null && entry.info.rankValue >= -68)
						{
							card.blackGO.SetActive(true);
						}
					}
					else if (listMode == 0 && !showCheck)
					{
						card.InfoOulookLvBar.SetActive(true);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}
						// In a normal team, a partner is dimmed unless its template groupId is in
						// the allowed list of rule 0.
						if (m_SpecialTeam == SpecialTeamType.NORMAL && card.partnerInfo != null && card.partnerInfo.template != null)
						{
							var rule = Main.gGlobal.configData.tables.GetPartnerRule(0u);
							bool disabled = true;
							for (int j = 0; j < rule.allowedGroupIds.Count; j++)
							{
								if (card.partnerInfo.template.groupId == rule.allowedGroupIds[j])
								{
									disabled = false;
									break;
								}
							}
							if (card.blackGO != null && disabled)
							{
								card.blackGO.SetActive(true);
							}
							// Gathers fate ids from index 1 onward of every partner in the
							// tournament panel except the one at curPos - 1, then searches the
							// card's own fate ids, also from index 1. The card stays undimmed once
							// one fate id matches; for example, with fate ids [a, b, c] and c
							// used, b leaves it disabled, then c clears it and the loop stops. A
							// card with fewer than two fate ids is never dimmed here.
							if (rule.checkFate == 1u)
							{
								List<uint> usedFateIds = new List<uint>();
								var generalInfos = Main.gUIManager.tournamentPanel.generalInfos;
								for (int k = 0; k < generalInfos.Count; k++)
								{
									if (k != Main.gUIManager.tournamentPanel.curPos - 1 && generalInfos[k].cardPosition.partnerInfo != null)
									{
										for (int m = 1; m < generalInfos[k].cardPosition.partnerInfo.template.fateIds.Count; m++)
										{
											usedFateIds.Add(generalInfos[k].cardPosition.partnerInfo.template.fateIds[m]);
										}
									}
								}
								disabled = false;
								for (int n = 1; n < card.partnerInfo.template.fateIds.Count; n++)
								{
									disabled = true;
									for (int p = 0; p < usedFateIds.Count; p++)
									{
										if (usedFateIds[p] == card.partnerInfo.template.fateIds[n])
										{
											disabled = false;
											break;
										}
									}
									if (!disabled)
									{
										break;
									}
								}
								// A partner whose template already sits in the panel from index 1
								// onward is not dimmed by the fate check.
								for (int q = 1; q < generalInfos.Count; q++)
								{
									if (generalInfos[q].cardPosition.partnerInfo != null && card.partnerInfo.templateId == generalInfos[q].cardPosition.partnerInfo.templateId)
									{
										disabled = false;
										break;
									}
								}
								if (card.blackGO != null && disabled)
								{
									card.blackGO.SetActive(true);
								}
							}
						}
					}
					else if (listMode == 6)
					{
						card.InfoOulookLvBar.SetActive(true);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(true);
						}
					}
					else
					{
						card.InfoOulookLvBar.SetActive(false);
						if (card.blackGO != null)
						{
							card.blackGO.SetActive(true);
						}
					}
					allCards.Add(card);
					if (highlightNew)
					{
						card.Highlight();
					}
					gridElements.AddCard(card.singleCardGO);
					card.ShowPartnerState(entry.stateValue, true);
					card.SetLocked(entry.locked);
					if (listMode != 4)
					{
						card.SetCheckBoxEnable(showCheck);
					}
					else
					{
						card.SetCheckBoxEnableWithoutChain(showCheck);
					}
					// When several cards may be picked, unchecked cards are disabled once the
					// limit is reached; with a limit of 5 and 5 picked, any further card is greyed
					// out.
					if (selCardNumLimit > 1 && showCheck && !card.checkBox.isChecked)
					{
						card.enableCard(curSelectCardNum < selCardNumLimit);
					}
					// In listMode 4, cards are dimmed unless their templateId appears in the
					// collection's partner ids.
					if (listMode == 4)
					{
						card.InfoOulookLvBar.SetActive(true);
						bool owned = false;
						for (int j = 0; j < Main.gCollection.partnerIds.Count; j++)
						{
							if (entry.info.templateId == Main.gCollection.partnerIds[j])
							{
								owned = true;
								break;
							}
						}
						if (card.blackGO != null && owned)
						{
							card.blackGO.SetActive(false);
						}
					}
				}
				// The grid is repositioned and moved back to its start after every entry, and the
				// one-frame yield spreads the page across frames.
				gridElements.RepositionPartners();
				gridElementsGO.transform.position = gridStartPosition;
				yield return null;
			}
			if (isLastPage)
			{
				AddListEndCard();
				yield return null;
			}
		}
		else if (showItems)
		{
			if (currentPage > 0)
			{
				// Unlike the partner branch, cardsPerPage is not reduced for this previous-page
				// card.
				AddItemPrevPageCard();
				yield return null;
			}
			bool isItemLastPage = true;
			if (startIndex + cardsPerPage < itemCardInfoCount)
			{
				endIndex = startIndex + cardsPerPage;
				isItemLastPage = false;
			}
			else
			{
				endIndex = itemCardInfoCount;
				isItemLastPage = true;
			}
			if (pageRecords.Count <= currentPage)
			{
				pageRecords.Add(new PageRecord());
			}
			pageRecords[(int)currentPage].startIndex = startIndex;
			for (var i = startIndex; i < endIndex; i++)
			{
				var entry = itemCardInfos[i];
				if (listMode == 0 && !entry.isValid)
				{
					var emptySlot = CreateEmptyItemSlot();
					emptySlot.index = i;
					gridElements.AddItemPlaceholder(emptySlot.selfGO);
				}
				else
				{
					var card = CreateItemCard();
					card.index = i;
					if (listMode == 5)
					{
						card.SetItemSource(entry.secondaryInfo);
					}
					else
					{
						card.ItemInfo = entry.info;
					}
					// In a normal team, an item is dimmed when its template typeId matches any
					// type id of item rule 0 from index 1 onward.
					if (m_SpecialTeam == SpecialTeamType.NORMAL && card.ItemInfo != null && card.ItemInfo.template != null)
					{
						var rule = Main.gGlobal.configData.tables.GetItemRule(0u);
						bool restricted = false;
						for (int j = 1; j < rule.typeIds.Count; j++)
						{
							if (card.ItemInfo.template.typeId == rule.typeIds[j])
							{
								restricted = true;
								break;
							}
						}
						if (card.blackGO != null && restricted)
						{
							card.blackGO.SetActive(true);
						}
					}
					allCards.Add(card);
					if (highlightNew)
					{
						card.Highlight();
					}
					gridElements.AddChild(card.singleCardGO);
					card.ShowItemState(entry.stateValue, false);
					card.SetLocked(entry.locked);
					card.SetItemCheckBoxEnable(showCheck);
					card.InfoOulookLvBar.SetActive(false);
					// Here the limit check starts at a limit of 1, where the partner branch needs
					// more than 1.
					if (selCardNumLimit > 0 && showCheck && !card.checkBox.isChecked)
					{
						card.EnableItemCard(curSelectCardNum < selCardNumLimit);
					}
				}
				gridElements.RepositionItems();
				gridElementsGO.transform.position = gridStartPosition;
				yield return null;
			}
			if (isItemLastPage)
			{
				// On the last item page, AddItemNextPageCard is the closing card.
				AddItemNextPageCard();
				yield return null;
			}
		}
		isLoading = false;
		// Card dragging is turned off once the page is complete.
		selectCardDrag.enabled = false;
		yield return null;
	}
}
