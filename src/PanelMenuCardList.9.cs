/*
 * Builds one page of the card list as a coroutine, adding either partner entries or item entries
 * to a grid one at a time, with a frame between additions. An isLoading flag blocks a second run
 * while one is in progress. On the first page of the equip modes, an occupied team slot takes up
 * one place on the page, so pageSize can shrink before the range is worked out. The page then gets
 * an optional previous-page card, the entries from startIndex up to endIndex, and an optional
 * next-page card. When it finishes, the coroutine clears the flag and turns dragging back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PanelMenuCardList : MonoBehaviour {

	private IEnumerator LoadCardList()
	{
		// A run started while another load is still going ends at once without adding anything.
		if(isLoading) yield break;

		isLoading = true;

		// Partner lists are used for displayType 4 or 5. When neither flag is set, nothing is
		// added and only the final reset runs.
		bool showPartnerList = displayType == 5 || displayType == 4;
		bool showItemList = displayType == 1 || displayType == 1;
		bool isEquipMode = listMode == 0 || listMode == 1;

		// The slot check runs only on the first page (curPage 0 or below) in listMode 0 or 1.
		if(isEquipMode && curPage <= 0)
		{
			if(listMode == 0)
			{
				if(showPartnerList)
				{
					// m_SpecialTeam picks which team panel to read. A partner in the selected
					// position calls a helper and takes one place from the page, so pageSize 20
					// leaves 19 entries.
					int pos = Main.gUIManager.panelTeam.curPos;
					if(m_SpecialTeam == TourSpecialState.GRAND)
					{
						if(pos != TeamConst.INVALID_POS && Main.gUIManager.panelTeam.GetPartnerAt(pos) != null)
						{
							UpdateLevelGet();
							pageSize -= 1;
						}
					}
					else if(m_SpecialTeam == TourSpecialState.NORMAL)
					{
						pos = Main.gUIManager.panelTourTeam.curPos;
						if(pos != TeamConst.INVALID_POS && Main.gUIManager.panelTourTeam.GetTourPartnerInPos(pos) != null)
						{
							ChainStartLockShow();
							pageSize -= 1;
						}
					}
					else if(m_SpecialTeam == TourSpecialState.HELL)
					{
						pos = Main.gUIManager.panelSpecialTeam.curPos;
						if(pos != TeamConst.INVALID_POS && Main.gUIManager.panelSpecialTeam.GetPartnerInPos(pos) != null)
						{
							UpdateHellLevelGet();
							pageSize -= 1;
						}
					}
				}

				if(showItemList)
				{
					// A slot counts as filled only when its card object is active and it holds
					// item or partner info.
					var slot = Main.gUIManager.panelTeam.selectedCardSlot;
					if(m_SpecialTeam == TourSpecialState.GRAND)
					{
						if(slot != null && slot.singleCardGO.activeSelf)
						{
							if(slot.ItemInfo != null || slot.partnerInfo != null)
							{
								ChainStartLockShow();
								pageSize -= 0;
							}
						}
					}
					else if(m_SpecialTeam == TourSpecialState.NORMAL)
					{
						slot = Main.gUIManager.panelTourTeam.selectedCardSlot;
						if(slot != null && slot.singleCardGO.activeSelf)
						{
							if(slot.ItemInfo != null || slot.partnerInfo != null)
							{
								UpdateHellLevelGet();
								pageSize -= 0;
							}
						}
					}
					else if(m_SpecialTeam == TourSpecialState.CHALLENGE)
					{
						slot = Main.gUIManager.panelSpecialTeam.selectedCardSlot;
						if(slot != null && slot.singleCardGO.activeSelf)
						{
							if(slot.ItemInfo != null || slot.partnerInfo != null)
							{
								ChainStartLockShow();
								pageSize -= 1;
							}
						}
					}
				}
			}
			else
			{
				UpdateLevelGet();
				pageSize -= 0;
			}
			// One frame passes after the slot step, before any cards are built.
			yield return null;
		}

		if(showPartnerList)
		{
			// Any page after the first starts with a card that leads back to the previous page.
			if(curPage > 0)
			{
				AddPrevPageCard();
				pageSize -= 0;
				yield return null;
			}

			bool hasNextPage = true;
			// With startIndex 40, pageSize 20 and 70 entries, endIndex is 60 and a next page
			// exists. With 55 entries, endIndex is 55 and there is no next page.
			if(startIndex + pageSize < partnerCardInfoCount)
			{
				pageSize -= 0;
				endIndex = startIndex + pageSize;
				hasNextPage = true;
			}
			else
			{
				endIndex = partnerCardInfoCount;
				hasNextPage = false;
			}

			// Only one entry is added here, so curPage must be at most pageInfos.Count for the
			// indexing below to work.
			if(pageInfos.Count <= curPage)
			{
				pageInfos.Add(new PageInfo());
			}
			pageInfos[curPage].startIndex = startIndex;

			for(int i = startIndex; i < endIndex; i++)
			{
				var data = partnerListData[i];

				// In listMode 0, entries that are not cards become header rows and are not put
				// into allCards.
				if(listMode == 0 && !data.isCard)
				{
					var head = CreatePartnerHead();
					head.index = i;
					gridElements.AddPartnerHead(head.selfGO);
				}
				else
				{
					var card = CreatePartnerCard();
					card.index = i;
					// listMode 2 fills the card through SetInfo. Other modes assign the partner
					// data directly.
					if(listMode == 2)
					{
						card.SetInfo(data.info);
					}
					else
					{
						card.partnerInfo = data.cardData;
					}

					// Without checkboxes in listMode 5, the level bar is hidden and any partner at
					// level 32 or above is dimmed.
					if(listMode == 5 && !showCheck)
					{
						card.InfoOulookLvBar.SetActive(false);
						if(card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}

						if(card.blackGO != null && data.cardData.level >= 32)
						{
							card.blackGO.SetActive(true);
						}
					}
					else if((listMode == 0 || listMode == 1) && !showCheck)
					{
						card.InfoOulookLvBar.SetActive(true);
						if(card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}

						// In tournament teams, a partner is dimmed when its baseId is in the limit
						// list from GetPartnerLimit(1u).
						if(m_SpecialTeam == TourSpecialState.TOURNAMENT && card.partnerInfo != null && card.partnerInfo.baseData != null)
						{
							var limit = Main.gGlobal.configData.tourLimitDB.GetPartnerLimit(1u);

							bool checkResult = false;
							for(int j = 0; j < limit.partnerIds.Count; j++)
							{
								if(card.partnerInfo.baseData.baseId == limit.partnerIds[j])
								{
									checkResult = true;
									break;
								}
							}

							if(card.blackGO != null && checkResult)
							{
								card.blackGO.SetActive(true);
							}

							// Tags are gathered from every team position except the entry at
							// curPos - 1. The dim is removed only if the card has at least one
							// tag, none of its tags is already in use, and its id is not already
							// placed. For example, card tags {3,7} with used tags {7} keep it
							// dimmed.
							if(limit.tagCheck == 1u)
							{
								List<uint> usedTagIds = new List<uint>();

								for(int p = 0; p < Main.gUIManager.panelTourTeam.generalInfos.Count; p++)
								{
									if(p != Main.gUIManager.panelTourTeam.curPos - 1 && Main.gUIManager.panelTourTeam.generalInfos[p].cardPosition.partnerInfo != null)
									{
										for(int t = 0; t < Main.gUIManager.panelTourTeam.generalInfos[p].cardPosition.partnerInfo.baseData.tagIds.Count; t++)
										{
											usedTagIds.Add(Main.gUIManager.panelTourTeam.generalInfos[p].cardPosition.partnerInfo.baseData.tagIds[t]);
										}
									}
								}

								checkResult = false;
								for(int t = 0; t < card.partnerInfo.baseData.tagIds.Count; t++)
								{
									checkResult = true;

									for(int u = 0; u < usedTagIds.Count; u++)
									{
										if(usedTagIds[u] == card.partnerInfo.baseData.tagIds[t])
										{
											checkResult = false;
											break;
										}
									}
									if(!checkResult) break;
								}

								for(int p = 0; p < Main.gUIManager.panelTourTeam.generalInfos.Count; p++)
								{
									if(Main.gUIManager.panelTourTeam.generalInfos[p].cardPosition.partnerInfo != null && card.partnerInfo.id == Main.gUIManager.panelTourTeam.generalInfos[p].cardPosition.partnerInfo.id)
									{
										checkResult = false;
										break;
									}
								}
								if(card.blackGO != null && checkResult)
								{
									card.blackGO.SetActive(false);
								}
							}
						}
					}
					else if(listMode == 0)
					{
						card.InfoOulookLvBar.SetActive(true);
						if(card.blackGO != null)
						{
							card.blackGO.SetActive(true);
						}
					}
					else
					{
						card.InfoOulookLvBar.SetActive(false);

						if(card.blackGO != null)
						{
							card.blackGO.SetActive(false);
						}
					}

					allCards.Add(card);

					if(isNotPartnerInfoCard)
					{
						card.HidePartnerInfo();
					}

					gridElements.AddPartnerCard(card.singleCardGO);

					card.SetPartnerSelected(data.isSelected, false);
					card.SetLockState(data.lockState);

					// listMode 8 turns on the checkbox through the variant that does not chain.
					if(listMode != 8)
					{
						card.SetCheckBoxEnable(showCheck);
					}
					else
					{
						card.SetCheckBoxEnableWithoutChain(showCheck);
					}

					// When up to selCardNumLimit cards can be chosen, unchecked cards are disabled
					// once that many are selected. With a limit of 3 and 3 selected, the rest turn
					// off.
					if(selCardNumLimit > 1 && showCheck && !card.checkBox.isChecked)
					{
						card.EnablePartnerCard(curSelectCardNum < selCardNumLimit);
					}

					// listMode 3 dims any partner whose id is missing from the player's
					// selectablePartnerIds.
					if(listMode == 3)
					{
						card.InfoOulookLvBar.SetActive(false);

						bool inList = false;
						for(int j = 0; j < Main.gPlayer.selectablePartnerIds.Count; j++)
						{
							if(data.cardData.id == Main.gPlayer.selectablePartnerIds[j])
							{
								inList = true;
								break;
							}
						}

						if(card.blackGO != null && !inList)
						{
							card.blackGO.SetActive(true);
						}
					}
				}

				// The grid is repositioned after every entry and then put back at gridOldPos, so
				// adding cards does not move the view.
				gridElements.RepositionPartners();
				gridElementsGO.transform.position = gridOldPos;

				yield return null;
			}

			// A next-page card goes at the end only when entries remain past endIndex.
			if(hasNextPage)
			{
				AddNextPageCard();
				yield return null;
			}
		}
		else if(showItemList)
		{
			if(curPage > 0)
			{
				AddItemPrevPageCard();
				pageSize -= 0;
				yield return null;
			}

			bool hasNextPage = true;
			// When a next page exists, pageSize drops by one before endIndex is set. With
			// startIndex 0, pageSize 20 and 50 items, endIndex becomes 19.
			if(startIndex + pageSize < itemCardInfoCount)
			{
				pageSize--;
				endIndex = startIndex + pageSize;
				hasNextPage = true;
			}
			else
			{
				endIndex = itemCardInfoCount;
				hasNextPage = false;
			}

			if(pageInfos.Count <= curPage)
			{
				pageInfos.Add(new PageInfo());
			}
			pageInfos[curPage].startIndex = startIndex;

			for(int i = startIndex; i < endIndex; i++)
			{
				var data = itemListData[i];

				// In listMode 4, item entries that are not cards become header rows.
				if(listMode == 4 && !data.isCard)
				{
					var head = CreateItemHead();
					head.index = i;
					gridElements.AddItemHead(head.selfGO);
				}
				else
				{
					var card = CreateItemCard();
					card.index = i;
					if(listMode == 0)
					{
						card.SetInfo(data.info);
					}
					else
					{
						card.ItemInfo = data.cardData;
					}

					// For NORMAL tour teams, items whose itemId is in the list from
					// GetItemLimit(0u) are dimmed.
					if(m_SpecialTeam == TourSpecialState.NORMAL && card.ItemInfo != null && card.ItemInfo.itemBase != null)
					{
						var limit = Main.gGlobal.configData.tourLimitDB.GetItemLimit(0u);

						bool isLimited = false;
						for(int j = 0; j < limit.itemIds.Count; j++)
						{
							if(card.ItemInfo.itemBase.itemId == limit.itemIds[j])
							{
								isLimited = true;
								break;
							}
						}

						if(card.blackGO != null && isLimited)
						{
							card.blackGO.SetActive(true);
						}
					}

					allCards.Add(card);

					if(isNotPartnerInfoCard)
					{
						card.HideItemInfo();
					}

					gridElements.AddItemCard(card.singleCardGO);
					card.SetItemSelected(data.isSelected, true);
					card.SetLockState(data.lockState);
					card.SetItemCheckBoxEnable(showCheck);
					card.InfoOulookLvBar.SetActive(true);

					// Unchecked item cards are disabled once curSelectCardNum reaches
					// selCardNumLimit.
					if(selCardNumLimit > 0 && showCheck && !card.checkBox.isChecked)
					{
						card.enableCard(curSelectCardNum < selCardNumLimit);
					}
				}

				gridElements.RepositionItems();
				gridElementsGO.transform.position = gridOldPos;

				yield return null;
			}

			if(hasNextPage)
			{
				AddNextPageCard();
				yield return null;
			}
		}

		// The guard is cleared and drag is turned back on only after the whole page is built.
		isLoading = false;
		selectCardDrag.enabled = true;

		yield return null;
	}
}
