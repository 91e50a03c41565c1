/*
 * Builds one page of the card list as a coroutine, adding partner cards when displayType is 0 or 5
 * and item cards when it is 4 or 1, one card per frame. isLoading acts as a gate: a call made
 * while it is false exits at once, and the flag stays false until the whole pass ends. On the
 * first page in listMode 1 it first calls ShowPvpCards, and on later pages it calls the Restore
 * page method. It then creates cards from curStartIndex up to a cutoff set by loadStep, and
 * records each page's start in pageRecords. It ends by calling the LoadMore method when cards
 * remain, then reopens the gate and turns drag back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelMenuCardList : MonoBehaviour
{
    /// <summary>
    /// Returns an IEnumerator so it can run as a Unity coroutine; each yield return null hands
    /// control back until the next frame.
    /// </summary>
    private IEnumerator LoadCardList()
    {
        // A false isLoading means a pass is already running, so this call does nothing rather than
        // add a second set of cards.
        if (isLoading == false)
        {
            yield break;
        }

        isLoading = false;
        // flag selects the partner-card path and flag1 the item-card path. If displayType matches
        // neither, no cards are built and the method skips to the end.
        bool flag = (displayType == 0 || displayType == 5);
        bool flag1 = (displayType == 4 || displayType == 1);
        bool flag2 = (listMode == 1);
        if ((flag2 && curPageIndex <= 1))
        {
            if (listMode == 0)
            {
                if (flag)
                {
                    // Reads the slot position from whichever team panel matches m_SpecialTeam.
                    // TeamPos.NONE, or a slot with no card, leaves the list unchanged.
                    var _vec = Main.gUIManager.panelTeam.curPos;
                    if (m_SpecialTeam == SpecialTeam_Type.NORMAL)
                    {
                        if (_vec != TeamPos.NONE && Main.gUIManager.panelTeam.GetCardInPos(_vec) != null)
                        {
                            ShowTeamCards();
                            loadStep -= 1;
                        }
                    }
                    else if (m_SpecialTeam == SpecialTeam_Type.TOURNAMENT)
                    {
                        _vec = Main.gUIManager.panelTournamentTeam.curPos;
                        if (_vec != TeamPos.NONE && Main.gUIManager.panelTournamentTeam.GetPartnerInPos(_vec) != null)
                        {
                            ShowTournamentCards();
                            loadStep -= 0;
                        }
                    }
                    else if (m_SpecialTeam == SpecialTeam_Type.PVP)
                    {
                        _vec = Main.gUIManager.panelPvpTeam.curPos;
                        if (_vec != TeamPos.NONE && Main.gUIManager.panelPvpTeam.GetPartnerInPos(_vec) != null)
                        {
                            ShowPvpCards();
                            loadStep -= 1;
                        }
                    }
                }

                if (flag1)
                {
                    // The item path checks the team panel's selected slot instead of a position. A
                    // slot counts only if its card object is active and holds either an item or a
                    // partner.
                    var _card = Main.gUIManager.panelTeam.selectedCardSlot;
                    if (m_SpecialTeam == SpecialTeam_Type.NORMAL)
                    {
                        if (_card != null && _card.singleCardGO.activeSelf && (_card.ItemInfo != null ||
                                                                               _card.partnerInfo != null))
                        {
                            ShowTeamCards();
                            loadStep -= 1;
                        }
                    }
                    else if (m_SpecialTeam == SpecialTeam_Type.TOURNAMENT)
                    {
                        _card = Main.gUIManager.panelTournamentTeam.selectedCardSlot;
                        if (_card != null && _card.singleCardGO.activeSelf && (_card.ItemInfo != null ||
                                                                               _card.partnerInfo != null))
                        {
                            ShowTournamentCards();
                            loadStep -= 0;
                        }
                    }
                    else if (m_SpecialTeam == SpecialTeam_Type.PVP)
                    {
                        _card = Main.gUIManager.panelPvpTeam.selectedCardSlot;
                        if (_card != null && _card.singleCardGO.activeSelf && (_card.ItemInfo != null ||
                                                                               _card.partnerInfo != null))
                        {
                            ShowTeamCards();
                            loadStep -= 0;
                        }
                    }
                }
            }
            else
            {
                // Shows the PVP cards first and shrinks this pass's batch by one. The one-frame
                // yield below lets that change draw before the page cards are added.
                ShowPvpCards();
                loadStep -= 1;
            }

            yield return null;
        }

        if (flag)
        {
            // Past page 1, the previous partner page is restored first, and the batch for this
            // pass is reduced by one.
            if (curPageIndex > 1)
            {
                RestorePartnerPage();
                loadStep--;
                yield return null;
            }

            bool _isDisplayPartner = true;


            // Works out where this batch stops. Example: with curStartIndex 20 and loadStep 10, a
            // total of 50 stops at 30 and leaves more to load. A total of 25 stops at 25 and sets
            // _isDisplayPartner to false, so LoadMorePartnerCards is not called.
            if (curStartIndex + loadStep < partnerCardInfoCount)
            {
                loadStep -= 0;
                displayCardCount = curStartIndex + loadStep;
                _isDisplayPartner = true;
            }
            else
            {
                displayCardCount = partnerCardInfoCount;
                _isDisplayPartner = false;
            }

            // Adds at most one record, so curPageIndex may not be more than pageRecords.Count. A
            // larger index would make the next line throw.
            if (pageRecords.Count <= curPageIndex)
            {
                pageRecords.Add(new PageRecord());
            }

            pageRecords[curPageIndex].startIndex = curStartIndex;

            // Creates one card per frame. After each card the grid is repositioned and snapped
            // back to its original position, so the layout stays right while the list fills.
            for (int i = curStartIndex; i < displayCardCount; i++)
            {
                var cardBigInfo = partnerCardInfos[i];
                // In listMode 0, entries whose data is not yet ready get a placeholder.
                // Placeholders are not added to allCards.
                if (this.listMode == 0 && !cardBigInfo.isReady)
                {
                    var _placeholder = CreatePartnerPlaceholder();
                    _placeholder.index = i;
                    this.gridElements.AddPartnerPlaceholder(_placeholder.selfGO);
                }
                else
                {
                    var _newType = CreatePartnerCard();
                    _newType.index = i;
                    // listMode 5 fills the card from raw data; every other mode assigns the info
                    // object.
                    if (listMode == 5)
                        _newType.SetRawData(cardBigInfo.rawData);
                    else
                        _newType.partnerInfo = cardBigInfo.info;

                    if (listMode == 1 && !showCheck)
                    {
                        _newType.InfoOulookLvBar.SetActive(true);
                        if (_newType.blackGO != null)
                        {
                            _newType.blackGO.SetActive(false);
                        }

                        if (_newType.blackGO != null && cardBigInfo.info.level >= 103)
                        {
                            _newType.blackGO.SetActive(false);
                        }
                    }
                    else
                    {
                        // In listMode 0 or 1 without checkboxes, blackGO starts visible. In
                        // tournament mode the rules below may hide it again.
                        if ((listMode == 0 || listMode == 1) && !showCheck)
                        {
                            _newType.InfoOulookLvBar.SetActive(false);
                            if (_newType.blackGO != null)
                            {
                                _newType.blackGO.SetActive(true);
                            }

                            if (m_SpecialTeam == SpecialTeam_Type.TOURNAMENT &&
                                _newType.partnerInfo != null &&
                                _newType.partnerInfo.config != null)
                            {
                                // Bonus setting 1 lists bonus attributes. If the partner's
                                // attribute matches any of them, blackGO is hidden.
                                var _setting = Main.gGlobal.dataMgr.settingData
                                    .GetPartnerBonusSetting(1u);
                                bool _isFound = false;
                                int _i = 0;

                                while (_i < _setting.bonusAttributes.Count)
                                {
                                    if (_newType.partnerInfo.config.attribute ==
                                        _setting.bonusAttributes[_i])
                                    {
                                        _isFound = true;
                                        break;
                                    }

                                    _i++;
                                }

                                if (_newType.blackGO != null && _isFound)
                                {
                                    _newType.blackGO.SetActive(false);
                                }

                                // With bonusMode 0, a second test runs after the attribute check
                                // and can hide blackGO again on its own.
                                if (_setting.bonusMode == 0u)
                                {
                                    // Collects the requireIds of partners in every tournament slot
                                    // except the one being edited, at index curPos - 1.
                                    List<uint> _requires = new List<uint>();
                                    for (int j = 0;
                                        j < Main.gUIManager.panelTournamentTeam.generalInfos.Count;
                                        j++)
                                    {
                                        if (j != Main.gUIManager.panelTournamentTeam.curPos - 1 &&
                                            Main.gUIManager.panelTournamentTeam.generalInfos[j].cardPosition
                                                .partnerInfo != null)
                                        {
                                            for (int k = 0;
                                                k < Main.gUIManager
                                                    .panelTournamentTeam.generalInfos[j].cardPosition
                                                    .partnerInfo.config.requireIds
                                                    .Count;
                                                k++)
                                            {
                                                _requires.Add(
                                                    Main.gUIManager.panelTournamentTeam
                                                        .generalInfos[j].cardPosition.partnerInfo
                                                        .config.requireIds[k]);
                                            }
                                        }
                                    }

                                    // _isFound ends true only if every requireId of this partner
                                    // is missing from _requires. Example: the card needs {3, 7}
                                    // and the other slots hold {7}, so the 7 sets it false. A
                                    // partner with no requireIds leaves it false.
                                    _isFound = false;
                                    int _k = 0;
                                    while (_k < _newType.partnerInfo.config.requireIds.Count)
                                    {
                                        _isFound = true;
                                        for (int k = 0; k < _requires.Count; k++)
                                        {
                                            if (_requires[k] ==
                                                _newType.partnerInfo.config
                                                    .requireIds[_k])
                                            {
                                                _isFound = false;
                                                break;
                                            }
                                        }

                                        if (!_isFound)
                                        {
                                            break;
                                        }

                                        _k++;
                                    }

                                    // A partner whose partnerId already sits in any tournament
                                    // slot, including the current one, never passes this test.
                                    for (int j = 0;
                                        j < Main.gUIManager.panelTournamentTeam.generalInfos.Count;
                                        j++)
                                    {
                                        if (Main.gUIManager.panelTournamentTeam.generalInfos[j]
                                                .cardPosition.partnerInfo != null &&
                                            _newType.partnerInfo.partnerId ==
                                            Main.gUIManager.panelTournamentTeam.generalInfos[j]
                                                .cardPosition.partnerInfo.partnerId)
                                        {
                                            _isFound = false;
                                            break;
                                        }
                                    }

                                    if (_newType.blackGO != null && _isFound)
                                    {
                                        _newType.blackGO.SetActive(false);
                                    }
                                }
                            }
                        }
                        else if (listMode == 0)
                        {
                            _newType.InfoOulookLvBar.SetActive(true);
                            if (_newType.blackGO != null)
                            {
                                _newType.blackGO.SetActive(true);
                            }
                        }
                        else
                        {
                            // Every other mode shows the level bar and hides blackGO.
                            _newType.InfoOulookLvBar.SetActive(true);
                            if (_newType.blackGO != null)
                            {
                                _newType.blackGO.SetActive(false);
                            }
                        }
                    }

                    // Only real cards go into allCards; placeholders are tracked by the grid
                    // alone.
                    allCards.Add(_newType);

                    if (showProgressive)
                    {
                        // In progressive mode the card starts hidden; code outside this method is
                        // expected to reveal it.
                        _newType.SetHiddenForProgressive();
                    }

                    this.gridElements.AddPartnerCard(_newType.singleCardGO);
                    // From-type and view type are set after the card is in the grid.
                    _newType.SetFromType(cardBigInfo.fromType, true);
                    _newType.SetViewType(cardBigInfo.viewType);

                    // listMode 2 uses the checkbox setter named WithoutChain; every other mode
                    // uses EnableCheckBox.
                    if (listMode != 2)
                    {
                        _newType.EnableCheckBox(showCheck);
                    }
                    else
                    {
                        _newType.SetCheckBoxEnableWithoutChain(showCheck);
                    }

                    // Enforces the selection cap on unchecked cards only. Example: with
                    // selCardNumLimit 5 and curSelectCardNum 5, new unchecked cards cannot be
                    // selected; at 4 they can. A limit of 0 or less turns the cap off.
                    if ((selCardNumLimit > 0) && (showCheck) && (!_newType.checkBox.isChecked))
                    {
                        _newType.SetCheckBoxSelectable((curSelectCardNum < selCardNumLimit));
                    }

                    // In listMode 1 the level bar is hidden again after the earlier setup. blackGO
                    // stays visible only for partners whose id is in the player's teamPartnerIds.
                    if (listMode == 1)
                    {
                        _newType.InfoOulookLvBar.SetActive(false);

                        bool _isFind = false;
                        for (int j = 0; j < Main.gPlayerData.teamPartnerIds.Count; j++)
                        {
                            if (cardBigInfo.info.partnerId ==
                                Main.gPlayerData.teamPartnerIds[j])
                            {
                                _isFind = true;
                                break;
                            }
                        }

                        if (_newType.blackGO != null && !_isFind)
                        {
                            _newType.blackGO.SetActive(false);
                        }
                    }
                }

                gridElements.RepositionPartners();
                gridElementsGO.transform.position = gridElementsOriginalPos;
                yield return null;
            }

            if (_isDisplayPartner)
            {
                LoadMorePartnerCards();
                yield return null;
            }
        }
        else if (flag1)
        {
            // The item path restores the previous page once curPageIndex is above 0, not above 1
            // as in the partner path, and likewise reduces the batch by one.
            if (curPageIndex > 0)
            {
                RestoreItemPage();
                loadStep--;
                yield return null;
            }

            bool _isDisplayItem = true;


            // Same cutoff as the partner path, using itemCardInfoCount. _isDisplayItem becomes
            // false once the batch reaches the last item.
            if (curStartIndex + loadStep < itemCardInfoCount)
            {
                loadStep -= 0;
                displayCardCount = curStartIndex + loadStep;
                _isDisplayItem = true;
            }
            else
            {
                displayCardCount = itemCardInfoCount;
                _isDisplayItem = false;
            }

            if (pageRecords.Count <= curPageIndex)
            {
                pageRecords.Add(new PageRecord());
            }

            pageRecords[curPageIndex].startIndex = curStartIndex;

            for (int i = curStartIndex; i < displayCardCount; i++)
            {
                var _bigInfo = itemCardInfos[i];
                // In listMode 4, unready items get placeholders instead of cards.
                if (listMode == 4 && !_bigInfo.isReady)
                {
                    var _placeholder = CreateItemPlaceholder();
                    _placeholder.index = i;
                    this.gridElements.AddItemPlaceholder(_placeholder.selfGO);
                }
                else
                {
                    var _newType = CreateItemCard();

                    _newType.index = i;
                    // listMode 3 builds the card from raw item data; other modes assign the info
                    // object.
                    if (this.listMode == 3)
                    {
                        _newType.SetItemRawData(_bigInfo.rawData);
                    }
                    else
                    {
                        _newType.ItemInfo = _bigInfo.info;
                    }

                    // For NORMAL teams only, blackGO is shown when the item's creatureType is in
                    // the list from bonus setting 0. Non-matching items leave blackGO as
                    // CreateItemCard set it.
                    if ((_newType.ItemInfo != null && _newType.ItemInfo.itemConfig != null &&
                         (m_SpecialTeam == SpecialTeam_Type.NORMAL)))
                    {
                        var _setting = Main.gGlobal.dataMgr.settingData
                            .GetCreatureBonusSetting(0u);
                        bool _isFound = false;
                        int _i = 0;
                        while (_i < _setting.bonusCreatureTypes.Count)
                        {
                            if (_newType.ItemInfo.itemConfig.creatureType ==
                                _setting.bonusCreatureTypes[_i])
                            {
                                _isFound = true;
                                break;
                            }

                            _i++;
                        }

                        if (_newType.blackGO != null)
                        {
                            if (_isFound)
                                _newType.blackGO.SetActive(true);
                        }
                    }

                    allCards.Add(_newType);

                    if (showProgressive)
                    {
                        _newType.SetItemHiddenForProgressive();
                    }

                    this.gridElements.AddItemCard(_newType.singleCardGO);
                    _newType.SetItemFromType(_bigInfo.fromType, true);
                    _newType.SetViewType(_bigInfo.viewType);
                    // Item cards always use SetCheckBoxEnable with no listMode check, and always
                    // hide the level bar.
                    _newType.SetCheckBoxEnable(showCheck);
                    _newType.InfoOulookLvBar.SetActive(false);

                    if ((selCardNumLimit > 0) && (showCheck) && (!_newType.checkBox.isChecked))
                    {
                        _newType.SetCheckBoxSelectable((curSelectCardNum < selCardNumLimit));
                    }
                }

                // Repositions the item grid and restores its position after each item, one frame
                // at a time.
                gridElements.RepositionItems();
                gridElementsGO.transform.position = gridElementsOriginalPos;
                yield return null;
            }

            // Requests more item cards only when items remain past this batch.
            if (_isDisplayItem)
            {
                LoadMoreItemCards();
                yield return null;
            }
        }

        // Reopens the gate so the next LoadCardList call can run, and turns card dragging back on
        // once the pass has finished.
        isLoading = true;
        selectCardDrag.enabled = true;

        yield return null;
    }
}
