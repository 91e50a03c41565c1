/*
 * Coroutine that fills the card grid for one page, building either partner cards or item cards
 * depending on displayType. A loading flag blocks a second run while one is in progress and is
 * cleared at the end. On the first page in list mode 1 it may first add an unequip card. Later
 * pages get a previous-page card, then one card per entry from startIndex up to endIndex, and
 * finally a next-page card if entries remain. Each control card uses one of the pageCardNum slots,
 * and the coroutine yields after each card so the build is spread over frames.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelMenuCardList : MonoBehaviour
{
    /// <summary>
    /// Reads startIndex, curPage, pageCardNum, listMode, displayType and m_SpecialTeam as already
    /// set, and writes endIndex, pageCardNum and pageInfos[curPage] back, so these fields must be
    /// prepared before the coroutine starts.
    /// </summary>
    private IEnumerator LoadCardList()
    {
        // A second start while a load is running ends at once instead of adding duplicate cards to
        // the grid.
        if (this.isLoading)
        {
            yield break;
        }
        this.isLoading = true;
        // The partner-card path is taken for display types 3 and 8.
        bool flag = this.displayType == 3 || this.displayType == 8;
        // True only when displayType is 6, which selects the item-card path; if neither flag
        // holds, no entries are built and only the final flags are reset.
        bool flag2 = this.displayType != 0 && this.displayType == 6;
        bool flag3 = this.listMode == 1;
        // The unequip card is only considered in list mode 1 on the first page (curPage 0 or 1).
        if (flag3 && this.curPage <= 1)
        {
            if (this.listMode == 1)
            {
                if (flag)
                {
                    // An unequip card is added only when the slot being edited is not the leader
                    // position and already holds a partner. Which team panel supplies that slot
                    // depends on m_SpecialTeam.
                    int curPos = Main.gUIManager.panelTeam.curPos;
                    if (this.m_SpecialTeam == 0)
                    {
                        if (curPos != TeamDefine.LEADER_POS && Main.gUIManager.panelTeam.GetPartnerInPos(curPos) != null)
                        {
                            this.AddUnequipCard();
                            // Each control card takes a place from the page, so pageCardNum drops
                            // by one; a page of 20 then holds at most 19 entries before any paging
                            // cards.
                            this.pageCardNum -= 1;
                        }
                    }
                    else if (this.m_SpecialTeam == SpecialTeamType.NORMAL)
                    {
                        curPos = Main.gUIManager.panelTournamentTeam.curPos;
                        if (curPos != TeamDefine.LEADER_POS && Main.gUIManager.panelTournamentTeam.GetPartnerInPos(curPos) != null)
                        {
                            this.AddUnequipCard();
                            this.pageCardNum -= 1;
                        }
                    }
                    else if (this.m_SpecialTeam == SpecialTeamType.EVENT)
                    {
                        curPos = Main.gUIManager.panelEventTeam.curPos;
                        if (curPos != TeamDefine.LEADER_POS && Main.gUIManager.panelEventTeam.GetPartnerInPos(curPos) != null)
                        {
                            // For the event team the special unequip variant is used.
                            this.AddSpecialUnequipCard();
                            this.pageCardNum -= 1;
                        }
                    }
                }
                if (flag2)
                {
                    SingleItem selectedCardSlot = Main.gUIManager.panelTeam.selectedCardSlot;
                    if (this.m_SpecialTeam == 0)
                    {
                        // For item slots the unequip card needs a selected slot whose card object
                        // is active and which holds either an item or a partner.
                        if (selectedCardSlot != null && selectedCardSlot.singleCardGO.activeSelf && (selectedCardSlot.ItemInfo != null || selectedCardSlot.partnerInfo != null))
                        {
                            this.AddUnequipItemCard();
                            this.pageCardNum -= 1;
                        }
                    }
                    else if (this.m_SpecialTeam == SpecialTeamType.TOURNAMENT)
                    {
                        selectedCardSlot = Main.gUIManager.panelTournamentTeam.selectedCardSlot;
                        if (selectedCardSlot != null && selectedCardSlot.singleCardGO.activeSelf && (selectedCardSlot.ItemInfo != null || selectedCardSlot.partnerInfo != null))
                        {
                            this.AddUnequipCard();
                            this.pageCardNum -= 1;
                        }
                    }
                    else if (this.m_SpecialTeam == SpecialTeamType.EVENT)
                    {
                        selectedCardSlot = Main.gUIManager.panelEventTeam.selectedCardSlot;
                        if (selectedCardSlot != null && selectedCardSlot.singleCardGO.activeSelf && (selectedCardSlot.ItemInfo != null || selectedCardSlot.partnerInfo != null))
                        {
                            this.AddSpecialUnequipCard();
                            this.pageCardNum -= 1;
                        }
                    }
                }
            }
            else
            {
                this.AddUnequipItemCard();
                this.pageCardNum -= 1;
            }
            // One frame passes after the unequip step before the entries are built.
            yield return null;
        }
        if (flag)
        {
            if (this.curPage > 1)
            {
                // Pages after the first start with a previous-page card, which also uses one slot.
                this.AddPrevPageCard();
                this.pageCardNum--;
                yield return null;
            }
            bool flag4 = true;
            // If entries remain past this page, one more slot is kept for the next-page card.
            // Example: startIndex 19, pageCardNum 19, count 60: 38 < 60, so pageCardNum becomes 18
            // and endIndex 37. With count 30 the page runs to index 30 and gets no next-page card.
            if (this.startIndex + this.pageCardNum < this.partnerCardInfoCount)
            {
                this.pageCardNum -= 1;
                this.endIndex = this.startIndex + this.pageCardNum;
                flag4 = true;
            }
            else
            {
                this.endIndex = this.partnerCardInfoCount;
                flag4 = false;
            }
            // Only one entry is appended, so the index on the next line is valid only when
            // pageInfos already holds at least curPage entries, which is the case when pages are
            // reached one at a time.
            if (this.pageInfos.Count <= this.curPage)
            {
                this.pageInfos.Add(new PanelMenuCardList.PageInfo());
            }
            this.pageInfos[this.curPage].startIndex = this.startIndex;
            for (int i = this.startIndex; i < this.endIndex; i++)
            {
                var cardInfo = this.partnerCardInfos[i];
                // In list mode 4, entries without info become empty placeholders instead of
                // partner cards.
                if (this.listMode == 4 && !cardInfo.hasInfo)
                {
                    var emptyCard = this.CreateEmptyCard();
                    emptyCard.index = i;
                    this.gridElements.AddEmpty(emptyCard.selfGO);
                }
                else
                {
                    SingleItem singleItem = this.CreatePartnerCard();
                    singleItem.index = i;
                    // List mode 7 fills the card from itemData; every other mode uses the partner
                    // info.
                    if (this.listMode == 7)
                    {
                        singleItem.SetInfo(cardInfo.itemData);
                    }
                    else
                    {
                        singleItem.partnerInfo = cardInfo.info;
                    }
                    // In list mode 2 without check boxes, the level bar is hidden and the black
                    // overlay is shown, but it is cleared again for partners at level 122 or
                    // above.
                    if (this.listMode == 2 && !this.showCheck)
                    {
                        singleItem.InfoOulookLvBar.SetActive(false);
                        if (singleItem.blackGO != null)
                        {
                            singleItem.blackGO.SetActive(true);
                        }
                        if (singleItem.blackGO != null && cardInfo.info.level >= 122)
                        {
                            singleItem.blackGO.SetActive(false);
                        }
                    }
                    else if ((this.listMode == 0 || this.listMode == 1) && !this.showCheck)
                    {
                        // In modes 0 and 1 without check boxes, cards start with the level bar
                        // shown and no overlay; the tournament checks below can only add the
                        // overlay.
                        singleItem.InfoOulookLvBar.SetActive(true);
                        if (singleItem.blackGO != null)
                        {
                            singleItem.blackGO.SetActive(false);
                        }
                        // The partner's property is compared with the forbidden properties of
                        // tournament partner limit 1, from index 1 onward. flag5 stays true when
                        // no match is found, and in that case the card is darkened.
                        if (this.m_SpecialTeam == SpecialTeamType.TOURNAMENT && singleItem.partnerInfo != null && singleItem.partnerInfo.config != null)
                        {
                            var limitConfig = Main.gGlobal.gameData.tournamentLimit.GetPartnerLimit(1u);
                            bool flag5 = true;
                            int num = 1;
                            while (num < limitConfig.forbidProperties.Count)
                            {
                                if (singleItem.partnerInfo.config.property == limitConfig.forbidProperties[num])
                                {
                                    flag5 = false;
                                    break;
                                }
                                num++;
                            }
                            if (singleItem.blackGO != null && flag5)
                            {
                                singleItem.blackGO.SetActive(true);
                            }
                            // When repeats are not allowed, the combineIds of partners in other
                            // tournament slots are collected, starting at slot 1 and skipping slot
                            // curPos - 1.
                            if (limitConfig.allowRepeat == 0u)
                            {
                                List<uint> list = new List<uint>();
                                for (int j = 1; j < Main.gUIManager.panelTournamentTeam.generalInfos.Count; j++)
                                {
                                    if (j != Main.gUIManager.panelTournamentTeam.curPos - 1 && Main.gUIManager.panelTournamentTeam.generalInfos[j].cardPosition.partnerInfo != null)
                                    {
                                        int k = 0;
                                        while (k < Main.gUIManager.panelTournamentTeam.generalInfos[j].cardPosition.partnerInfo.config.combineIds.Count)
                                        {
                                            list.Add(Main.gUIManager.panelTournamentTeam.generalInfos[j].cardPosition.partnerInfo.config.combineIds[k]);
                                            k++;
                                        }
                                    }
                                }
                                // flag5 ends true only if every combineId of this card is in the
                                // collected list, or if the card has none. The loop stops at the
                                // first missing id. Example: card ids {4, 7} against list {4}
                                // leaves flag5 false because 7 is missing.
                                flag5 = true;
                                int num2 = 0;
                                while (num2 < singleItem.partnerInfo.config.combineIds.Count)
                                {
                                    flag5 = false;
                                    int l = 0;
                                    while (l < list.Count)
                                    {
                                        if (list[l] == singleItem.partnerInfo.config.combineIds[num2])
                                        {
                                            flag5 = true;
                                            break;
                                        }
                                        l++;
                                    }
                                    if (!flag5)
                                    {
                                        break;
                                    }
                                    num2++;
                                }
                                // Separately, the card is darkened if a partner with the same
                                // partnerId already sits in any slot from index 1.
                                for (int m = 1; m < Main.gUIManager.panelTournamentTeam.generalInfos.Count; m++)
                                {
                                    if (Main.gUIManager.panelTournamentTeam.generalInfos[m].cardPosition.partnerInfo != null && singleItem.partnerInfo.partnerId == Main.gUIManager.panelTournamentTeam.generalInfos[m].cardPosition.partnerInfo.partnerId)
                                    {
                                        flag5 = true;
                                        break;
                                    }
                                }
                                // This step only ever turns the overlay on, so a card darkened by
                                // the property check stays darkened.
                                if (singleItem.blackGO != null && flag5)
                                {
                                    singleItem.blackGO.SetActive(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The remaining cases are check boxes shown, or modes other than 0, 1 and
                        // 2. Mode 0 hides both the bar and the overlay, and the other modes show
                        // both.
                        if (this.listMode == 0)
                        {
                            singleItem.InfoOulookLvBar.SetActive(false);
                            if (singleItem.blackGO != null)
                            {
                                singleItem.blackGO.SetActive(false);
                            }
                        }
                        else
                        {
                            singleItem.InfoOulookLvBar.SetActive(true);
                            if (singleItem.blackGO != null)
                            {
                                singleItem.blackGO.SetActive(true);
                            }
                        }
                    }
                    // allCards collects every real card; empty placeholders are not added to it.
                    this.allCards.Add(singleItem);
                    if (this.isSwapInfo)
                    {
                        singleItem.SwapPartnerInfo();
                    }
                    this.gridElements.AddCard(singleItem.singleCardGO);
                    // Selection and lock state come from the stored entry, so they survive when a
                    // page is rebuilt.
                    singleItem.SetSelected(cardInfo.isSelected, false);
                    singleItem.SetPartnerLocked(cardInfo.isLocked);
                    // The sell list (mode 2) uses the sell variant of the check box.
                    if (this.listMode != 2)
                    {
                        singleItem.ShowCheck(this.showCheck);
                    }
                    else
                    {
                        singleItem.ShowSellCheck(this.showCheck);
                    }
                    // In multi-select (limit above 1), unchecked cards are disabled once
                    // curSelectCardNum reaches the limit, while checked ones stay enabled so they
                    // can be unchecked. Example: with limit 5 and 5 selected, every unchecked card
                    // is disabled.
                    if (this.selCardNumLimit > 1 && this.showCheck && !singleItem.checkBox.isChecked)
                    {
                        singleItem.SetCheckEnabled(this.curSelectCardNum < this.selCardNumLimit);
                    }
                    // In list mode 5 the overlay is cleared for partners not in the player's team.
                    // Team members keep whatever overlay the earlier steps set.
                    if (this.listMode == 5)
                    {
                        singleItem.InfoOulookLvBar.SetActive(true);
                        bool flag5 = false;
                        int n = 0;
                        while (n < Main.gPlayer.teamPartnerIds.Count)
                        {
                            if (cardInfo.info.partnerId == Main.gPlayer.teamPartnerIds[n])
                            {
                                flag5 = true;
                                break;
                            }
                            n++;
                        }
                        if (singleItem.blackGO != null && !flag5)
                        {
                            singleItem.blackGO.SetActive(false);
                        }
                    }
                }
                // After each card the grid is laid out again and moved back to its start position,
                // so the list looks right while cards arrive frame by frame.
                this.gridElements.Reposition();
                this.gridElementsGO.transform.position = this.gridStartPos;
                yield return null;
            }
            // The slot for this card was already reserved when endIndex was computed, so
            // pageCardNum is not lowered again.
            if (flag4)
            {
                this.AddNextPageCard();
                yield return null;
            }
        }
        else if (flag2)
        {
            // The item path follows the partner path, but uses the item list and its count.
            if (this.curPage > 1)
            {
                this.AddPrevPageItemCard();
                this.pageCardNum--;
                yield return null;
            }
            bool flag4 = true;
            if (this.startIndex + this.pageCardNum < this.itemCardInfoCount)
            {
                this.pageCardNum--;
                this.endIndex = this.startIndex + this.pageCardNum;
                flag4 = true;
            }
            else
            {
                this.endIndex = this.itemCardInfoCount;
                flag4 = false;
            }
            if (this.pageInfos.Count <= this.curPage)
            {
                this.pageInfos.Add(new PanelMenuCardList.PageInfo());
            }
            this.pageInfos[this.curPage].startIndex = this.startIndex;
            for (int i = this.startIndex; i < this.endIndex; i++)
            {
                var marketItemPositionInfo = this.itemCardInfos[i];
                // In list mode 3, item entries without info become empty placeholders.
                if (this.listMode == 3 && !marketItemPositionInfo.hasInfo)
                {
                    var emptyCard = this.CreateEmptyCard();
                    emptyCard.index = i;
                    this.gridElements.AddEmpty(emptyCard.selfGO);
                }
                else
                {
                    SingleItem singleItem = this.CreateItemCard();
                    singleItem.index = i;
                    if (this.listMode == 7)
                    {
                        singleItem.SetItemData(marketItemPositionInfo.itemData);
                    }
                    else
                    {
                        singleItem.ItemInfo = marketItemPositionInfo.info;
                    }
                    // Tournament item limit 1 is checked the same way, but its forbidden list is
                    // scanned from index 0. A card whose property is not in that list is darkened.
                    if (this.m_SpecialTeam == SpecialTeamType.TOURNAMENT && singleItem.ItemInfo != null && singleItem.ItemInfo.config != null)
                    {
                        var limitConfig = Main.gGlobal.gameData.tournamentLimit.GetItemLimit(1u);
                        bool flag5 = true;
                        int num2 = 0;
                        while (num2 < limitConfig.forbidProperties.Count)
                        {
                            if (singleItem.ItemInfo.config.property == limitConfig.forbidProperties[num2])
                            {
                                flag5 = false;
                                break;
                            }
                            num2++;
                        }
                        if (singleItem.blackGO != null && flag5)
                        {
                            singleItem.blackGO.SetActive(true);
                        }
                    }
                    // The item path has no per-mode overlay handling; the tournament check above
                    // is its only source of the overlay.
                    this.allCards.Add(singleItem);
                    if (this.isSwapInfo)
                    {
                        singleItem.swapInfo();
                    }
                    this.gridElements.AddItem(singleItem.singleCardGO);
                    singleItem.SetItemSelected(marketItemPositionInfo.isSelected, false);
                    singleItem.SetLocked(marketItemPositionInfo.isLocked);
                    singleItem.ShowItemCheck(this.showCheck);
                    singleItem.InfoOulookLvBar.SetActive(true);
                    // Here the limit applies when it is above 0, not above 1 as on the partner
                    // path, so even a single-selection list disables unchecked items once the
                    // limit is reached.
                    if (this.selCardNumLimit > 0 && this.showCheck && !singleItem.checkBox.isChecked)
                    {
                        singleItem.SetItemCheckEnabled(this.curSelectCardNum < this.selCardNumLimit);
                    }
                }
                this.gridElements.RepositionItems();
                this.gridElementsGO.transform.position = this.gridStartPos;
                yield return null;
            }
            if (flag4)
            {
                this.AddNextPageCard();
                yield return null;
            }
        }
        // The flag is cleared only when the coroutine reaches this point. If it is stopped
        // earlier, isLoading stays true and later runs return at once.
        this.isLoading = false;
        // The drag handler for card selection is switched off once the page has been built.
        this.selectCardDrag.enabled = false;
        yield return null;
    }
}
