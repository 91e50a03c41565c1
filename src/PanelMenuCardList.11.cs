/*
 * Fills the card grid with one page of either partner cards (displayType 6) or item cards
 * (displayType 1 or 2), yielding a frame after each card so a page is built across several frames.
 * The isLoading flag blocks a second run until the page is done, and the end of the run re-enables
 * dragging. For each index from beginPos to endPos, an entry is either served from a pool with
 * only its index and grid cell updated, or built as a new card that is configured, added to
 * allCards and placed in the grid. pageMarks records where each page starts in the info list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataLook;
using Res;

public partial class PanelMenuCardList : MonoBehaviour 
{
	public IEnumerator DisplayCardList()
	{		
		// A call made while a page is still loading ends at once, without touching the grid.
		if (isLoading) yield break;
		isLoading = true;
		// Holds only when displayType is 6.
		bool displayTypeUseSinglePartner = displayType != 2 && displayType == 6;
		bool displayTypeIsTeamOrChangeTeam = displayType == 1 || displayType == 2;
		bool listModeIsOperTeam = listMode == 1;
		// In list mode 1 on page 0 or 1, the other dialog is closed, the page size shrinks by one,
		// and a frame passes before any card is built.
		if (listModeIsOperTeam && curPage <= 1)
		{
			OnClickCloseotherDialog();
			demandPage -= 1;
			yield return null;
		}

		if (displayTypeUseSinglePartner)
		{
			// Past the first page, the page is prepared and the page size shrinks by one more.
			if (curPage > 0)
			{
				PreparePartnerPage();
				demandPage--;
				yield return null;
			}

			// Clamps the page end to the list size: with beginPos 20 and demandPage 10, a count of
			// 25 gives endPos 25, while a count of 40 gives 30.
			if (beginPos + demandPage < partnerCardInfoCount)
			{
				endPos = beginPos + demandPage;
			}
			else
			{
				endPos = partnerCardInfoCount;
			}

			// Adds at most one mark per run, so curPage must not be beyond pageMarks.Count or the
			// indexing below throws.
			if (pageMarks.Count <= curPage)
			{
				pageMarks.Add(new PageMark());
			}
			pageMarks[curPage].beginPos = beginPos;

			for (int i = beginPos; i < endPos; i++)
			{
				var entry = partnerCardInfos[i];
				// Pooled partner cards get only a new index and a reused grid cell, with none of
				// the setup below.
				if (listMode == 8 && !entry.isReused)
				{
					var pooledCard = TakePooledPartnerCard();
					pooledCard.index = i;
					gridElements.ReuseCell(pooledCard.selfGO);
				}
				else
				{
					var newCard = CreatePartnerCard();
					newCard.index = i;
					if (listMode == 1)
					{
						newCard.InitCardSqlInfo(entry.sqlInfo);
					}
					else
					{
						newCard.partnerInfo = entry.info;
					}

					// Without check boxes in mode 7, a card is darkened only when its quality is 8
					// or more.
					if (listMode == 7 && !showCheck)
					{
						newCard.InfoOulookLvBar.SetActive(false);
						if (newCard.blackGO != null)
						{
							newCard.blackGO.SetActive(false);
						}
						if (newCard.blackGO != null && entry.info.quality >= 8)
						{
							newCard.blackGO.SetActive(true);
						}
					}
					else if (listMode == 0 && !showCheck)
					{
						newCard.InfoOulookLvBar.SetActive(false);
						if (newCard.blackGO != null)
						{
							newCard.blackGO.SetActive(false);
						}

						// For a tournament team, the oulooks of partners in every other slot
						// (curPos is skipped) are gathered, and the card is darkened if it shares
						// any of them.
						if (m_SpecialTeam == ItemTeamTypes.TOURNAMENT && newCard.partnerInfo != null && newCard.partnerInfo.partnerSqlInfo != null)
						{
							var rule = Main.gGlobal.gameData.tournamentData.GetPartnerRule(1u);
							if (rule.ruleType == 1u)
							{
								List<uint> usedOulooks = new List<uint>();
								for (int j = 0; j < Main.gUIManager.tournamentTeam.generalInfos.Count; j++)
								{
									if (j != Main.gUIManager.tournamentTeam.curPos && Main.gUIManager.tournamentTeam.generalInfos[j].cardPosition.partnerInfo != null)
									{
										for (int k = 0; k < Main.gUIManager.tournamentTeam.generalInfos[j].cardPosition.partnerInfo.partnerSqlInfo.oulooks.Count; k++)
										{
											usedOulooks.Add(Main.gUIManager.tournamentTeam.generalInfos[j].cardPosition.partnerInfo.partnerSqlInfo.oulooks[k]);
										}
									}
								}

								bool selectable = true;
								// The outer loop stops at the first clash, so selectable ends
								// false exactly when one exists; a card with no oulooks stays
								// selectable.
								for (int j = 0; j < newCard.partnerInfo.partnerSqlInfo.oulooks.Count; j++)
								{
									selectable = true;
									for (int k = 0; k < usedOulooks.Count; k++)
									{
										if (usedOulooks[k] == newCard.partnerInfo.partnerSqlInfo.oulooks[j])
										{
											selectable = false;
											break;
										}
									}
									if (!selectable)
									{
										break;
									}
								}

								// This test covers every slot, curPos included, so a partner whose
								// master template is already anywhere on the team is darkened.
								for (int j = 0; j < Main.gUIManager.tournamentTeam.generalInfos.Count; j++)
								{
									if (Main.gUIManager.tournamentTeam.generalInfos[j].cardPosition.partnerInfo != null
										&& newCard.partnerInfo.masterPartnerTemplateID == Main.gUIManager.tournamentTeam.generalInfos[j].cardPosition.partnerInfo.masterPartnerTemplateID)
									{
										selectable = false;
										break;
									}
								}

								if (newCard.blackGO != null && !selectable)
								{
									newCard.blackGO.SetActive(true);
								}
							}
						}
					}
					else if (listMode == 8)
					{
						newCard.InfoOulookLvBar.SetActive(false);
						if (newCard.blackGO != null)
						{
							newCard.blackGO.SetActive(false);
						}
					}
					else
					{
						newCard.InfoOulookLvBar.SetActive(true);
						if (newCard.blackGO != null)
						{
							newCard.blackGO.SetActive(false);
						}
					}

					allCards.Add(newCard);
					// Red points are set only once the panel is ready.
					if (isReady)
					{
						newCard.SetRedPointComponent();
					}
					gridElements.AddOneNoRelocateCell(newCard.singleCardGO);
					newCard.ChandeCardModel(entry.cardModel, false);
					newCard.SetLockState(entry.isLocked);
					if (listMode != 1)
					{
						newCard.CardSelectedCtrl(showCheck);
					}
					else
					{
						newCard.CardSelectedCtrlInTeam(showCheck);
					}

					// Once curSelectCardNum reaches the limit, unchecked boxes are disabled: a
					// limit of 3 with 3 chosen passes false.
					if (selCardNumLimit > 0 && showCheck && !newCard.checkBox.isChecked)
					{
						newCard.SetCheckboxActiveState(curSelectCardNum < selCardNumLimit);
					}

					// Runs after the branches above, so in mode 7 a partner missing from the skill
					// list loses any darkening from the quality test.
					if (listMode == 7)
					{
						newCard.InfoOulookLvBar.SetActive(false);
						bool isSkillPartner = false;
						for (int j = 0; j < Main.skillManager.skillInfo.Count; j++)
						{
							if (entry.info.masterPartnerTemplateID == Main.skillManager.skillInfo[j])
							{
								isSkillPartner = true;
								break;
							}
						}
						if (newCard.blackGO != null && !isSkillPartner)
						{
							newCard.blackGO.SetActive(false);
						}
					}
				}

				// Relayout and a frame yield per card spread the page over one frame per entry.
				gridElements.RelacateElements();
				gridElementsGO.transform.position = showCardListPosition;
				yield return null;
			}
		}
		else if (displayTypeIsTeamOrChangeTeam)
		{
			// Item pages are prepared only past the second page, and the page size is not reduced
			// here.
			if (curPage > 1)
			{
				PrepareItemPage();
				yield return null;
			}

			if (beginPos + demandPage < itemCardInfoCount)
			{
				endPos = beginPos + demandPage;
			}
			else
			{
				endPos = itemCardInfoCount;
			}

			if (pageMarks.Count <= curPage)
			{
				pageMarks.Add(new PageMark());
			}
			pageMarks[curPage].beginPos = beginPos;

			for (int i = beginPos; i < endPos; i++)
			{
				var entry = itemCardInfos[i];
				// Pooled item cards likewise get only an index and a reused cell.
				if (listMode == 2 && !entry.isReused)
				{
					var pooledCard = TakePooledItemCard();
					pooledCard.index = i;
					gridElements.ReuseItemCell(pooledCard.selfGO);
				}
				else
				{
					var newCard = CreateItemCard();
					newCard.index = i;
					if (listMode == 1)
					{
						newCard.InitItemSqlInfo(entry.sqlInfo);
					}
					else
					{
						newCard.ItemInfo = entry.info;
					}

					// In a tournament, an item card is darkened unless its template ID is in the
					// list of item rule 0; an empty list darkens every card.
					if (m_SpecialTeam == ItemTeamTypes.TOURNAMENT && newCard.ItemInfo != null && newCard.ItemInfo.itemSqlInfo != null)
					{
						var rule = Main.gGlobal.gameData.tournamentData.GetItemRule(0u);
						bool notAllowed = true;
						for (int j = 0; j < rule.itemIDs.Count; j++)
						{
							if (newCard.ItemInfo.itemSqlInfo.templateID == rule.itemIDs[j])
							{
								notAllowed = false;
								break;
							}
						}
						if (newCard.blackGO != null && notAllowed)
						{
							newCard.blackGO.SetActive(true);
						}
					}

					allCards.Add(newCard);
					if (isReady)
					{
						newCard.SetItemRedPoint();
					}
					gridElements.AddItemCell(newCard.singleCardGO);
					newCard.ChangeItemModel(entry.cardModel, true);
					newCard.SetLocked(entry.isLocked);
					newCard.ItemSelectedCtrl(showCheck);
					newCard.InfoOulookLvBar.SetActive(true);
					// Here the limit must exceed 1 before boxes are disabled.
					if (selCardNumLimit > 1 && showCheck && !newCard.checkBox.isChecked)
					{
						newCard.SetCheckboxActiveState(curSelectCardNum < selCardNumLimit);
					}
				}

				gridElements.RelacateElements();
				gridElementsGO.transform.position = showCardListPosition;
				yield return null;
			}
		}

		// Clearing the flag lets the next page load, and dragging resumes.
		isLoading = false;
		selectCardDrag.enabled = true;
		yield return null;
	}
}
