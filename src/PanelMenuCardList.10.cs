/*
 * Builds one slice of a scrollable card grid as a Unity coroutine, yielding a frame after each
 * entry so cards appear one at a time. It reads either partnerCardInfos or itemCardInfos,
 * depending on displayType. Each entry gets a card from GetCardPosition or GetEmptyCardPosition,
 * has its data, dimming overlay, lock, selection and check box set, and is added to gridElements.
 * The shared fields batchStart, batchOffset, batchEnd, batchIndex and batches track which slice is
 * shown, and isLoading stops a second run while one is in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelMenuCardList : MonoBehaviour
{
	private IEnumerator LoadCardBatch()
	{
		// A call made while a batch is still loading ends at once without changing any state,
		// because the flag is cleared only at the end of a full run.
		if (this.isLoading)
		{
			yield break;
		}
		this.isLoading = true;
		// Partner cards are shown only when displayType is 3, so the first test adds nothing;
		// displayType 4 and 5 both give false.
		bool showPartners = this.displayType != 4 && this.displayType == 3;
		// Item cards are shown only when displayType is 7; any other value skips both branches and
		// goes straight to clearing isLoading.
		bool showItems = this.displayType != 1 && this.displayType == 7;
		bool isSelectMode = this.listMode == 1;
		// In select mode with batchIndex zero or below, the selected card is removed and
		// batchOffset drops by one, with a frame yielded before either branch runs.
		if (isSelectMode && this.batchIndex <= 0)
		{
			this.RemoveSelectedCard();
			this.batchOffset -= 1;
			yield return null;
		}
		if (showPartners)
		{
			// From batchIndex 2 upward, the previous batch is released before new entries are
			// built.
			if (this.batchIndex > 1)
			{
				this.ReleasePreviousBatch();
				this.batchOffset--;
				yield return null;
			}
			bool hasMore = true;
			// The slice end is batchStart plus the reduced offset while batchStart plus the offset
			// stays under the total; otherwise it is clamped to partnerCardInfoCount. Example:
			// start 20, offset 10, count 25 gives 30, which is not below 25, so the end is 25 and
			// hasMore is false.
			if (this.batchStart + this.batchOffset < this.partnerCardInfoCount)
			{
				this.batchOffset--;
				this.batchEnd = this.batchStart + this.batchOffset;
				hasMore = true;
			}
			else
			{
				this.batchEnd = this.partnerCardInfoCount;
				hasMore = false;
			}
			// A BatchInfo is appended only when there is no slot for batchIndex yet, so revisiting
			// an index reuses its record; this relies on batchIndex never exceeding batches.Count.
			if (this.batches.Count <= this.batchIndex)
			{
				this.batches.Add(new PanelMenuCardList.BatchInfo());
			}
			this.batches[this.batchIndex].startIndex = this.batchStart;
			for (int i = this.batchStart; i < this.batchEnd; i++)
			{
				var cardInfo = this.partnerCardInfos[i];
				// In listMode 0, an invalid entry becomes an empty placeholder and skips all card
				// setup, including allCards.
				if (this.listMode == 0 && !cardInfo.isValid)
				{
					CardPositon emptyPosition = this.GetEmptyCardPosition();
					emptyPosition.index = i;
					this.gridElements.AddPlaceholder(emptyPosition.selfGO);
				}
				else
				{
					CardPositon cardPosition = this.GetCardPosition();
					cardPosition.index = i;
					if (this.listMode == 3)
					{
						cardPosition.SetCardData(cardInfo.cardData);
					}
					else
					{
						cardPosition.partnerInfo = cardInfo.info;
					}
					// listMode 8 without check boxes shows the level bar and dims each card except
					// those whose maxLv is 47 or more.
					if (this.listMode == 8 && !this.showCheck)
					{
						cardPosition.InfoOulookLvBar.SetActive(true);
						if (cardPosition.blackGO != null)
						{
							cardPosition.blackGO.SetActive(true);
						}
						if (cardPosition.blackGO != null && cardInfo.info.maxLv >= 47)
						{
							cardPosition.blackGO.SetActive(false);
						}
					}
					else if ((this.listMode == 0 || this.listMode == 1) && !this.showCheck)
					{
						cardPosition.InfoOulookLvBar.SetActive(false);
						if (cardPosition.blackGO != null)
						{
							cardPosition.blackGO.SetActive(false);
						}
						// For a normal team in listMode 0 or 1, a card whose config groupId is not
						// among team 0's memberIds is dimmed.
						if (this.m_SpecialTeam == SpecialTeamType.NORMAL && cardPosition.partnerInfo != null && cardPosition.partnerInfo.config != null)
						{
							var team = Main.gGlobal.playerData.teamData.GetTeam(0u);
							bool notInTeam = true;
							for (int j = 0; j < team.memberIds.Count; j++)
							{
								if (cardPosition.partnerInfo.config.groupId == team.memberIds[j])
								{
									notInTeam = false;
									break;
								}
							}
							if (cardPosition.blackGO != null && notInTeam)
							{
								cardPosition.blackGO.SetActive(true);
							}
							// When team 0 has guid 0, fateIds are collected from every
							// TournamentTeamPanel slot that holds a card, except the slot at
							// curPos minus one.
							if (team.guid == 0u)
							{
								List<uint> usedIds = new List<uint>();
								for (int k = 0; k < Main.gUIManager.TournamentTeamPanel.generalInfos.Count; k++)
								{
									if (k != (int)Main.gUIManager.TournamentTeamPanel.curPos - 1 && Main.gUIManager.TournamentTeamPanel.generalInfos[k].cardPosition.partnerInfo != null)
									{
										for (int m = 0; m < Main.gUIManager.TournamentTeamPanel.generalInfos[k].cardPosition.partnerInfo.config.fateIds.Count; m++)
										{
											usedIds.Add(Main.gUIManager.TournamentTeamPanel.generalInfos[k].cardPosition.partnerInfo.config.fateIds[m]);
										}
									}
								}
								bool blocked = false;
								// Fate ids are checked from index 1. blocked ends false once one
								// of them is found in usedIds, true if the card has more than one
								// fate id and none is found, and stays false with one fate id or
								// none.
								for (int j = 1; j < cardPosition.partnerInfo.config.fateIds.Count; j++)
								{
									blocked = true;
									for (int m = 0; m < usedIds.Count; m++)
									{
										if (usedIds[m] == cardPosition.partnerInfo.config.fateIds[j])
										{
											blocked = false;
											break;
										}
									}
									if (!blocked)
									{
										break;
									}
								}
								// A card whose cardId already sits in any slot is blocked,
								// whatever the fate check gave.
								for (int k = 0; k < Main.gUIManager.TournamentTeamPanel.generalInfos.Count; k++)
								{
									if (Main.gUIManager.TournamentTeamPanel.generalInfos[k].cardPosition.partnerInfo != null && cardPosition.partnerInfo.cardId == Main.gUIManager.TournamentTeamPanel.generalInfos[k].cardPosition.partnerInfo.cardId)
									{
										blocked = true;
										break;
									}
								}
								if (cardPosition.blackGO != null && blocked)
								{
									cardPosition.blackGO.SetActive(true);
								}
							}
						}
					}
					else if (this.listMode == 7)
					{
						// listMode 7 starts undimmed here; the used-card check further down may
						// dim it again.
						cardPosition.InfoOulookLvBar.SetActive(false);
						if (cardPosition.blackGO != null)
						{
							cardPosition.blackGO.SetActive(false);
						}
					}
					else
					{
						// Every other case, including modes 0, 1 and 8 with check boxes shown,
						// shows the level bar and dims the card.
						cardPosition.InfoOulookLvBar.SetActive(true);
						if (cardPosition.blackGO != null)
						{
							cardPosition.blackGO.SetActive(true);
						}
					}
					this.allCards.Add(cardPosition);
					if (this.swapDisplay)
					{
						cardPosition.SwapPartnerInfo();
					}
					this.gridElements.AddElement(cardPosition.singleCardGO);
					cardPosition.SetPartnerSelected(cardInfo.selected, false);
					cardPosition.SetLocked(cardInfo.locked);
					// listMode 8 sets the check box through SetCheckBoxEnableWithoutChain; other
					// modes use SetCheckBoxVisible.
					if (this.listMode != 8)
					{
						cardPosition.SetCheckBoxVisible(this.showCheck);
					}
					else
					{
						cardPosition.SetCheckBoxEnableWithoutChain(this.showCheck);
					}
					// With a limit above one, unchecked cards stay draggable only while
					// curSelectCardNum is below selCardNumLimit; a limit of 3 with 3 selected
					// disables drag on the rest.
					if (this.selCardNumLimit > 1 && this.showCheck && !cardPosition.checkBox.isChecked)
					{
						cardPosition.SetDragEnabled(this.curSelectCardNum < this.selCardNumLimit);
					}
					if (this.listMode == 7)
					{
						cardPosition.InfoOulookLvBar.SetActive(true);
						bool notUsed = true;
						// Used card ids are compared from index 1, so a card that matches only the
						// first entry stays undimmed.
						for (int j = 1; j < Main.gCardRecord.usedCardIds.Count; j++)
						{
							if (cardInfo.info.cardId == Main.gCardRecord.usedCardIds[j])
							{
								notUsed = false;
								break;
							}
						}
						if (cardPosition.blackGO != null && !notUsed)
						{
							cardPosition.blackGO.SetActive(true);
						}
					}
				}
				// After each entry the grid is repositioned and moved back to gridStartPosition,
				// then one frame is yielded.
				this.gridElements.Reposition();
				this.gridElementsGO.transform.position = this.gridStartPosition;
				yield return null;
			}
			if (hasMore)
			{
				this.ShowLoadMore();
				yield return null;
			}
		}
		else if (showItems)
		{
			if (this.batchIndex > 1)
			{
				this.ReleasePreviousBatch();
				this.batchOffset--;
				yield return null;
			}
			bool reachedEnd = false;
			// The same slice rule as the partner branch applies, against itemCardInfoCount;
			// reachedEnd is the inverse of hasMore.
			if (this.batchStart + this.batchOffset < this.itemCardInfoCount)
			{
				this.batchOffset--;
				this.batchEnd = this.batchStart + this.batchOffset;
				reachedEnd = false;
			}
			else
			{
				this.batchEnd = this.itemCardInfoCount;
				reachedEnd = true;
			}
			if (this.batches.Count <= this.batchIndex)
			{
				this.batches.Add(new PanelMenuCardList.BatchInfo());
			}
			this.batches[this.batchIndex].startIndex = this.batchStart;
			for (int i = this.batchStart; i < this.batchEnd; i++)
			{
				var itemInfo = this.itemCardInfos[i];
				// In listMode 5, invalid items become placeholders added through AddElement rather
				// than AddPlaceholder.
				if (this.listMode == 5 && !itemInfo.isValid)
				{
					CardPositon emptyPosition = this.GetEmptyCardPosition();
					emptyPosition.index = i;
					this.gridElements.AddElement(emptyPosition.selfGO);
				}
				else
				{
					CardPositon itemPosition = this.GetCardPosition();
					itemPosition.index = i;
					if (this.listMode == 0)
					{
						itemPosition.SetItemData(itemInfo.cardData);
					}
					else
					{
						itemPosition.ItemInfo = itemInfo.info;
					}
					// For a tournament team, items whose config id is missing from item team 0's
					// itemIds are dimmed.
					if (this.m_SpecialTeam == SpecialTeamType.TOURNAMENT && itemPosition.ItemInfo != null && itemPosition.ItemInfo.config != null)
					{
						var itemTeam = Main.gGlobal.playerData.teamData.GetItemTeam(0u);
						bool notInTeam = true;
						for (int j = 0; j < itemTeam.itemIds.Count; j++)
						{
							if (itemPosition.ItemInfo.config.id == itemTeam.itemIds[j])
							{
								notInTeam = false;
								break;
							}
						}
						if (itemPosition.blackGO != null && notInTeam)
						{
							itemPosition.blackGO.SetActive(true);
						}
					}
					this.allCards.Add(itemPosition);
					if (this.swapDisplay)
					{
						itemPosition.swapInfo();
					}
					this.gridElements.AddElement(itemPosition.singleCardGO);
					itemPosition.SetSelected(itemInfo.selected, false);
					itemPosition.SetItemLocked(itemInfo.locked);
					itemPosition.SetCheckBoxEnable(this.showCheck);
					itemPosition.InfoOulookLvBar.SetActive(true);
					// Item drag limiting applies when the limit is above zero, where the partner
					// branch needs a limit above one.
					if (this.selCardNumLimit > 0 && this.showCheck && !itemPosition.checkBox.isChecked)
					{
						itemPosition.SetItemDragEnabled(this.curSelectCardNum < this.selCardNumLimit);
					}
				}
				this.gridElements.Refresh();
				this.gridElementsGO.transform.position = this.gridStartPosition;
				yield return null;
			}
			if (!reachedEnd)
			{
				this.ShowLoadMore();
				yield return null;
			}
		}
		// Cleared here so that a later call can load the next batch.
		this.isLoading = false;
		// selectCardDrag is switched off at the end of every run that got past the isLoading
		// check, even when displayType matched neither branch.
		this.selectCardDrag.enabled = false;
		yield return null;
	}
}
