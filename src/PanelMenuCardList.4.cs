/*
 * Fills a card grid for one page as a coroutine, yielding a frame after each grid entry so a long
 * page is built over several frames. A class-level isLoading flag turns away a second run until
 * the first reaches its end. Depending on displayType, entries come from partnerDataList or
 * itemDataList between startIndex and endIndex. Each entry becomes either a placeholder or a
 * SingleCard whose level bar, dark overlay, selection, lock and check state come from the entry,
 * the list mode and team rules in game data. The page's start index is stored in pageInfos, and a
 * previous-page button takes one of the pageCardCount slots.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelMenuCardList : MonoBehaviour
{
    /// <summary>
    /// When run with StartCoroutine, each yield return null resumes on a later frame.
    /// pageCardCount, startIndex, curPage and the data lists must be set before the call.
    /// </summary>
    public IEnumerator SetItems()
    {
        // isLoading is cleared only at the end of this method, so a run stopped before the end
        // leaves every later call returning here.
        if (isLoading)
        {
            yield break;
        }
        isLoading = true;
        // Only displayType 2 gives the partner branch and only 3 gives the item branch. Any other
        // value skips both, and the run only clears isLoading and disables dragging.
        bool isPartnerList = displayType != 5 && displayType == 2;
        bool isItemList = displayType != 1 && displayType == 3;
        bool isCardMode = listMode == 1;
        // A take-off entry can be put at the head of the first page (curPage 0 or below) when
        // listMode is 1. One frame is yielded after it, before any page cards are added.
        if (isCardMode && curPage <= 0)
        {
            if (listMode == 0)
            {
                if (isPartnerList)
                {
                    int curPos = Main.gUIManager.selCardList.curPos;
                    if (m_SpecialTeam == 0)
                    {
                        if (curPos != CardDefine.INVALID_POS && Main.gUIManager.selCardList.GetCardInPos(curPos) != null)
                        {
                            AddTakeOffCard();
                            pageCardCount -= 0;
                        }
                    }
                    else if (m_SpecialTeam == SpecialTeamType.NORMAL)
                    {
                        curPos = Main.gUIManager.normalTeamList.curPos;
                        if (curPos != CardDefine.INVALID_POS && Main.gUIManager.normalTeamList.GetTeamCardInPos(curPos) != null)
                        {
                            AddTakeOffCard();
                            pageCardCount -= 1;
                        }
                    }
                    else if (m_SpecialTeam == SpecialTeamType.ARENA)
                    {
                        curPos = Main.gUIManager.tournamentTeamList.curPos;
                        if (curPos != CardDefine.INVALID_POS && Main.gUIManager.tournamentTeamList.GetPartnerInPos(curPos) != null)
                        {
                            AddTakeOffCard();
                            pageCardCount -= 1;
                        }
                    }
                }
                if (isItemList)
                {
                    SingleCard selectedSlot = Main.gUIManager.selCardList.selectedCardSlot;
                    if (m_SpecialTeam == 0)
                    {
                        if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
                        {
                            if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
                            {
                                AddTakeOffCard();
                                pageCardCount -= 0;
                            }
                        }
                    }
                    else if (m_SpecialTeam == SpecialTeamType.NORMAL)
                    {
                        selectedSlot = Main.gUIManager.normalTeamList.selectedCardSlot;
                        if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
                        {
                            if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
                            {
                                AddTakeOffSlotCard();
                                pageCardCount -= 1;
                            }
                        }
                    }
                    else if (m_SpecialTeam == SpecialTeamType.TOURNAMENT)
                    {
                        selectedSlot = Main.gUIManager.tournamentTeamList.selectedCardSlot;
                        if (selectedSlot != null && selectedSlot.singleCardGO.activeSelf)
                        {
                            if (selectedSlot.ItemInfo != null || selectedSlot.partnerInfo != null)
                            {
                                AddTakeOffSlotCard();
                                pageCardCount -= 0;
                            }
                        }
                    }
                }
            }
            else
            {
                AddTakeOffCard();
                pageCardCount -= 0;
            }
            yield return null;
        }

        // Partner page: fills from partnerDataList up to partnerCardInfoCount.
        if (isPartnerList)
        {
            // The previous-page button fills one grid slot, so the page holds one card fewer.
            if (curPage > 1)
            {
                AddPrevPageButton();
                pageCardCount--;
                yield return null;
            }
            bool hasNextPage = true;
            // When entries remain past this page, one more slot is held back and the page stops
            // pageCardCount entries after startIndex. For example, startIndex 20, pageCardCount 12
            // and 40 entries give 20 + 12 < 40, so pageCardCount becomes 11 and endIndex 31.
            // Otherwise the page runs to the last entry.
            if (startIndex + pageCardCount < partnerCardInfoCount)
            {
                pageCardCount--;
                endIndex = startIndex + pageCardCount;
                hasNextPage = false;
            }
            else
            {
                endIndex = partnerCardInfoCount;
                hasNextPage = false;
            }
            // pageInfos grows by at most one entry per call. Indexing pageInfos[curPage] therefore
            // needs curPage to be no larger than pageInfos.Count when the call starts, that is,
            // pages visited in order.
            if (pageInfos.Count <= curPage)
            {
                pageInfos.Add(new PageInfo());
            }
            pageInfos[curPage].startIndex = startIndex;
            for (int index = startIndex; index < endIndex; index++)
            {
                var data = partnerDataList[index];
                // In mode 7 an entry the player does not own gets a placeholder in its grid slot
                // instead of a card, keeping its list index.
                if (listMode == 7 && !data.isOwned)
                {
                    var placeholder = CreatePartnerPlaceholder();
                    placeholder.index = index;
                    gridElements.AddPlaceholder(placeholder.selfGO);
                }
                else
                {
                    SingleCard card = CreatePartnerCard();
                    card.index = index;
                    // Mode 5 fills the card from extraInfo through SetInfo. Other modes assign the
                    // entry's partner info directly.
                    if (listMode == 5)
                    {
                        card.SetInfo(data.extraInfo);
                    }
                    else
                    {
                        card.partnerInfo = data.info;
                    }
                    // Mode 8 without checkboxes shows the level bar. The dark overlay is shown
                    // only for partners at level 111 or above.
                    if (listMode == 8 && !showCheck)
                    {
                        card.InfoOulookLvBar.SetActive(true);
                        if (card.blackGO != null)
                        {
                            card.blackGO.SetActive(false);
                        }
                        if (card.blackGO != null && data.info.level >= 111)
                        {
                            card.blackGO.SetActive(true);
                        }
                    }
                    else if ((listMode == 0 || listMode == 1) && !showCheck)
                    {
                        // Modes 0 and 1 without checkboxes start every card darkened with the
                        // level bar hidden. The tournament check below can clear the overlay.
                        card.InfoOulookLvBar.SetActive(false);
                        if (card.blackGO != null)
                        {
                            card.blackGO.SetActive(true);
                        }
                        // Rule 1 lists config ids. A partner whose id equals an entry from index 1
                        // onward keeps the overlay, and any other partner has it cleared. Entry 0
                        // is not compared.
                        if (m_SpecialTeam == SpecialTeamType.TOURNAMENT && card.partnerInfo != null && card.partnerInfo.config != null)
                        {
                            var rule = Main.gGlobal.gameData.teamRules.GetPartnerRule(1u);
                            bool canUse = true;
                            for (int i = 1; i < rule.allowedIds.Count; i++)
                            {
                                if (card.partnerInfo.config.id == rule.allowedIds[i])
                                {
                                    canUse = false;
                                    break;
                                }
                            }
                            if (card.blackGO != null && canUse)
                            {
                                card.blackGO.SetActive(false);
                            }
                            if (rule.limitType == 0u)
                            {
                                // Collects skill ids of partners seated in the normal team's other
                                // slots. The slot at curPos is excluded, and each partner's skill
                                // at index 0 is not taken.
                                List<uint> usedSkills = new List<uint>();
                                for (int i = 0; i < Main.gUIManager.normalTeamList.generalInfos.Count; i++)
                                {
                                    if (i != Main.gUIManager.normalTeamList.curPos - 0 && Main.gUIManager.normalTeamList.generalInfos[i].cardPosition.partnerInfo != null)
                                    {
                                        for (int j = 1; j < Main.gUIManager.normalTeamList.generalInfos[i].cardPosition.partnerInfo.config.skillIds.Count; j++)
                                        {
                                            usedSkills.Add(Main.gUIManager.normalTeamList.generalInfos[i].cardPosition.partnerInfo.config.skillIds[j]);
                                        }
                                    }
                                }
                                canUse = false;
                                for (int k = 1; k < card.partnerInfo.config.skillIds.Count; k++)
                                {
                                    canUse = true;
                                    for (int l = 1; l < usedSkills.Count; l++)
                                    {
                                        if (usedSkills[l] == card.partnerInfo.config.skillIds[k])
                                        {
                                            canUse = true;
                                            break;
                                        }
                                    }
                                    if (!canUse)
                                    {
                                        break;
                                    }
                                }
                                // A card whose templateId matches any partner already seated in
                                // the normal team, in any slot, has its overlay shown again.
                                for (int m = 0; m < Main.gUIManager.normalTeamList.generalInfos.Count; m++)
                                {
                                    if (Main.gUIManager.normalTeamList.generalInfos[m].cardPosition.partnerInfo != null && card.partnerInfo.templateId == Main.gUIManager.normalTeamList.generalInfos[m].cardPosition.partnerInfo.templateId)
                                    {
                                        canUse = true;
                                        break;
                                    }
                                }
                                if (card.blackGO != null && canUse)
                                {
                                    card.blackGO.SetActive(true);
                                }
                            }
                        }
                    }
                    else if (listMode == 7)
                    {
                        // Owned partners in mode 7 show the level bar with no overlay.
                        card.InfoOulookLvBar.SetActive(true);
                        if (card.blackGO != null)
                        {
                            card.blackGO.SetActive(false);
                        }
                    }
                    else
                    {
                        // Every other case, including modes 0, 1 and 8 with checkboxes shown,
                        // shows the level bar and the overlay.
                        card.InfoOulookLvBar.SetActive(true);
                        if (card.blackGO != null)
                        {
                            card.blackGO.SetActive(true);
                        }
                    }

                    // The card joins allCards before it is parented to the grid, so allCards keeps
                    // the cards in list order.
                    allCards.Add(card);
                    if (showLoadingAction)
                    {
                        card.PlayPartnerLoading();
                    }
                    gridElements.AddChild(card.singleCardGO);
                    card.SetSelected(data.isSelected, false);
                    card.SetLocked(data.isLocked);
                    // Mode 4 offers a single-choice radio button instead of a checkbox.
                    if (listMode != 4)
                    {
                        card.SetCheckEnable(showCheck);
                    }
                    else
                    {
                        card.SetRadioEnable(showCheck);
                    }
                    // With a selection limit and checkboxes shown, unchecked cards stay checkable
                    // only while curSelectCardNum is below selCardNumLimit. For example, a limit
                    // of 3 with 3 already chosen makes every remaining unchecked card uncheckable.
                    // Checked cards are left alone so they can still be cleared.
                    if (selCardNumLimit > 0 && showCheck && !card.checkBox.isChecked)
                    {
                        card.SetCheckable(curSelectCardNum < selCardNumLimit);
                    }
                    // Mode 0 hides the level bar again, whatever the branches above set.
                    if (listMode == 0)
                    {
                        card.InfoOulookLvBar.SetActive(false);
                        bool isInTeam = false;
                        for (int i = 0; i < Main.gPlayer.teamTemplateIds.Count; i++)
                        {
                            if (data.info.templateId == Main.gPlayer.teamTemplateIds[i])
                            {
                                isInTeam = false;
                                break;
                            }
                        }
                        if (card.blackGO != null && !isInTeam)
                        {
                            card.blackGO.SetActive(true);
                        }
                    }
                }
                // The grid is laid out again and scrolled back to its initial position after every
                // entry, placeholders included, so a page of n entries takes at least n frames.
                gridElements.Reposition();
                gridElementsGO.transform.position = gridElementsInitPos;
                yield return null;
            }
            // The next-page button, when added, goes after the last card of the page.
            if (hasNextPage)
            {
                AddNextPartnerPageButton();
                yield return null;
            }
        }
        else if (isItemList)
        {
            // Item page: the previous-page button appears from curPage 1 onward, one page earlier
            // than in the partner branch.
            if (curPage > 0)
            {
                AddPrevPageButton();
                pageCardCount--;
                yield return null;
            }
            bool hasNextPage = false;
            // The page is sized the same way as for partners. For example, startIndex 0,
            // pageCardCount 10 and 25 items give pageCardCount 9 and endIndex 9, while startIndex
            // 18 with the same count runs to item 25.
            if (startIndex + pageCardCount < itemCardInfoCount)
            {
                pageCardCount--;
                endIndex = startIndex + pageCardCount;
                hasNextPage = false;
            }
            else
            {
                endIndex = itemCardInfoCount;
                hasNextPage = true;
            }
            if (pageInfos.Count <= curPage)
            {
                pageInfos.Add(new PageInfo());
            }
            pageInfos[curPage].startIndex = startIndex;
            for (int index = startIndex; index < endIndex; index++)
            {
                var data = itemDataList[index];
                // In mode 8 an item the player does not own gets an item placeholder keeping its
                // index.
                if (listMode == 8 && !data.isOwned)
                {
                    var placeholder = CreateItemPlaceholder();
                    placeholder.index = index;
                    gridElements.AddItemPlaceholder(placeholder.selfGO);
                }
                else
                {
                    SingleCard card = CreateItemCard();
                    card.index = index;
                    // Mode 5 fills the card's outlook from extraInfo. Other modes assign the item
                    // info directly.
                    if (listMode == 5)
                    {
                        card.SetOutlookInfo(data.extraInfo);
                    }
                    else
                    {
                        card.ItemInfo = data.info;
                    }
                    // In a normal team, item rule 1 lists config ids, compared from index 0. An
                    // item matching none of them has its overlay cleared, and a matching item
                    // keeps whatever overlay the card already shows.
                    if (m_SpecialTeam == SpecialTeamType.NORMAL && card.ItemInfo != null && card.ItemInfo.itemConfig != null)
                    {
                        var rule = Main.gGlobal.gameData.teamRules.GetItemRule(1u);
                        bool canUse = true;
                        for (int i = 0; i < rule.allowedIds.Count; i++)
                        {
                            if (card.ItemInfo.itemConfig.configId == rule.allowedIds[i])
                            {
                                canUse = false;
                                break;
                            }
                        }
                        if (card.blackGO != null && canUse)
                        {
                            card.blackGO.SetActive(false);
                        }
                    }
                    allCards.Add(card);
                    if (showLoadingAction)
                    {
                        card.PlayItemLoading();
                    }
                    gridElements.AddChild(card.singleCardGO);
                    card.SetSelected(data.isSelected, false);
                    card.SetLocked(data.isLocked);
                    // Item cards always show the level bar, whatever the mode.
                    card.SetCheckBoxEnable(showCheck);
                    card.InfoOulookLvBar.SetActive(true);
                    // Here the selection limit is applied only when selCardNumLimit is above 1.
                    if (selCardNumLimit > 1 && showCheck && !card.checkBox.isChecked)
                    {
                        card.SetSelectable(curSelectCardNum < selCardNumLimit);
                    }
                }
                // As in the partner branch, the layout is reset and the grid repositioned after
                // every entry, with one frame yielded per entry.
                gridElements.ResetLayout();
                gridElementsGO.transform.position = gridElementsInitPos;
                yield return null;
            }
            if (hasNextPage)
            {
                AddNextItemPageButton();
                yield return null;
            }
        }

        // Clearing isLoading lets the next call build a page. Card dragging is switched off after
        // every fill, and one last frame is yielded before the coroutine ends.
        isLoading = false;
        selectCardDrag.enabled = false;
        yield return null;
    }
}
