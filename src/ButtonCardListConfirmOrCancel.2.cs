/*
 * Handles the confirm and cancel buttons of the single-card list screen. On confirm, it reads the
 * selection state held in Main.gUIManager.singleCardListInfo and uses preUIPanel to tell which
 * panel opened the list. It then hands the chosen card or ticked cards to that panel's UI object,
 * copies the list's current sort option and sort type back to it, and calls the transition method
 * matching that panel. On cancel, it returns to preUIPanel without handing anything over. All
 * state is shared through the static Main object, so singleCardListInfo must already be filled in
 * before either button is pressed.
 */
using UnityEngine;

/// <summary>
/// One component serves both buttons, and the isConfirm flag set on each button instance picks the
/// behaviour.
/// </summary>
public class ButtonCardListConfirmOrCancel : MonoBehaviour
{
    /// <summary>
    /// True on the confirm button and false on the cancel button.
    /// </summary>
    public bool isConfirm;

    /// <summary>
    /// Most confirm branches follow the same order: read the selection, pass it to the originating
    /// panel, save the sort state, then transition. A branch that returns early leaves the list
    /// screen open with nothing applied.
    /// </summary>
    void OnClick()
    {
        if (isConfirm)
        {
            // With no recorded previous panel there is nowhere to send the result, so confirm does
            // nothing at all.
            if (Main.gUIManager.singleCardListInfo.preUIPanel != null)
            {
                if (Main.gUIManager.singleCardListInfo.preUIPanel == Main.gUIManager.panelSingleCardList_CharUnitAct)
                {
                    // GetCurrentSelected yields the Transform of the highlighted card, and a null
                    // result means nothing is selected.
                    Transform card = Main.gUIManager.singleCardListInfo.GetCurrentSelected();

                    // Returning here also skips the transition, so the user stays on the list
                    // until a card is picked.
                    if (card == null)
                        return;

                    // Unlike the combination branches, tmp is passed on without a null check, so
                    // the selected Transform is expected to carry a SingleCard.
                    SingleCard tmp = card.GetComponent<SingleCard>();
                    Main.gUIManager.ui_SingleCardList_CharUnitAct.CardSelected(tmp);

                    // Character-act display types save the sort state into the character-side
                    // fields of the drag object, and item-act types such as DrillItemAct save it
                    // into the item-side fields.
                    if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillCharAct ||
                        Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.EvolveCharAct)
                    {
                        Main.gUIManager.ui_SingleCardList_CharUnitAct.drag.SortCardOptionChar = Main.gUIManager.singleCardListInfo.sortOption;
                        Main.gUIManager.ui_SingleCardList_CharUnitAct.drag.SortTypeChar = Main.gUIManager.singleCardListInfo.sortType;
                    }
                    else if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillItemAct ||
                        Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillCharAct)
                    {
                        Main.gUIManager.ui_SingleCardList_CharUnitAct.drag.SortCardOptionItem = Main.gUIManager.singleCardListInfo.sortOption;
                        Main.gUIManager.ui_SingleCardList_CharUnitAct.drag.SortTypeItem = Main.gUIManager.singleCardListInfo.sortType;
                    }

                    // Plain TransitionView is used for this panel, while the combination, batch,
                    // evolution drill and selection panels each go through their own transition
                    // methods.
                    Main.gUIManager.TransitionView(Main.gUIManager.singleCardListInfo.preUIPanel);

                }
                else if (Main.gUIManager.singleCardListInfo.preUIPanel == Main.gUIManager.panelCombinationConfirm)
                {
                    // showCheck marks multi-select mode with tick marks, so the ticked cards or
                    // items are read instead of the single highlighted card.
                    if (Main.gUIManager.singleCardListInfo.showCheck)
                    {
                        // Main-pop types replace the main card from the ticked cards with null as
                        // the second argument. The next test fills the sacrifice slot from the
                        // ticked items instead, with null as the first argument.
                        if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillMainPop ||
                            Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.EvolveMainPop)
                        {
                            Main.gUIManager.ui_CombinationConfirm.ChangeMainCard(
                                Main.gUIManager.singleCardListInfo.GetCurrentSelectedTickedCard(), null);
                        }
                        else if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillCharAct ||
                        Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillMainPop)
                        {
                            Main.gUIManager.ui_CombinationConfirm.ChangeSacrificeCard(
                                null, Main.gUIManager.singleCardListInfo.GetCurrentSelectedTickedItem());
                        }

                        // The toast confirming the selection appears only while newInterfaceEnable
                        // is false.
                        if (!Main.uiInputLock.newInterfaceEnable)
                        {
                            Main.gUIManager.ui_Toast.SetTextContent_ItemSelected();
                        }
                    }
                    else
                    {
                        // Without tick marks, a single highlighted card becomes the main card.
                        Transform card = Main.gUIManager.singleCardListInfo.GetCurrentSelected();

                        if (card == null)
                            return;

                        SingleCard tmp = card.GetComponent<SingleCard>();
                        // GetComponent returns null when the Transform has no SingleCard. In that
                        // case nothing is applied, but the transition below still runs.
                        if (tmp != null)
                        {
                            Main.gUIManager.ui_CombinationConfirm.MainCardSelected(tmp);

                            // Saving the sort option and type lets the combination panel reopen
                            // the list in the same order the user left it.
                            Main.gUIManager.ui_CombinationConfirm.SortCardOptionMain = Main.gUIManager.singleCardListInfo.sortOption;
                            Main.gUIManager.ui_CombinationConfirm.SortTypeMain = Main.gUIManager.singleCardListInfo.sortType;

                            if (!Main.uiInputLock.newInterfaceEnable)
                            {
                                Main.gUIManager.ui_Toast.SetTextContent_ItemSelected();
                            }
                        }
                    }

