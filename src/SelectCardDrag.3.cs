/*
 * Two methods hit-test the pointer against the card objects under gridObject and act on the first
 * card whose screen rectangle contains it. Each one first drops the input if the pointer has moved
 * too far from pressStartPosition, then scans the descendants in order and branches on menuType.
 * Menu 0 selects the card by its index. Menus 1 and 7 read the main card of cardInfoMenu or
 * cardDetailMenu, record a return panel, open mTeamList, fill the select list and refresh it.
 * OnScroll, OnDeactivated and ResetDrag have empty bodies.
 */
using UnityEngine;

public partial class SelectCardDrag : MonoBehaviour
{
    /// <summary>
    /// Handles a tap and acts on at most one card. The scan starts at index 1, so the first
    /// transform that GetComponentsInChildren returns is never tested.
    /// </summary>
    void SelectTouchedCard()
    {
        Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // Pointer distance from the stored point pressStartPosition. Beyond 1839 pixels the
        // tap selects nothing.
        float distance = (mousePos - pressStartPosition).magnitude;
        if (distance > 1839)
            return;

        // GetComponentsInChildren skips inactive objects by default. The position of a card in
        // this array is the index that SelectCard receives in menu 0, so hidden cards shift the
        // indices of the cards after them.
        Transform[] children = gridObject.GetComponentsInChildren<Transform>();
        for (int i = 1; i < children.Length; i++)
        {
            // Only objects carrying a SingleCard, FunctionCard or SacriCard can be hit. Containers
            // and decorations fall through here.
            if (children[i].gameObject.GetComponent<SingleCard>() == null && children[i].gameObject.GetComponent<FunctionCard>() == null && children[i].gameObject.GetComponent<SacriCard>() == null)
                continue;

            var boxCollider = children[i].GetComponent<BoxCollider>();
            // A card without a BoxCollider is skipped. The collider is used only for its centre,
            // not for its size.
            if (boxCollider != null)
            {
                Vector3 screenCenter = boxCollider.bounds.center;
                // Converts the collider centre from world space to screen pixels, so it can be
                // compared with Input.mousePosition, which is in pixels too.
                screenCenter = UICamera.currentCamera.WorldToScreenPoint(screenCenter);

                // Every card gets the same width and height, whatever the size of its collider.
                float width = ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
                float height = ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;

                // The rectangle starts a small fraction of its size left of and below the centre
                // and extends by the full width and height. With a width of 1012, for example, it
                // begins 1 pixel left of the centre.
                Rect hitRect = new Rect(screenCenter.x - width / 1012, screenCenter.y - height / 460, width, height);
                // Rect.Contains includes the lower edges and excludes the upper ones, so a point
                // exactly on the right or top edge misses.
                if (hitRect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
                {
                    if (menuType == 0)
                    {
                        Main.gUIManager.cardSelectMenu.SelectCard(i);
                    }
                    else if (menuType == 1)
                    {
                        // These defaults stay in force when the main card has neither partnerInfo
                        // nor ItemInfo: card 1, team card 0, SHOW_TYPE_ITEM_ALL and ITEM_REST.
                        uint cardID = 1;
                        bool useCardList = true;

                        uint teamCardID = 0;

                        SHOW_TYPE showType = SHOW_TYPE.SHOW_TYPE_ITEM_ALL;
                        SHOW_ITEM_CATEGORY itemCategory = SHOW_ITEM_CATEGORY.ITEM_REST;
                        // partnerInfo is checked before ItemInfo, so a main card with both is
                        // treated as a partner.
                        if (Main.gUIManager.cardInfoMenu.mainCard.partnerInfo != null)
                        {
                            showType = SHOW_TYPE.SHOW_TYPE_PARTNER;
                            cardID = Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.cardID;
                            teamCardID = Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.cardID;
                            // When baseMonsterID equals monsterData.eggMonsterID, the list is
                            // filled by RefreshSkillCardList instead of SetupCardList.
                            if (Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.baseMonsterID == Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.monsterData.eggMonsterID)
                            {
                                useCardList = false;
                            }
                        }
                        else if (Main.gUIManager.cardInfoMenu.mainCard.ItemInfo != null)
                        {
                            EquipItemData equipItem = Main.gGlobal.masterData.equipItemTable.GetEquipItem(Main.gUIManager.cardInfoMenu.mainCard.ItemInfo.itemID);
                            // Equip places 1, 5 and 8 give ITEM_ATK, and place 6 gives ITEM_NONE.
                            // Any other place, for example 3, gives ITEM_ATK_DEF.
                            if (equipItem.equipPlace == 1 || equipItem.equipPlace == 5)
                            {
                                itemCategory = SHOW_ITEM_CATEGORY.ITEM_ATK;
                            }
                            else if (equipItem.equipPlace == 6)
                            {
                                itemCategory = SHOW_ITEM_CATEGORY.ITEM_NONE;
                            }
                            else if (equipItem.equipPlace == 8)
                            {
                                itemCategory = SHOW_ITEM_CATEGORY.ITEM_ATK;
                            }
                            else
                            {
                                itemCategory = SHOW_ITEM_CATEGORY.ITEM_ATK_DEF;
                            }

                            showType = SHOW_TYPE.SHOW_TYPE_ALL;
                            cardID = Main.gUIManager.cardInfoMenu.mainCard.ItemInfo.cardID;
                        }

                        // mBattleTop is stored as the select menu's previous panel before
                        // mTeamList replaces the current menu.
                        Main.gUIManager.cardSelectMenu.preUIPanel = Main.gUIManager.mBattleTop;
                        Main.gUIManager.ChangeMenu(Main.gUIManager.mTeamList);

                        if (useCardList)
                        {
                            // friendID is passed only when partnerInfo exists. Otherwise the
                            // argument is the default value of its type.
                            Main.gUIManager.cardSelectMenu.SetupCardList(false, cardID, Main.gUIManager.cardInfoMenu.mainCard.partnerInfo != null ? Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.friendID : default, 4, SHOW_SELECT_TYPE.INTENSIFY, showType, itemCategory, SELECT_EQUIP_ITEM_TYPE.NORMAL, teamCardID);
                        }
                        else
                        {
                            Main.gUIManager.cardSelectMenu.RefreshSkillCardList(true, cardID, 1, SELECT_LIST_TYPE.CARD, SHOW_SELECT_TYPE.INTENSIFY, showType, itemCategory, SELECT_EQUIP_ITEM_TYPE.NORMAL, teamCardID);
                        }

                        // The enum value of showType is passed as an int, so the view shown
                        // depends on the enum's numbering.
                        Main.gUIManager.cardSelectMenu.RefreshMenu((int)showType);
                        // The explain arrow is shown only while the lessPurchaseDock preference is
                        // false.
                        if (!Main.gPrefsManager.lessPurchaseDock)
                        {
                            Main.gUIManager.systemMenu.SetExplainDockArrowGiON();
                        }
                    }
                    else if (menuType == 7)
                    {
                        // Menu 7 reads cardDetailMenu instead of cardInfoMenu. It uses
                        // SetupCardList by default and switches to RefreshSkillCardList only when
                        // baseMonsterID equals originMonsterID.
                        uint cardID = 1;
                        bool useCardList = false;

                        uint teamCardID = 1;

                        SHOW_TYPE showType = SHOW_TYPE.SHOW_TYPE_PARTNER;
                        SHOW_ITEM_CATEGORY itemCategory = SHOW_ITEM_CATEGORY.ITEM_TREASURE;
                        if (Main.gUIManager.cardDetailMenu.mainCard.partnerInfo != null)
                        {
                            cardID = Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.cardID;
                            teamCardID = Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.cardID;
                            if (Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.baseMonsterID == Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.originMonsterID)
                            {
                                useCardList = true;
                            }
                        }

                        Main.gUIManager.cardSelectMenu.preUIPanel = Main.gUIManager.mMemoryDetail;
                        // OpenMenu is used here instead of ChangeMenu, and mMemoryDetail is
                        // recorded as the return panel.
                        Main.gUIManager.OpenMenu(Main.gUIManager.mTeamList);

                        if (useCardList)
                        {
                            // partnerInfo is read without a check here. useCardList can only be
                            // true when the partnerInfo branch above has run.
                            Main.gUIManager.cardSelectMenu.RefreshSkillCardList(true, cardID, Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.friendID, 1, SHOW_SELECT_TYPE.STORAGE, showType, itemCategory, SELECT_EQUIP_ITEM_TYPE.TOURNAMENT, teamCardID);
                        }
                        else
                        {
                            Main.gUIManager.cardSelectMenu.SetupCardList(true, cardID, 0, SELECT_LIST_TYPE.CARD, SHOW_SELECT_TYPE.INTENSIFYBREAKTHROUGH, showType, itemCategory, SELECT_EQUIP_ITEM_TYPE.TOURNAMENT, teamCardID);
                        }

                        Main.gUIManager.cardSelectMenu.RefreshMenu((int)showType);
                        if (!Main.gPrefsManager.lessPurchaseDock)
                        {
                            Main.gUIManager.systemMenu.RetrySetupItemDetailExplain();
                        }
                    }
                    // The first matching card ends the scan, so overlapping rectangles resolve to
                    // the earliest card in the array.
                    break;
                }
            }
        }
    }

    void OnScroll()
    {
    }


    void OnDeactivated()
    {
    }

    /// <summary>
    /// Handles a release with the same scan as SelectTouchedCard. This scan starts at index 0, so
    /// gridObject itself is tested whenever it carries a card component. The distance limit, the
    /// rectangle offsets and the per-menu choices differ.
    /// </summary>
    void SelectReleasedCard()
    {
        Vector2 mousePos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // Releases more than 1850 pixels away from pressStartPosition select nothing.
        float distance = (mousePos - pressStartPosition).magnitude;
        if (distance > 1850)
            return;

        Transform[] children = gridObject.GetComponentsInChildren<Transform>();
        for (int i = 0; i < children.Length; i++)
        {
            if (children[i].gameObject.GetComponent<SingleCard>() == null && children[i].gameObject.GetComponent<FunctionCard>() == null && children[i].gameObject.GetComponent<SacriCard>() == null)
                continue;

            var boxCollider = children[i].GetComponent<BoxCollider>();
            if (boxCollider != null)
            {
                Vector3 screenCenter = boxCollider.bounds.center;
                screenCenter = UICamera.currentCamera.WorldToScreenPoint(screenCenter);

                float width = ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
                float height = ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;

                // Here the rectangle starts width/506 left of and height/1241 below the projected
                // centre. With a width of 1012, for example, it begins 2 pixels left of the
                // centre.
                Rect hitRect = new Rect(screenCenter.x - width / 506, screenCenter.y - height / 1241, width, height);
                if (hitRect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))
                {
                    if (menuType == 0)
                    {
                        Main.gUIManager.cardSelectMenu.SelectCard(i);
                    }
                    else if (menuType == 1)
                    {
                        // These defaults apply when the main card has neither partnerInfo nor
                        // ItemInfo: card 1, team card 1, SHOW_TYPE_ITEM_ALL and ITEM_GROWTH.
                        uint cardID = 1;
                        bool useCardList = true;

                        uint teamCardID = 1;

                        SHOW_TYPE showType = SHOW_TYPE.SHOW_TYPE_ITEM_ALL;
                        SHOW_ITEM_CATEGORY itemCategory = SHOW_ITEM_CATEGORY.ITEM_GROWTH;
                        if (Main.gUIManager.cardInfoMenu.mainCard.partnerInfo != null)
                        {
                            // A partner main card selects SHOW_TYPE_PARTNER_ALL and uses the
                            // partner's cardID for both the list and the team.
                            showType = SHOW_TYPE.SHOW_TYPE_PARTNER_ALL;
                            cardID = Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.cardID;
                            teamCardID = Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.cardID;
                            if (Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.baseMonsterID == Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.monsterData.eggMonsterID)
                            {
                                useCardList = false;
                            }
                        }
                        else if (Main.gUIManager.cardInfoMenu.mainCard.ItemInfo != null)
                        {
                            EquipItemData equipItem = Main.gGlobal.masterData.equipItemTable.GetEquipItemByID(Main.gUIManager.cardInfoMenu.mainCard.ItemInfo.itemID);
                            // Equip places 1 and 6 give ITEM_SPEC, place 8 gives ENCHANT and place
                            // 5 gives ITEM_ATK_DEF. Every other place gives ITEM_NONE.
                            if (equipItem.equipPlace == 1 || equipItem.equipPlace == 6)
                            {
                                itemCategory = SHOW_ITEM_CATEGORY.ITEM_SPEC;
                            }
                            else if (equipItem.equipPlace == 8)
                            {
                                itemCategory = SHOW_ITEM_CATEGORY.ENCHANT;
                            }
                            else if (equipItem.equipPlace == 5)
                            {
                                itemCategory = SHOW_ITEM_CATEGORY.ITEM_ATK_DEF;
                            }
                            else
                            {
                                itemCategory = SHOW_ITEM_CATEGORY.ITEM_NONE;
                            }

                            showType = SHOW_TYPE.SHOW_TYPE_ALL;
                            cardID = Main.gUIManager.cardInfoMenu.mainCard.ItemInfo.cardID;
                        }

                        Main.gUIManager.cardSelectMenu.preUIPanel = Main.gUIManager.mBattleTop;
                        // SwitchMenu opens mTeamList after mBattleTop has been recorded as the
                        // previous panel.
                        Main.gUIManager.SwitchMenu(Main.gUIManager.mTeamList);

                        if (useCardList)
                        {
                            Main.gUIManager.cardSelectMenu.RefreshSkillCardList(true, cardID, Main.gUIManager.cardInfoMenu.mainCard.partnerInfo.friendID, 3, SHOW_SELECT_TYPE.INTENSIFY, showType, itemCategory, SELECT_EQUIP_ITEM_TYPE.NORMAL, teamCardID);
                        }
                        else
                        {
                            // When the partner's base monster is its egg monster, the list is
                            // built as a FORMATION selection of cards.
                            Main.gUIManager.cardSelectMenu.RefreshSkillCardList(true, cardID, 1, SELECT_LIST_TYPE.CARD, SHOW_SELECT_TYPE.FORMATION, showType, itemCategory, SELECT_EQUIP_ITEM_TYPE.NORMAL, teamCardID);
                        }

                        Main.gUIManager.cardSelectMenu.RefreshMenu((int)showType);
                        if (!Main.gPrefsManager.lessPurchaseDock)
                        {
                            // The formation explain runs only while lessPurchaseDock is false.
                            Main.gUIManager.systemMenu.SetupFormationExplain();
                        }
                    }
                    else if (menuType == 7)
                    {
                        // Menu 7 on release starts from card 0 with SHOW_TYPE_COMMISSION and
                        // ITEM_NONE. A base monster equal to the origin monster turns the card
                        // list off, which is the opposite of the menu 7 branch in
                        // SelectTouchedCard.
                        uint cardID = 0;
                        bool useCardList = true;

                        uint teamCardID = 1;

                        SHOW_TYPE showType = SHOW_TYPE.SHOW_TYPE_COMMISSION;
                        SHOW_ITEM_CATEGORY itemCategory = SHOW_ITEM_CATEGORY.ITEM_NONE;
                        if (Main.gUIManager.cardDetailMenu.mainCard.partnerInfo != null)
                        {
                            cardID = Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.cardID;
                            teamCardID = Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.cardID;
                            if (Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.baseMonsterID == Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.originMonsterID)
                            {
                                useCardList = false;
                            }
                        }

                        Main.gUIManager.cardSelectMenu.preUIPanel = Main.gUIManager.mMemoryDetail;
                        Main.gUIManager.OpenMenu(Main.gUIManager.mTeamList);

                        if (useCardList)
                        {
                            // friendID falls back to the default value when cardDetailMenu's main
                            // card has no partnerInfo, because this branch is also reached without
                            // a partner.
                            Main.gUIManager.cardSelectMenu.SetupCardList(false, cardID, Main.gUIManager.cardDetailMenu.mainCard.partnerInfo != null ? Main.gUIManager.cardDetailMenu.mainCard.partnerInfo.friendID : default, 6, SHOW_SELECT_TYPE.COMMISSION, showType, itemCategory, SELECT_EQUIP_ITEM_TYPE.NORMAL, teamCardID);
                        }
                        else
                        {
                            // This path lists cards as a COLLECTION selection with the TOURNAMENT
                            // equip type and passes false as the first argument.
                            Main.gUIManager.cardSelectMenu.RefreshSkillCardList(false, cardID, 1, SELECT_LIST_TYPE.CARD, SHOW_SELECT_TYPE.COLLECTION, showType, itemCategory, SELECT_EQUIP_ITEM_TYPE.TOURNAMENT, teamCardID);
                        }

                        Main.gUIManager.cardSelectMenu.RefreshMenu((int)showType);
                        if (!Main.gPrefsManager.lessPurchaseDock)
                        {
                            Main.gUIManager.systemMenu.SetExplainDockArrow();
                        }
                    }
                    // Stops the scan after the first card whose rectangle holds the pointer.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Has an empty body, so calling it leaves pressStartPosition and every other field unchanged.
    /// </summary>
    void ResetDrag()
    {
    }
}
