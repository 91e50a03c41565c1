/*
 * Handles a click on the card list panel's confirm or cancel button and routes the result back to
 * whichever panel opened the list. The list's preUIPanel picks the branch. Each branch reads
 * either the single current selection or the ticked entries from Main.gUIManager.cardListPanel and
 * hands them to the matching controller: team, enhance, sacrifice, sell, change card, partner,
 * commission standby, arena or raid. It then copies the list's sort option and sort type to where
 * that controller keeps them and returns to that panel. Cancel skips all of this, and all state is
 * shared through the static Main.gUIManager and Main.userData.
 */
using UnityEngine;

public class ButtonCardListConfirmOrCancel : MonoBehaviour
{
    /// <summary>
    /// Set per button instance: true makes OnClick apply the selection, false makes it a cancel
    /// that discards it.
    /// </summary>
    public bool isConfirm;

    private void OnClick()
    {
        if (isConfirm)
        {
            // A list opened with no caller panel has nowhere to return, so a click on either
            // button then does nothing.
            if (Main.gUIManager.cardListPanel.preUIPanel != null)
            {
                if (Main.gUIManager.cardListPanel.preUIPanel == Main.gUIManager.teamPanel)
                {
                    // Single-select flow: an empty selection returns early and leaves the list
                    // open, so the user can still pick or cancel.
                    Transform tempTransform = Main.gUIManager.cardListPanel.GetCurrentSelected();

                    if (tempTransform == null)
                    {
                        return;
                    }

                    SingleCard singleCard = tempTransform.GetComponent<SingleCard>();

                    // CardSelected receives whatever GetComponent returns for the selected
                    // transform.
                    Main.gUIManager.team.CardSelected(singleCard);

                    // The display type decides which remembered sort pair on the team drag view is
                    // updated: 3 or 5 goes to the character pair, 0 or 8 to the item pair, and any
                    // other value leaves both unchanged. For example, displayType 5 copies
                    // sortOption and sortType into SortCardOptionChar and SortTypeChar.
                    if (Main.gUIManager.cardListPanel.displayType == 3 || Main.gUIManager.cardListPanel.displayType == 5)
                    {
                        Main.gUIManager.team.drag.SortCardOptionChar = Main.gUIManager.cardListPanel.sortOption;
                        Main.gUIManager.team.drag.SortTypeChar = Main.gUIManager.cardListPanel.sortType;
                    }
                    else if (Main.gUIManager.cardListPanel.displayType == 0 || Main.gUIManager.cardListPanel.displayType == 8)
                    {
                        Main.gUIManager.team.drag.SortCardOptionItem = Main.gUIManager.cardListPanel.sortOption;
                        Main.gUIManager.team.drag.SortTypeItem = Main.gUIManager.cardListPanel.sortType;
                    }

                    Main.gUIManager.ReturnToTeamPanel(Main.gUIManager.cardListPanel.preUIPanel);
                }
                else if (Main.gUIManager.cardListPanel.preUIPanel == Main.gUIManager.enhancePanel)
                {
                    // showCheck marks the multi-select mode with ticked entries, where the ticked
                    // set replaces the materials; otherwise the single selected card becomes the
                    // base card.
                    if (Main.gUIManager.cardListPanel.showCheck)
                    {
                        // Cards (types 3 or 4) and items (types 1 or 2) go through separate
                        // methods, each passing null for the other kind; any other display type
                        // changes no materials but still returns to the enhance panel.
                        if (Main.gUIManager.cardListPanel.displayType == 3 || Main.gUIManager.cardListPanel.displayType == 4)
                        {
                            Main.gUIManager.enhance.ChangeMaterialCards(Main.gUIManager.cardListPanel.GetCurrentSelectedTickedCards(), null);
                        }
                        else if (Main.gUIManager.cardListPanel.displayType == 1 || Main.gUIManager.cardListPanel.displayType == 2)
                        {
                            Main.gUIManager.enhance.ChangeMaterialItems(null, Main.gUIManager.cardListPanel.GetCurrentSelectedTickedItem());
                        }

                        // During the tutorial this step advances once the ticked set has been
                        // applied, whatever it contains.
                        if (!Main.userData.isTutorialFinished)
                        {
                            Main.gUIManager.tutorial.AdvanceAfterMaterialSelected();
                        }
                    }
                    else
                    {
                        Transform tempTransform = Main.gUIManager.cardListPanel.GetCurrentSelected();

                        if (tempTransform == null)
                        {
                            return;
                        }

                        SingleCard singleCard = tempTransform.GetComponent<SingleCard>();

                        // Without a SingleCard component the base card stays as it was, yet the
                        // code below still returns to the enhance panel.
                        if (singleCard != null)
                        {
                            Main.gUIManager.enhance.ChangeCard(singleCard);
                            Main.gUIManager.enhance.SortCardOptionMain = Main.gUIManager.cardListPanel.sortOption;
                            Main.gUIManager.enhance.SortTypeMain = Main.gUIManager.cardListPanel.sortType;

                            if (!Main.userData.isTutorialFinished)
                            {
                                Main.gUIManager.tutorial.AdvanceAfterBaseCardSelected();
                            }
                        }
                    }

                    // Reached after both modes, except when the single-select path found no
                    // selection and returned early.
                    Main.gUIManager.ReturnToEnhancePanel(Main.gUIManager.cardListPanel.preUIPanel);
                }
                else if (Main.gUIManager.cardListPanel.preUIPanel == Main.gUIManager.sacrificePanel)
                {
                    if (Main.gUIManager.cardListPanel.showCheck)
                    {
                        if (Main.gUIManager.cardListPanel.displayType == 3 || Main.gUIManager.cardListPanel.displayType == 4)
                        {
                            // Sacrifice mirrors enhance, but here items come from display types 1
                            // or 0, and both kinds go through ChangeSacrificeCard.
                            Main.gUIManager.sacrifice.ChangeSacrificeCard(Main.gUIManager.cardListPanel.GetCurrentSelectedTickedCards(), null);
                        }
                        else if (Main.gUIManager.cardListPanel.displayType == 1 || Main.gUIManager.cardListPanel.displayType == 0)
                        {
                            Main.gUIManager.sacrifice.ChangeSacrificeCard(null, Main.gUIManager.cardListPanel.GetCurrentSelectedTickedItem());
                        }

                        if (!Main.userData.isTutorialFinished)
                        {
                            // Here the tutorial moves on with NextTutorial rather than the
                            // material-specific step used by enhance.
                            Main.gUIManager.tutorial.NextTutorial();
                        }
                    }
                    else
                    {
                        Transform tempTransform = Main.gUIManager.cardListPanel.GetCurrentSelected();

                        if (tempTransform == null)
                        {
                            return;
                        }

                        SingleCard singleCard = tempTransform.GetComponent<SingleCard>();

                        if (singleCard != null)
                        {
                            Main.gUIManager.sacrifice.SetBaseCard(singleCard);
                            Main.gUIManager.sacrifice.SortCardOptionMain = Main.gUIManager.cardListPanel.sortOption;
                            Main.gUIManager.sacrifice.SortTypeMain = Main.gUIManager.cardListPanel.sortType;

                            if (!Main.userData.isTutorialFinished)
                            {
                                // Picking the sacrifice base card advances the tutorial with the
                                // same step that enhance uses after materials are ticked.
                                Main.gUIManager.tutorial.AdvanceAfterMaterialSelected();
                            }
                        }
                    }

                    Main.gUIManager.ReturnToSacrificePanel(Main.gUIManager.cardListPanel.preUIPanel);
                }
                else if (Main.gUIManager.cardListPanel.preUIPanel == Main.gUIManager.sellPanel)
                {
                    // An empty selection leaves the list open: no cards are set and no return
                    // happens, so confirm does nothing.
                    if (Main.gUIManager.cardListPanel.GetSelectedCardList().Count > 0)
                    {
                        // GetSelectedCardList is called again here, once for the count check and
                        // once for this handoff.
                        Main.gUIManager.sell.SetCards(Main.gUIManager.cardListPanel.GetSelectedCardList());

                        Main.gUIManager.sell.SortCardOption = Main.gUIManager.cardListPanel.sortOption;
                        Main.gUIManager.sell.SortType = Main.gUIManager.cardListPanel.sortType;

                        Main.gUIManager.ReturnToSellPanel(Main.gUIManager.cardListPanel.preUIPanel);
                    }
                }
                else if (Main.gUIManager.cardListPanel.preUIPanel == Main.gUIManager.changeCardPanel)
                {
                    Transform tempTransform = Main.gUIManager.cardListPanel.GetCurrentSelected();

                    if (tempTransform == null)
                    {
                        return;
                    }

                    SingleCard singleCard = tempTransform.GetComponent<SingleCard>();

                    if (singleCard != null)
                    {
                        // The card is swapped only when the selection carries a SingleCard; the
                        // return to the change-card panel happens either way.
                        Main.gUIManager.changeCard.ChangeCard(singleCard);
                        Main.gUIManager.changeCard.SortCardOption = Main.gUIManager.cardListPanel.sortOption;
                        Main.gUIManager.changeCard.SortType = Main.gUIManager.cardListPanel.sortType;
                    }

                    Main.gUIManager.ReturnToChangeCardPanel(Main.gUIManager.cardListPanel.preUIPanel);
                }
                else if (Main.gUIManager.cardListPanel.preUIPanel == Main.gUIManager.partnerPanel)
                {
                    Transform tempTransform = Main.gUIManager.cardListPanel.GetCurrentSelected();

                    if (tempTransform == null)
                    {
                        return;
                    }

                    // When the partner controller is null, no partner is set, but the partner
                    // panel is still returned to below.
                    if (Main.gUIManager.partner != null)
                    {
                        SingleCard singleCard = tempTransform.GetComponent<SingleCard>();

                        if (singleCard != null)
                        {
                            // Only the card id and level from the card's partnerInfo are passed
                            // on, not the SingleCard itself.
                            Main.gUIManager.partner.SetPartner(singleCard.partnerInfo.cardId, singleCard.partnerInfo.level);

                            Main.gUIManager.partner.SortCardOption = Main.gUIManager.cardListPanel.sortOption;
                            Main.gUIManager.partner.SortType = Main.gUIManager.cardListPanel.sortType;
                        }
                    }

                    Main.gUIManager.ReturnToPartnerPanel(Main.gUIManager.cardListPanel.preUIPanel);
                }
                else if (Main.gUIManager.cardListPanel.preUIPanel == Main.gUIManager.pointFCReturn)
                {
                    // The commission's standby takes the ticked cards.
                    Main.gUIManager.ReturnToPreviousPanel(Main.gUIManager.cardListPanel.preUIPanel);
                    // This runs after ReturnToPreviousPanel, so the ticked cards are handed over
                    // after the panel switch.
                    Main.gUIManager.pointFCReturn.publicGUI_StandbyDetail_LoadItemDetialSucceed(Main.gUIManager.cardListPanel.GetCurrentSelectedTickedCards());
                }

                // A separate if, not part of the chain above: preUIPanel is tested again, this
                // time against the arena and raid team panels.
                if (Main.gUIManager.cardListPanel.preUIPanel == Main.gUIManager.arenaTeamPanel)
                {
                    Transform tempTransform = Main.gUIManager.cardListPanel.GetCurrentSelected();

                    if (tempTransform == null)
                    {
                        return;
                    }

                    SingleCard singleCard = tempTransform.GetComponent<SingleCard>();

                    // The arena selection goes to arenaTeamSelect, while the sort settings below
                    // are stored on arenaTeam's drag view.
                    Main.gUIManager.arenaTeamSelect.SelectCard(singleCard);

                    // Display type 4 or 0 stores the character sort pair; the item pair is written
                    // only for type 7, since type 0 already matches this first test.
                    if (Main.gUIManager.cardListPanel.displayType == 4 || Main.gUIManager.cardListPanel.displayType == 0)
                    {
                        Main.gUIManager.arenaTeam.drag.SortCardOptionChar = Main.gUIManager.cardListPanel.sortOption;
                        Main.gUIManager.arenaTeam.drag.SortTypeChar = Main.gUIManager.cardListPanel.sortType;
                    }
                    else if (Main.gUIManager.cardListPanel.displayType == 0 || Main.gUIManager.cardListPanel.displayType == 7)
                    {
                        Main.gUIManager.arenaTeam.drag.SortCardOptionItem = Main.gUIManager.cardListPanel.sortOption;
                        Main.gUIManager.arenaTeam.drag.SortTypeItem = Main.gUIManager.cardListPanel.sortType;
                    }

                    // Arena returns through the same ReturnToTeamPanel call as the regular team
                    // branch, passing the arena panel.
                    Main.gUIManager.ReturnToTeamPanel(Main.gUIManager.cardListPanel.preUIPanel);
                }
                else if (Main.gUIManager.cardListPanel.preUIPanel == Main.gUIManager.raidTeamPanel)
                {
                    Transform tempTransform = Main.gUIManager.cardListPanel.GetCurrentSelected();

                    if (tempTransform == null)
                    {
                        return;
                    }

                    SingleCard singleCard = tempTransform.GetComponent<SingleCard>();

                    Main.gUIManager.raidTeam.CardSelected(singleCard);

                    // Type 2 or 7 stores the character pair; the item pair is written only for
                    // type 0, because 7 is already caught by this first test.
                    if (Main.gUIManager.cardListPanel.displayType == 2 || Main.gUIManager.cardListPanel.displayType == 7)
                    {
                        Main.gUIManager.raidTeam.drag.SortCardOptionChar = Main.gUIManager.cardListPanel.sortOption;
                        Main.gUIManager.raidTeam.drag.SortTypeChar = Main.gUIManager.cardListPanel.sortType;
                    }
                    else if (Main.gUIManager.cardListPanel.displayType == 0 || Main.gUIManager.cardListPanel.displayType == 7)
                    {
                        Main.gUIManager.raidTeam.drag.SortCardOptionItem = Main.gUIManager.cardListPanel.sortOption;
                        Main.gUIManager.raidTeam.drag.SortTypeItem = Main.gUIManager.cardListPanel.sortType;
                    }

                    Main.gUIManager.ReturnToRaidTeamPanel(Main.gUIManager.cardListPanel.preUIPanel);
                }
            }
        }
        else
        {
            if (Main.gUIManager.cardListPanel.preUIPanel != null)
            {
                // Cancel goes back to the opening panel without reading the current selection or
                // the ticked entries.
                Main.gUIManager.ReturnToPreviousPanel(Main.gUIManager.cardListPanel.preUIPanel);
            }
        }
    }
}