                    // The tick-mark path has no early return, so it always reaches this
                    // transition, whether or not either display-type test matched.
                    Main.gUIManager.TransitionViewToCombination(Main.gUIManager.singleCardListInfo.preUIPanel);

                }
                else if (Main.gUIManager.singleCardListInfo.preUIPanel == Main.gUIManager.panelCombinationConfirmEvoSacri8)
                {
                    // This branch mirrors the combination branch above but targets the evolution
                    // sacrifice panel. Its ticked-card path shows the plural items-selected toast.
                    if (Main.gUIManager.singleCardListInfo.showCheck)
                    {
                        if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.EvolveMainPopByEvoSacri8 ||
                            Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillMainPopByEvoSacri8)
                        {
                            // Ticked partners fill the sacrifice slots here, and ticked items go
                            // to the separate sacrifice-card call in the next test.
                            Main.gUIManager.ui_CombinationConfirmEvoSacri8.ChangeSacrifice8Card(
                                Main.gUIManager.singleCardListInfo.GetCurrentSelectedTickedPartner(), null);
                        }
                        else if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillCharAct ||
                            Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.EvolveMainPopByEvoSacri8)
                        {
                            Main.gUIManager.ui_CombinationConfirmEvoSacri8.ChangeSacrificeCard(
                                null, Main.gUIManager.singleCardListInfo.GetCurrentSelectedTickedItem());
                        }

                        if (!Main.uiInputLock.newInterfaceEnable)
                        {
                            Main.gUIManager.ui_Toast.SetTextContent_ItemsSelected();
                        }
                    }
                    else
                    {
                        // The single-select path sets the main card, just as in the combination
                        // branch.
                        Transform card = Main.gUIManager.singleCardListInfo.GetCurrentSelected();

                        if (card == null)
                            return;

                        SingleCard tmp = card.GetComponent<SingleCard>();
                        if (tmp != null)
                        {
                            Main.gUIManager.ui_CombinationConfirmEvoSacri8.MainCardSelected(tmp);

                            Main.gUIManager.ui_CombinationConfirmEvoSacri8.SortCardOptionMain = Main.gUIManager.singleCardListInfo.sortOption;
                            Main.gUIManager.ui_CombinationConfirmEvoSacri8.SortTypeMain = Main.gUIManager.singleCardListInfo.sortType;

                            if (!Main.uiInputLock.newInterfaceEnable)
                            {
                                Main.gUIManager.ui_Toast.SetTextContent_ItemSelected();
                            }
                        }
                    }

                    // The panel is reached through the transition method dedicated to it.
                    Main.gUIManager.TransitionViewToCombinationSacri8(Main.gUIManager.singleCardListInfo.preUIPanel);
                }
                else if (Main.gUIManager.singleCardListInfo.preUIPanel == Main.gUIManager.panelCombinationConfirmBatch)
                {
                    // More than one ticked card is required. With zero or one ticked, nothing is
                    // applied and no transition happens, so the list stays open. For example,
                    // ticking a single card and pressing confirm leaves the screen unchanged.
                    if (Main.gUIManager.singleCardListInfo.GetCurrentSelectedTickedPartner().Count > 1)
                    {
                        // The ticked list is fetched a second time here and replaces the batch
                        // panel's whole card list.
                        Main.gUIManager.ui_CombinationConfirmBatch.ChangeCardList(Main.gUIManager.singleCardListInfo.GetCurrentSelectedTickedPartner());

                        Main.gUIManager.ui_CombinationConfirmBatch.SortCardOption = Main.gUIManager.singleCardListInfo.sortOption;
                        Main.gUIManager.ui_CombinationConfirmBatch.SortType = Main.gUIManager.singleCardListInfo.sortType;

                        Main.gUIManager.TransitionViewToCombinationBatch(Main.gUIManager.singleCardListInfo.preUIPanel);
                    }
                }
                else if (Main.gUIManager.singleCardListInfo.preUIPanel == Main.gUIManager.panelCombinationConfirmEvoDrill)
                {
                    // The evolution drill panel takes one highlighted card, and a missing
                    // selection returns early like the other single-select branches.
                    Transform card = Main.gUIManager.singleCardListInfo.GetCurrentSelected();

                    if (card == null)
                        return;

                    SingleCard tmp = card.GetComponent<SingleCard>();

                    if (tmp != null)
                    {
                        Main.gUIManager.ui_CombinationConfirmEvoDrill.CardSelected(tmp);

                        Main.gUIManager.ui_CombinationConfirmEvoDrill.SortCardOption = Main.gUIManager.singleCardListInfo.sortOption;
                        Main.gUIManager.ui_CombinationConfirmEvoDrill.SortType = Main.gUIManager.singleCardListInfo.sortType;
                    }

                    // This panel returns through the same transition method as the combination
                    // panel.
                    Main.gUIManager.TransitionViewToCombination(Main.gUIManager.singleCardListInfo.preUIPanel);
                }
                else if (Main.gUIManager.singleCardListInfo.preUIPanel == Main.gUIManager.panelSingleCardList_CharSelection)
                {
                    // For character selection, the chosen card replaces the centre card being
                    // edited in the overlay panel.
                    Transform card = Main.gUIManager.singleCardListInfo.GetCurrentSelected();

                    if (card == null)
                        return;

                    // If no overlay panel manager exists, the card is not applied, but the
                    // transition below still runs.
                    if (Main.gUIManager.overlayPanelManager != null)
                    {
                        SingleCard tmp = card.GetComponent<SingleCard>();

                        if (tmp != null)
                        {
                            // The card is identified by its partner ID together with its unique
                            // ID, both taken from partnerInfo.
                            Main.gUIManager.overlayPanelManager.ReplaceCenterCardInEdit(
                                tmp.partnerInfo.partnerID, tmp.partnerInfo.partnerUniqueID);

                            Main.gUIManager.overlayPanelManager.SortCardOption = Main.gUIManager.singleCardListInfo.sortOption;
                            Main.gUIManager.overlayPanelManager.SortType = Main.gUIManager.singleCardListInfo.sortType;
                        }
                    }

                    Main.gUIManager.TransitionViewToCharSelection(Main.gUIManager.singleCardListInfo.preUIPanel);
                }

                // This test is a separate if rather than part of the chain above, so it is
                // evaluated after whichever earlier branch ran.
                if (Main.gUIManager.singleCardListInfo.preUIPanel == Main.gUIManager.panelSingleCardList_MainCardSwitch)
                {
                    Transform card = Main.gUIManager.singleCardListInfo.GetCurrentSelected();

                    if (card == null)
                        return;

                    SingleCard tmp = card.GetComponent<SingleCard>();
                    Main.gUIManager.ui_SingleCardList_MainCardSwitch.OnCardSelected(tmp);

                    // Character-type display values save the sort state into the character fields
                    // and the other listed types into the item fields. Here they are written to
                    // the drag of the MainCardSwitchSort object, not the object that received the
                    // card.
                    if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.MainCardEvolveChar ||
                    Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.EvolveMainPopByEvoSacri8)
                    {
                        Main.gUIManager.ui_SingleCardList_MainCardSwitchSort.drag.SortCardOptionChar = Main.gUIManager.singleCardListInfo.sortOption;
                        Main.gUIManager.ui_SingleCardList_MainCardSwitchSort.drag.SortTypeChar = Main.gUIManager.singleCardListInfo.sortType;
                    }
                    else if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillCharAct ||
                    Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.EvolveCharAct)
                    {
                        Main.gUIManager.ui_SingleCardList_MainCardSwitchSort.drag.SortCardOptionItem = Main.gUIManager.singleCardListInfo.sortOption;
                        Main.gUIManager.ui_SingleCardList_MainCardSwitchSort.drag.SortTypeItem = Main.gUIManager.singleCardListInfo.sortType;
                    }

                    Main.gUIManager.TransitionViewToMainCardSwitch(Main.gUIManager.singleCardListInfo.preUIPanel);
                }
                else if (Main.gUIManager.singleCardListInfo.preUIPanel == Main.gUIManager.panelSingleCardList_MainCardAct)
                {
                    // The main-card act panel follows the same sequence as the main-card switch
                    // branch, using its own UI object.
                    Transform card = Main.gUIManager.singleCardListInfo.GetCurrentSelected();

                    if (card == null)
                        return;

                    SingleCard tmp = card.GetComponent<SingleCard>();
                    Main.gUIManager.ui_SingleCardList_MainCardAct.CardSelected(tmp);

                    // Depending on the display type, the sort state goes into either the character
                    // or the item fields of this panel's drag object.
                    if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.EvolveMainPopByEvoSacri8 ||
                    Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillMainPopByEvoSacri8)
                    {
                        Main.gUIManager.ui_SingleCardList_MainCardAct.drag.SortCardOptionChar = Main.gUIManager.singleCardListInfo.sortOption;
                        Main.gUIManager.ui_SingleCardList_MainCardAct.drag.SortTypeChar = Main.gUIManager.singleCardListInfo.sortType;
                    }
                    else if (Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.DrillCharAct ||
                    Main.gUIManager.singleCardListInfo.displayType == SingleCardListInfo.DisplayType.MainCardEvolveChar)
                    {
                        Main.gUIManager.ui_SingleCardList_MainCardAct.drag.SortCardOptionItem = Main.gUIManager.singleCardListInfo.sortOption;
                        Main.gUIManager.ui_SingleCardList_MainCardAct.drag.SortTypeItem = Main.gUIManager.singleCardListInfo.sortType;
                    }

                    // The return uses plain TransitionView, as the first branch does.
                    Main.gUIManager.TransitionView(Main.gUIManager.singleCardListInfo.preUIPanel);
                }
            }
        }
        else
        {
            // Cancel ignores the selection and sort state entirely, and a null previous panel
            // leaves the list open.
            if (Main.gUIManager.singleCardListInfo.preUIPanel != null)
            {
                // GoBackToGivenView is used instead of the transition methods, so no selection
                // callback runs before leaving.
                Main.gUIManager.GoBackToGivenView(Main.gUIManager.singleCardListInfo.preUIPanel);
            }
        }
    }
}
