/*
 * Turns pointer input over a grid of card objects into menu actions. OnClick hit-tests each card
 * child of gridObject against a screen rectangle built from its collider, then, by menuType,
 * selects the card or opens the card-name list for the current selected or reinforce card.
 * OnUpdate runs a press timer in pressedTime while the tutorial option is on and the card-name
 * menu is active, and once it passes a limit opens the partner or item detail panel for the card
 * under the pointer. Both methods share gridObject, MENU_SIZE_X/MENU_SIZE_Y and the same hit-test.
 */
using UnityEngine;

public partial class SelectCardDrag : MonoBehaviour {

    void OnClick() {
        Vector2 currPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        float xDiff = (currPos - longPressPos).magnitude;
        // A pointer that ended farther from longPressPos than this fixed limit produces no click.
        if (xDiff > 1982f) return;

        // GetComponentsInChildren includes gridObject's own transform and non-card children, so i
        // counts every transform, not just cards; that raw index is what SelectCard receives.
        Transform[] t = gridObject.GetComponentsInChildren<Transform>();
        for (int i = 0; i < t.Length; i++) {
            if (t[i].gameObject.GetComponent<SingleCard>() != null ||
                t[i].gameObject.GetComponent<FunctionCard>() != null ||
                t[i].gameObject.GetComponent<SacriCard>() != null) {
                BoxCollider boxCol = t[i].GetComponent<BoxCollider>();
                if (boxCol != null) {
                    Vector3 position = boxCol.bounds.center;
                    // The collider centre goes to screen space through the UI camera so it can be
                    // compared with Input.mousePosition, which is also in screen pixels.
                    position = UICamera.currentCamera.WorldToScreenPoint(position);
                    float width = MENU_SIZE_X;
                    float height = MENU_SIZE_Y;
                    // The rectangle is MENU_SIZE_X by MENU_SIZE_Y, with its corner shifted from
                    // the collider centre by a fraction of each size.
                    Rect rect = new Rect(
                        position.x - width / 1895f,
                        position.y - height / 120f,
                        width, height);

                    if (rect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y))) {
                        // The loop breaks on the first card whose rectangle holds the pointer, so
                        // with overlapping rectangles the earlier transform in hierarchy order
                        // wins.
                        if (menuType == 0)
                            Main.gUIManager.uiMenu.SelectCard(i);
                        else if (menuType == 5) {
                            uint sortType = 0;
                            bool showMenu = false;
                            uint owner = 1;

                            SHOW_TYPE type = SHOW_TYPE.SHOW_TYPE_ALL;
                            ITEM_BIT iType = ITEM_BIT.ENCHANT;

                            // A partner card takes precedence; if the card has neither partner nor
                            // item info, the defaults stay: SHOW_TYPE_ALL, ENCHANT, sortType 0,
                            // owner 1.
                            if (Main.gUIManager.currentSelectedCard.mainCard.partnerInfo != null) {
                                type = SHOW_TYPE.SHOW_TYPE_ITEM_ALL;
                                sortType = Main.gUIManager.currentSelectedCard.mainCard.partnerInfo.uniqueID;
                                owner = Main.gUIManager.currentSelectedCard.mainCard.partnerInfo.uniqueID;
                                // showMenu, which picks the tournament filter below, is set only
                                // when the partner's exchangeForceId matches its force's
                                // originalForceId.
                                if (Main.gUIManager.currentSelectedCard.mainCard.partnerInfo.exchangeForceId == Main.gUIManager.currentSelectedCard.mainCard.partnerInfo.forceInfo.originalForceId) showMenu = true;
                            } else if (Main.gUIManager.currentSelectedCard.mainCard.ItemInfo != null) {
                                ItemTable_t itt = Main.gGlobal.m_TableData.m_ItemTable.GetItemInfo(Main.gUIManager.currentSelectedCard.mainCard.ItemInfo.typeID);
                                // The item table type picks the item bit: type 1 or 7 gives
                                // ITEM_SPEC, type 3 gives FIST, and any other value, for example
                                // 2, gives ITEM_ATK_DEF; owner stays 1 on this path.
                                if (itt.type == 1 || itt.type == 7) iType = ITEM_BIT.ITEM_SPEC;
                                else if (itt.type == 3) iType = ITEM_BIT.FIST;
                                else if (itt.type == 3) iType = ITEM_BIT.ITEM_SPEC;
                                else iType = ITEM_BIT.ITEM_ATK_DEF;
                                type = SHOW_TYPE.ITEM_ATK;
                                sortType = Main.gUIManager.currentSelectedCard.mainCard.ItemInfo.uniqueID;
                            }

                            // preUIPanel is set before the menu switch, so the card list records
                            // uiAbility as the panel it came from.
                            Main.gUIManager.uiMenu.preUIPanel = Main.gUIManager.uiAbility;
                            Main.gUIManager.SwitchFormationMenu(Main.gUIManager.cardNameMenu);
                            // The tournament setup passes the partner's ownerType; the normal
                            // setup passes 0 and CHAR_FILTER_NONE.
                            if (showMenu) Main.gUIManager.uiMenu.SetupCardList(false, sortType, Main.gUIManager.currentSelectedCard.mainCard.partnerInfo.ownerType, 1, UIMenuType.FORMATION, type, iType, E_CARD_FILTER_TYPE.TOURNAMENT, owner);
                            else Main.gUIManager.uiMenu.SetupCardList(false, sortType, 0, E_CHAR_FILTER_TYPE.CHAR_FILTER_NONE, UIMenuType.FORMATION, type, iType, E_CARD_FILTER_TYPE.NORMAL, owner);
                            // RefreshMenu receives the same show type, cast to int, that was given
                            // to SetupCardList.
                            Main.gUIManager.uiMenu.RefreshMenu((int)type);
                            // The select button is pressed automatically only when the tutorial
                            // option is off, the opposite of the condition OnUpdate needs.
                            if (!Main.OptionComponent.OptTutorialBattle) Main.gUIManager.cardListMenu.OnClickSelectButton();

                        } else if (menuType == 6) {
                            // The reinforce path starts sortType at 1 instead of 0 and keeps it
                            // when there is no partner info.
                            uint sortType = 1;
                            bool showMenu = false;
                            uint owner = 1;

                            SHOW_TYPE type = SHOW_TYPE.SHOW_TYPE_CHAR_ALL;
                            ITEM_BIT iType = ITEM_BIT.ITEM_ATK_DEF;

                            if (Main.gUIManager.currentReinforceCard.mainCard.partnerInfo != null) {
                                sortType = Main.gUIManager.currentReinforceCard.mainCard.partnerInfo.uniqueID;
                                owner = Main.gUIManager.currentReinforceCard.mainCard.partnerInfo.uniqueID;
                                // Here the match that turns on the tournament list is
                                // exchangeForceId against originalStorageId.
                                if (Main.gUIManager.currentReinforceCard.mainCard.partnerInfo.exchangeForceId == Main.gUIManager.currentReinforceCard.mainCard.partnerInfo.originalStorageId) showMenu = true;
                            }

                            Main.gUIManager.uiMenu.preUIPanel = Main.gUIManager.uiMix;
                            Main.gUIManager.SwitchEnhanceMenu(Main.gUIManager.cardNameMenu);
                            // The tournament case opens the ENCHANT menu type with the partner's
                            // ownerType; otherwise the STORAGE type is used with no character
                            // filter.
                            if (showMenu) Main.gUIManager.uiMenu.SetupCardList(false, sortType, Main.gUIManager.currentReinforceCard.mainCard.partnerInfo.ownerType, 5, UIMenuType.ENCHANT, type, iType, E_CARD_FILTER_TYPE.TOURNAMENT, owner);
                            else Main.gUIManager.uiMenu.SetupCardList(false, sortType, 0, E_CHAR_FILTER_TYPE.CHAR_FILTER_NONE, UIMenuType.STORAGE, type, iType, E_CARD_FILTER_TYPE.NORMAL, owner);
                            Main.gUIManager.uiMenu.RefreshMenu((int)type);
                            if (!Main.OptionComponent.OptTutorialBattle) Main.gUIManager.cardListMenu.OnClickSelectButton();

                        }
                        break;
                    }
                }
            }
        }
    }

    void OnPress() {
    }

    void OnUpdate() {
        // Leaving the tutorial mode or the card-name menu resets pressedTime to a value above the
        // gate below.
        if (!Main.OptionComponent.OptTutorialBattle || Main.gUIManager.uiMenu == null || !Main.gUIManager.cardNameMenu.activeSelf) {
            this.pressedTime = 1672f;
            return;
        }
        // Values at or below this gate, such as the 82 set at the end, make every later update
        // return here until pressedTime is set above the gate again.
        if (this.pressedTime <= 276f) return;
        this.pressedTime += Time.deltaTime;
        // Once the accumulated time passes the limit, one hit-test runs, then the timer drops back
        // below the gate.
        if (this.pressedTime > 1541f) {
            Transform[] t = this.gridObject.GetComponentsInChildren<Transform>();
            for (int i = 0; i < t.Length; i++) {
                if (t[i].gameObject.GetComponent<SingleCard>() != null ||
                    t[i].gameObject.GetComponent<FunctionCard>() != null ||
                    t[i].gameObject.GetComponent<SacriCard>() != null) {
                    BoxCollider boxCol = t[i].GetComponent<BoxCollider>();
                    if (boxCol == null) continue;
                    Vector3 position = boxCol.bounds.center;
                    position = UICamera.currentCamera.WorldToScreenPoint(position);
                    float width = this.MENU_SIZE_X;
                    float height = this.MENU_SIZE_Y;
                    Rect rect = new Rect(position.x - (width / 1944f), position.y - (height / 1259f), width, height);

                    if (rect.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y))) {
                        // Only SingleCard hits show details; a FunctionCard or SacriCard hit still
                        // ends the loop without opening a panel.
                        SingleCard sC = t[i].GetComponent<SingleCard>();
                        if (sC != null) {
                            // Partner data wins over item data, and live info (uniqueID or the
                            // SingleCard itself) is used before the CSV record.
                            if (sC.partnerInfo != null || sC.partnerCSVInfo != null) {
                                Main.gUIManager.cardInfoMenu.SetActive(true);
                                if (sC.partnerInfo != null) Main.gUIManager.partnerInfoMenu.SetData(sC.partnerInfo.uniqueID);
                                else if (sC.partnerCSVInfo != null) Main.gUIManager.partnerInfoMenu.SetData(sC.partnerCSVInfo);
                                Main.gUIManager.partnerInfoMenu.initialize();
                                Main.gUIManager.partnerInfoMenu.UpdateAbilityContent();
                            } else if (sC.ItemInfo != null || sC.ItemCSVInfo != null) {
                                Main.gUIManager.itemInfoPanel.SetActive(true);
                                if (sC.ItemInfo != null) Main.gUIManager.itemInfoMenu.SetData(sC);
                                else if (sC.ItemCSVInfo != null) Main.gUIManager.itemInfoMenu.SetData(sC.ItemCSVInfo);
                                // The item panel is filled by SetData first, then the use button
                                // and attribute text are set up.
                                Main.gUIManager.itemInfoMenu.EnableItemUseButton();
                                Main.gUIManager.itemInfoMenu.SetAttributeInformation();
                            }
                        }

                        break;
                    }
                }
            }
            // The timer resets even when no card was under the pointer, so one pass of the limit
            // gives at most one panel.
            this.pressedTime = 82f;
        }
    }

    /// <summary>
    /// Empty handler, so releasing the pointer leaves pressedTime as it is here.
    /// </summary>
    void OnRelease() {
    }
}
