/*
 * Builds the card list panel's visible cards step by step as a Unity coroutine, spreading the work
 * over frames with one card added per frame. SetInfo uses the shared isLoading flag so that only
 * one load runs at a time. It picks partner or beast data from displayType and clears earlier
 * cards when reloading or loading a later batch. It then fills the slice from cardInfoIndex up to
 * cardInfoEndIndex of partnerCardInfos or itemCardInfos into gridElements and records the slice
 * start in loadedCards. listMode decides how each card is filled and whether blackGO is shown,
 * m_SpecialTeam brings in PVP team membership, and LoadMoreCards is called when the source has
 * entries past the slice.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using XD;

public partial class PanelMenuCardList : MonoBehaviour
{
	/// <summary>
	/// Each yield return null waits one frame. The method reads cardInfoIndex, cardCurIndex,
	/// loaderSize, listMode, displayType, showCheck and m_SpecialTeam as they stand when it starts,
	/// and writes loaderSize and cardInfoEndIndex.
	/// </summary>
	public IEnumerator SetInfo()
	{
        // A second start while a load is running returns at once without touching isLoading, so
        // only the running instance clears the flag at its end.
        if (isLoading)
        {
            yield break;
        }
        isLoading = true;
        // displayType 4 selects partner cards and 1 or 8 select beast item cards. Any other value
        // skips both loading branches and only resets the flags.
        bool ispartner = (displayType == 4);
        bool isBeast = ((displayType == 1) || (displayType == 8));
		bool isReload = listMode == 1;
		// Cards are cleared here only when a reload starts at the first batch (cardCurIndex 0 or
		// 1). Later batches are trimmed inside the branches below.
		if (isReload && cardCurIndex <= 1)
		{
                if (listMode == 0)
                {
                    if (ispartner)
                    {   
                        // In the default team (m_SpecialTeam 0), the partner card at the selected
                        // position is removed unless that position is the hero's.
                        int curSelectID = Main.gUIManager.heroShow.curPos;
                        if (m_SpecialTeam == 0)
                        {
                            if (curSelectID != Defines.CARD_ID_HERO)
                            {
                                if (Main.gUIManager.heroShow.GetPartnerInPos(curSelectID) != null)
                                {
                                    RemoveSelectedPartnerCard();
                                }
                            }
                        }
                        else if (m_SpecialTeam == PVPManager.PartnerTeam.TOURNAMENT)
                        {
                            int tourNamentCurPos = Main.gUIManager.PvpHeroShow.curPos;
                            if (tourNamentCurPos != Defines.CARD_ID_HERO)
                            {
                                if (Main.gUIManager.PvpHeroShow.GetPartnerInPos(tourNamentCurPos) != null)
                                {
                                    RemovePvpSelectedPartnerCard();
                                    // loaderSize is a field, so this decrement also carries into
                                    // later batches.
                                    loaderSize -= 1;
                                }
                            }
                        }
                        else if (m_SpecialTeam == PVPManager.PartnerTeam.COIN){
                            int curSelectedPos = Main.gUIManager.CoinpvpHeroShow.curPos;
                            if (curSelectedPos != Defines.CARD_ID_HERO)
                            {
                                if (Main.gUIManager.CoinpvpHeroShow.GetPartnerInPos(curSelectedPos) != null)
                                {
                                    RemovePvpSelectedPartnerCard();
                                    loaderSize -= 1;
                                }
                            }
                        }
                    }
                    if (isBeast)
                    {        
                        // The selected slot counts as filled only when its card object is active
                        // and it holds an item or a partner.
                        var selectedSlot = Main.gUIManager.heroShow.selectedCardSlot;
                        if (m_SpecialTeam == 0)
                        {
                            if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
                            {
                                if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
                                {
                                    RemoveLoadedCard();
                                    loaderSize -= 1;
                                }
                            }
                        }
                        else if (m_SpecialTeam == PVPManager.PartnerTeam.NORMAL)
                        {
                            selectedSlot = Main.gUIManager.PvpHeroShow.selectedCardSlot;
                            if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
                            {
                                if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
                                {
                                    RemoveLoadedCard();
                                }
                            }

                        }
                        else if (m_SpecialTeam == PVPManager.PartnerTeam.COIN)
                        {
                            selectedSlot = Main.gUIManager.CoinpvpHeroShow.selectedCardSlot;
                           
                            if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
                            {
                                if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
                                {
                                    RemoveLoadedCard();
                                    loaderSize -= 1;
                                }
                            }
                        }
                    }
                }
				else
				{
                    // This removes a loaded card through RemoveLoadedCard and loads one card fewer
                    // in this batch.
                    RemoveLoadedCard();
                    loaderSize -= 1;
				}
				// Yields one frame between clearing the old cards and adding the new ones.
				yield return null;
		}

		if (ispartner)
		{
			// Batches after the second drop the earlier partner cards before the next slice is
			// added.
			if (cardCurIndex > 1)
			{
				RemoveLoadedPartnerCard();
				yield return null;
			}
			bool hasMoreCards = true;
			// With cardInfoIndex 20 and loaderSize 10, a count of 40 gives an end of 30 with more
			// cards to come. A count of 25 gives an end of 25 and no further batch.
			if (cardInfoIndex + loaderSize < partnerCardInfoCount)
			{
				cardInfoEndIndex = cardInfoIndex + loaderSize;
			}
			else
			{
				cardInfoEndIndex = partnerCardInfoCount;
				hasMoreCards = false;
			}
			// Only one entry is appended, so cardCurIndex must not exceed loadedCards.Count, or
			// the indexing on the next line throws.
			if (loadedCards.Count <= cardCurIndex)
			{
				loadedCards.Add(new PanelMenuCardList.LoadedCardInfo());
			}
			loadedCards[cardCurIndex].startIndex = cardInfoIndex;
			for (int i = cardInfoIndex; i < cardInfoEndIndex; i++)
			{
				var cardData = partnerCardInfos[i];
				// In listMode 4, cards not hidden from the card book get the small single-card
				// view. Hidden ones fall through to the full card.
				if (listMode == 4 && !cardData.hideInCardBook)
				{
					var partnerSilInfo = AddPartnerSingleCardInfo();
					partnerSilInfo.index = i;
					gridElements.AddSingleDragScrollView(partnerSilInfo.selfGO);
				}
				else
				{
					var partnerCardInfo = AddCardInfo();
					partnerCardInfo.index = i;
					// listMode 0 fills the card from cardInfo, and every other mode assigns the
					// partner info directly.
					if (listMode == 0)
					{
						partnerCardInfo.SetCardInfo(cardData.cardInfo);
					}
					else
					{
						partnerCardInfo.partnerInfo = cardData.info;
					}
					// In listMode 5 without checkboxes, blackGO is shown on every card except
					// those of level 94 and up.
					if (listMode == 5 && !showCheck)
					{
						partnerCardInfo.InfoOulookLvBar.SetActive(false);
						if (partnerCardInfo.blackGO != null)
						{
							partnerCardInfo.blackGO.SetActive(true);
						}
						if (partnerCardInfo.blackGO != null && cardData.info.level >= 94)
						{
							partnerCardInfo.blackGO.SetActive(false);
						}
					}
					else if (listMode == 0 && !showCheck)
					{
						partnerCardInfo.InfoOulookLvBar.SetActive(true);
						if (partnerCardInfo.blackGO != null)
						{
							partnerCardInfo.blackGO.SetActive(false);
						}
						// For the PVP normal team, team info 1 is read, and a hero already in its
						// heroIdList keeps blackGO hidden.
						if (m_SpecialTeam == PVPManager.PartnerTeam.NORMAL && partnerCardInfo.partnerInfo != null && partnerCardInfo.partnerInfo.baseInfo != null)
						{
							var teamInfo = Main.gGlobal.pvpManager.teamManager.GetTeamInfo(1u);
							bool inTeam = false;
							for (int j = 0; j < teamInfo.heroIdList.Count; j++)
							{
								if (partnerCardInfo.partnerInfo.baseInfo.heroId == teamInfo.heroIdList[j])
								{
									inTeam = true;
									break;
								}
							}
							if (partnerCardInfo.blackGO != null && inTeam)
							{
								partnerCardInfo.blackGO.SetActive(false);
							}
							// When the team status is 1, the fate ids of partners at every
							// position except the selected one are gathered.
							if (teamInfo.status == 1u)
							{
								List<uint> usedFateIds = new List<uint>();
								for (int pos = 0; pos < Main.gUIManager.PvpHeroShow.generalInfos.Count; pos++)
								{
									if (pos != Main.gUIManager.PvpHeroShow.curPos && Main.gUIManager.PvpHeroShow.generalInfos[pos].cardPosition.partnerInfo != null)
									{
										for (int k = 0; k < Main.gUIManager.PvpHeroShow.generalInfos[pos].cardPosition.partnerInfo.baseInfo.fateIds.Count; k++)
										{
											usedFateIds.Add(Main.gUIManager.PvpHeroShow.generalInfos[pos].cardPosition.partnerInfo.baseInfo.fateIds[k]);
										}
									}
								}
								// inTeam ends true only if every fate id of this card is already
								// used, because the loop stops at the first unused one. For
								// example, fates {3,7} against used {3} give false. A card with no
								// fate ids leaves it false.
								inTeam = false;
								for (int k = 0; k < partnerCardInfo.partnerInfo.baseInfo.fateIds.Count; k++)
								{
									inTeam = false;
									for (int m = 0; m < usedFateIds.Count; m++)
									{
										if (usedFateIds[m] == partnerCardInfo.partnerInfo.baseInfo.fateIds[k])
										{
											inTeam = true;
											break;
										}
									}
									if (!inTeam)
									{
										break;
									}
								}
								// A card whose templateId matches any placed partner, the selected
								// position included, counts as in the team whatever its fates are.
								for (int pos = 0; pos < Main.gUIManager.PvpHeroShow.generalInfos.Count; pos++)
								{
									if (Main.gUIManager.PvpHeroShow.generalInfos[pos].cardPosition.partnerInfo != null && partnerCardInfo.partnerInfo.templateId == Main.gUIManager.PvpHeroShow.generalInfos[pos].cardPosition.partnerInfo.templateId)
									{
										inTeam = true;
										break;
									}
								}
								if (partnerCardInfo.blackGO != null && inTeam)
								{
									partnerCardInfo.blackGO.SetActive(false);
								}
							}
						}
					}
					else if (listMode == 6)
					{
						partnerCardInfo.InfoOulookLvBar.SetActive(true);
						if (partnerCardInfo.blackGO != null)
						{
							partnerCardInfo.blackGO.SetActive(true);
						}
					}
					else
					{
						partnerCardInfo.InfoOulookLvBar.SetActive(false);
						if (partnerCardInfo.blackGO != null)
						{
							partnerCardInfo.blackGO.SetActive(true);
						}
					}
					allCards.Add(partnerCardInfo);
					if (needLoadAnim)
					{
						partnerCardInfo.OnLoadInfoFinish();
					}
					gridElements.AddPartnerDragScrollView(partnerCardInfo.singleCardGO);
					partnerCardInfo.UpdateUI(cardData.uiInfo, false);
					partnerCardInfo.SetCardLevelColor(cardData.levelColorMode);
					if (listMode != 4)
					{
						partnerCardInfo.CheckBackGround(showCheck);
					}
					else
					{
						// Inside this branch, listMode 4 is reached only by cards hidden from the
						// card book, and these get the background-only check.
						partnerCardInfo.CheckBackGroundOnly(showCheck);
					}
					// In multi-select, each unchecked card receives curSelectCardNum <
					// selCardNumLimit. With a limit of 3 and 3 already selected, false is passed.
					if (selCardNumLimit > 1 && showCheck && !partnerCardInfo.checkBox.isChecked)
					{
						partnerCardInfo.CheckBoxDisable(curSelectCardNum < selCardNumLimit);
					}
					// In listMode 6, blackGO is shown again on cards whose template id appears in
					// Main.m_AutoHeroArray._t.
					if (listMode == 6)
					{
						partnerCardInfo.InfoOulookLvBar.SetActive(true);
						bool needSort = true;
						for (int j = 0; j < Main.m_AutoHeroArray._t.Count; j++)
						{
							if (cardData.info.templateId == Main.m_AutoHeroArray._t[j])
							{
								needSort = false;
								break;
							}
						}
						if (partnerCardInfo.blackGO != null && !needSort)
						{
							partnerCardInfo.blackGO.SetActive(true);
						}
					}
				}
				// After every card, the grid is laid out again and moved back to initElementsPos,
				// then the coroutine yields so the cards appear one per frame.
				gridElements.Reset();
				gridElementsGO.transform.position = initElementsPos;
				yield return null;
			}
			// When the source has entries past this slice, LoadMoreCards is called before the
			// flags are cleared.
			if (hasMoreCards)
			{
				LoadMoreCards();
				yield return null;
			}
		}
		else if (isBeast)
		{
			// Every beast batch after the first removes a loaded item card and lowers loaderSize,
			// which stays lower for later calls.
			if (cardCurIndex > 0)
			{
				RemoveLoadedItemCard();
				loaderSize--;
				yield return null;
			}
			bool hasMoreCards = true;
			// The test uses loaderSize before its decrement. With index 0, size 10 and count 30,
			// 10 < 30 holds, the size drops to 9 and the end becomes 9. With a count of 8, the end
			// becomes 8 and no further batch follows.
			if (cardInfoIndex + loaderSize < itemCardInfoCount)
			{
				loaderSize--;
				cardInfoEndIndex = cardInfoIndex + loaderSize;
			}
			else
			{
				cardInfoEndIndex = itemCardInfoCount;
				hasMoreCards = false;
			}
			if (loadedCards.Count <= cardCurIndex)
			{
				loadedCards.Add(new PanelMenuCardList.LoadedCardInfo());
			}
			loadedCards[cardCurIndex].startIndex = cardInfoIndex;
			for (int i = cardInfoIndex; i < cardInfoEndIndex; i++)
			{
				var itemInfo = itemCardInfos[i];
				// In listMode 7, items not hidden from the card book get the single-card view.
				// listMode 8 below fills a full card from cardInfo.
				if (listMode == 7 && !itemInfo.hideInCardBook)
				{
					var partnerSilInfo = AddSingleCardInfo();
					partnerSilInfo.index = i;
					gridElements.AddDragScrollView(partnerSilInfo.selfGO);
				}
				else
				{
					var itemCardInfo = AddCardInfo();
					itemCardInfo.index = i;
					if (listMode == 8)
					{
						itemCardInfo.SetInfo(itemInfo.cardInfo);
					}
					else
					{
						itemCardInfo.ItemInfo = itemInfo.info;
					}
					// For the PVP normal team, team info 0 is read, and an item whose beastId is
					// in its beastIdList gets blackGO hidden.
					if (m_SpecialTeam == PVPManager.PartnerTeam.NORMAL && itemCardInfo.ItemInfo != null && itemCardInfo.ItemInfo.baseInfo != null)
					{
						var teamInfo = Main.gGlobal.pvpManager.teamManager.GetTeamInfo(0u);
						bool pushToLast = false;
						int j = 0;
						while (j < teamInfo.beastIdList.Count)
						{
							if (itemCardInfo.ItemInfo.baseInfo.beastId == teamInfo.beastIdList[j])
							{
								pushToLast = true;
								break;
							}
							j++;
						}
						if (itemCardInfo.blackGO != null && pushToLast)
						{
							itemCardInfo.blackGO.SetActive(false);
						}
					}
					allCards.Add(itemCardInfo);
					if (needLoadAnim)
					{
						itemCardInfo.OnItemLoadInfoFinish();
					}
					gridElements.AddDragScrollView(itemCardInfo.singleCardGO);
					itemCardInfo.UpdateUI(itemInfo.uiInfo, true);
					itemCardInfo.SetCardLevelColor(itemInfo.levelColorMode);
					itemCardInfo.CheckItemBackGround(showCheck);
					itemCardInfo.InfoOulookLvBar.SetActive(true);
					// Unchecked items are enabled only while curSelectCardNum is below
					// selCardNumLimit.
					if (selCardNumLimit > 1 && showCheck && !itemCardInfo.checkBox.isChecked)
					{
						itemCardInfo.SetCheckBoxEnable(curSelectCardNum < selCardNumLimit);
					}
				}
				// Item grids call Reposition here, where the partner branch calls Reset.
				gridElements.Reposition();
				gridElementsGO.transform.position = initElementsPos;
				yield return null;
			}
			if (hasMoreCards)
			{
				LoadMoreCards();
				yield return null;
			}
		}
		// Clearing isLoading lets the next SetInfo run. selectCardDrag is enabled here, after all
		// batches have been added.
		isLoading = false;
		selectCardDrag.enabled = true;
		yield return null;
	}
}
