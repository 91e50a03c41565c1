/*
 * Handles the confirm and cancel buttons of the card list panel, with all state shared through
 * Main.gUIManager. On confirm it reads the selection from PanelCardList and hands it to the panel
 * that opened the list, found by comparing preUIPanel by reference against the known panels, then
 * returns to that panel. Most confirm branches also copy the list's sortOption and sortType into
 * the receiving panel, so reopening the list keeps the same order. On cancel it returns to
 * preUIPanel without passing anything, and tutorial callbacks fire only while
 * Main.mSession.finishTutorial is false.
 */
using UnityEngine;

public class ButtonCardListConfirmOrCancel : MonoBehaviour
{
    /// <summary>
    /// True gives this button the confirm behaviour and false the cancel behaviour; it is read on
    /// every click, so one script serves both buttons.
    /// </summary>
    public bool isConfirm;

    /// <summary>
    /// Both paths do nothing when preUIPanel is null, so the list stays open.
    /// </summary>
    private void OnButtonClick()
    { if (isConfirm)//确认
        {
            if (Main.gUIManager.PanelCardList.preUIPanel != null)
            {
                if (Main.gUIManager.PanelCardList.preUIPanel == Main.gUIManager.UIPanelCardDeckReplace)
                {
                    // A return here, with nothing selected, skips the panel switch and leaves the
                    // user on the list to pick again.
                    Transform currentSelectedTransform = Main.gUIManager.PanelCardList.GetCurrentSelected();
                    if (currentSelectedTransform == null) return;
                    SingleCard AA = currentSelectedTransform.GetComponent<SingleCard>();//确认替换的卡牌
                    Main.gUIManager.SCCardDeckPanel.UpdateDeckData(AA);
                    // The sort state goes into the deck panel's character slots for displayType 6
                    // or 4 and into its item slots for displayType 1; any other type leaves the
                    // stored sorting unchanged.
                    if (Main.gUIManager.PanelCardList.displayType == 6 || Main.gUIManager.PanelCardList.displayType == 4)//系统
                    {
                        Main.gUIManager.SCCardDeckPanel.drag.SortCardOptionChar = Main.gUIManager.PanelCardList.sortOption;
                        Main.gUIManager.SCCardDeckPanel.drag.SortTypeChar = Main.gUIManager.PanelCardList.sortType;
                    }
                    else if (Main.gUIManager.PanelCardList.displayType == 1 || Main.gUIManager.PanelCardList.displayType == 4)//角色
                    {
                        Main.gUIManager.SCCardDeckPanel.drag.SortCardOptionItem = Main.gUIManager.PanelCardList.sortOption;
                        Main.gUIManager.SCCardDeckPanel.drag.SortTypeItem = Main.gUIManager.PanelCardList.sortType;
                    }
                    // This runs after UpdateDeckData, so the deck panel is shown with the
                    // replacement already applied.
                    Main.gUIManager.BackToCardDeckPanel(Main.gUIManager.PanelCardList.preUIPanel);//进入下一个或返回上一个界面（关掉当前界面）
                }
                else if (Main.gUIManager.PanelCardList.preUIPanel == Main.gUIManager.UIPanelCardSoul)
                {
                    // showCheck chooses between multi-select, which confirms through
                    // ButtonConfirmType1, and single-select, which sets the main card through
                    // SetMain1.
                    if (Main.gUIManager.PanelCardList.showCheck)
                    {

                        // For displayType 8 or 5, the selected list goes in as the first argument.
                        // For 1 or 0, the ticked cards go in as the second. Any other type passes
                        // nothing but still returns to the soul panel below.
                        if (Main.gUIManager.PanelCardList.displayType == 8 || Main.gUIManager.PanelCardList.displayType == 5)
                        {
                            Main.gUIManager.SCCardSoulResultPanel.ButtonConfirmType1(Main.gUIManager.PanelCardList.GetCurrentSelectedList(), null);
                        }
                        else if (Main.gUIManager.PanelCardList.displayType == 1 || Main.gUIManager.PanelCardList.displayType == 0)
                        {
                            Main.gUIManager.SCCardSoulResultPanel.ButtonConfirmType1(null, Main.gUIManager.PanelCardList.GetCurrentSelectedTicked());
                        }
                        if (!Main.mSession.finishTutorial)
                        {
                            Main.gUIManager.CurTutorialPanel.AddCardSoulConfirm();
                        }
                    }
                    else {
                        // The early return skips BackToCardSoulPanel, so an empty single selection
                        // keeps the list open.
                        Transform currentSelectedTra = Main.gUIManager.PanelCardList.GetCurrentSelected();
                        if (currentSelectedTra == null) return;
                        SingleCard AA = currentSelectedTra.GetComponent<SingleCard>();
                        // A selected transform with no SingleCard still falls through to the panel
                        // switch, with no main card set and no sort copied.
                        if (AA != null)
                        { 
                            Main.gUIManager.SCCardSoulResultPanel.SetMain1(AA);
                            Main.gUIManager.SCCardSoulResultPanel.SortCardOptionMain = Main.gUIManager.PanelCardList.sortOption;
                            Main.gUIManager.SCCardSoulResultPanel.SortTypeMain = Main.gUIManager.PanelCardList.sortType;//排序
                            if (!Main.mSession.finishTutorial)
                            {
                                Main.gUIManager.CurTutorialPanel.NextTutorial();
                            }
                        }
                    }
                    // Reached from both the multi-select and the single-select branch.
                    Main.gUIManager.BackToCardSoulPanel(Main.gUIManager.PanelCardList.preUIPanel);//进入下一个或返回上一个界面（关掉当前界面）
                }
                else if (Main.gUIManager.PanelCardList.preUIPanel == Main.gUIManager.UIPanelCardSoulOnly)
                {
                    if (Main.gUIManager.PanelCardList.showCheck)
                    {
                        // For displayType 1 or 3, the selected list goes to ButtonConfirmType1.
                        // For 0, the ticked cards go to ChangeSacrificeCard instead.
                        if (Main.gUIManager.PanelCardList.displayType == 1 || Main.gUIManager.PanelCardList.displayType == 3)
                        {
                            Main.gUIManager.SCCardSoulComPoundPanel.ButtonConfirmType1(Main.gUIManager.PanelCardList.GetCurrentSelectedList(), null);
                        }
                        else if (Main.gUIManager.PanelCardList.displayType == 1 || Main.gUIManager.PanelCardList.displayType == 0)
                        {
                            Main.gUIManager.SCCardSoulComPoundPanel.ChangeSacrificeCard(null, Main.gUIManager.PanelCardList.GetCurrentSelectedTicked());
                        }
                        if (!Main.mSession.finishTutorial)
                        {
                            Main.gUIManager.CurTutorialPanel.TwoAddCardSoulConfirm();
                        }
                    }
                    else
                    {
                        // Single-select mode: the chosen card becomes the compound panel's main
                        // card through AddMainCard, and the tutorial is told through
                        // MainCardCallBack.
                        Transform currentSelectedTra = Main.gUIManager.PanelCardList.GetCurrentSelected();
                        if (currentSelectedTra == null) return;
                        SingleCard AA = currentSelectedTra.GetComponent<SingleCard>();
                        if (AA != null)
                        {
                             Main.gUIManager.SCCardSoulComPoundPanel.AddMainCard(AA);
                            Main.gUIManager.SCCardSoulComPoundPanel.SortCardOptionMain = Main.gUIManager.PanelCardList.sortOption;
                            Main.gUIManager.SCCardSoulComPoundPanel.SortTypeMain = Main.gUIManager.PanelCardList.sortType;//排序
                            if (!Main.mSession.finishTutorial)
                            {
                                Main.gUIManager.CurTutorialPanel.MainCardCallBack();
                            }
                        }
                    }
                    Main.gUIManager.BackToCardSoulCompoundPanel(Main.gUIManager.PanelCardList.preUIPanel);//进入下一个或返回上一个界面（关掉当前界面）
                }
                else if (Main.gUIManager.PanelCardList.preUIPanel == Main.gUIManager.UIPanelCardSoulOneKey)
                {
                    // Confirming needs at least two ticked partners. With zero or one, nothing
                    // happens and the list stays open. The list is fetched again below rather than
                    // reused.
                    if (Main.gUIManager.PanelCardList.GetCurrentSelectedTickedPartner().Count > 1)
                    {
                        Main.gUIManager.SCCardSoulOneKeyResultPanel.GetSelected(Main.gUIManager.PanelCardList.GetCurrentSelectedTickedPartner());
                        Main.gUIManager.SCCardSoulOneKeyResultPanel.SortCardOption = Main.gUIManager.PanelCardList.sortOption;
                        Main.gUIManager.SCCardSoulOneKeyResultPanel.SortType = Main.gUIManager.PanelCardList.sortType;

                        // The return sits inside the count check, so it happens only when the
                        // selection was accepted.
                        Main.gUIManager.BackToCardSoulOneKeyPanel(Main.gUIManager.PanelCardList.preUIPanel);//进入下一个或返回上一个界面（关掉当前界面）

                    }

                }
                else if (Main.gUIManager.PanelCardList.preUIPanel == Main.gUIManager.UIPanelCardSoulFollow)
                {
                    // The follow panel gets one card through Set. A missing SingleCard skips Set
                    // and the sort copy but still returns.
                    Transform currentSelectedTra = Main.gUIManager.PanelCardList.GetCurrentSelected();
                    if (currentSelectedTra == null) return;
                    SingleCard AA = currentSelectedTra.GetComponent<SingleCard>();
                    if (AA != null)
                    {
                        Main.gUIManager.SCCardSoulResultPanel2.Set(AA);
                        Main.gUIManager.SCCardSoulResultPanel2.SortCardOption = Main.gUIManager.PanelCardList.sortOption;
                        Main.gUIManager.SCCardSoulResultPanel2.SortType = Main.gUIManager.PanelCardList.sortType;//排序
                    }

                    Main.gUIManager.BackToCardSoulFollowPanel(Main.gUIManager.PanelCardList.preUIPanel);//进入下一个或返回上一个界面（关掉当前界面）
                }
                else if (Main.gUIManager.PanelCardList.preUIPanel == Main.gUIManager.UIPanelCardShare)
                {
                    Transform currentSelectedTra = Main.gUIManager.PanelCardList.GetCurrentSelected();
                    if (currentSelectedTra == null) return;
                    // When PanelCardShareSelect is null, no card is set, but the code still goes
                    // back to the share panel.
                    if (Main.gUIManager.PanelCardShareSelect != null)//分享界面选择卡牌后确认跳转
                    {
                        SingleCard AA = currentSelectedTra.GetComponent<SingleCard>();
                        if (AA != null)
                        {
                            // Only the role id and surface id from partnerInfo are handed over,
                            // not the SingleCard itself.
                            Main.gUIManager.PanelCardShareSelect.SetPartner(AA.partnerInfo.modeRoleId,AA.partnerInfo.modelSurfaceId);//分享页面换卡
                            Main.gUIManager.PanelCardShareSelect.SortCardOption = Main.gUIManager.PanelCardList.sortOption;
                            Main.gUIManager.PanelCardShareSelect.SortType = Main.gUIManager.PanelCardList.sortType;//排序
                        }
                    }
                    Main.gUIManager.BackToCardSharePanel(Main.gUIManager.PanelCardList.preUIPanel);//进入下一个或返回上一个界面（关掉当前界面）
                }
                // This test is evaluated after the chain above rather than as part of it, and it
                // compares preUIPanel against the detail panel.
                if (Main.gUIManager.PanelCardList.preUIPanel == Main.gUIManager.UIPanelCardDetail)
                {
                    Transform currentSelectedTra = Main.gUIManager.PanelCardList.GetCurrentSelected();
                    if (currentSelectedTra == null) return;
                    SingleCard AA = currentSelectedTra.GetComponent<SingleCard>();
                    // The selected SingleCard is passed as is; if the transform has none,
                    // AddGirlCard receives null.
                    Main.gUIManager.PanelCardDetail.AddGirlCard(AA);
                    // For displayType 1 or 7, the sort state goes into the character slots of
                    // PanelCardDetailList's drag, not into PanelCardDetail.
                    if (Main.gUIManager.PanelCardList.displayType == 1 || Main.gUIManager.PanelCardList.displayType == 7)//角色
                    {
                        Main.gUIManager.PanelCardDetailList.drag.SortCardOptionChar = Main.gUIManager.PanelCardList.sortOption;
                        Main.gUIManager.PanelCardDetailList.drag.SortTypeChar = Main.gUIManager.PanelCardList.sortType;
                    }
                    else if(Main.gUIManager.PanelCardList.displayType == 1 || Main.gUIManager.PanelCardList.displayType == 7)//道具
                    {
                        Main.gUIManager.PanelCardDetailList.drag.SortCardOptionItem = Main.gUIManager.PanelCardList.sortOption;
                        Main.gUIManager.PanelCardDetailList.drag.SortTypeItem = Main.gUIManager.PanelCardList.sortType;
                    }
                    // Unlike the branches above, the detail and rank-up branches go back through
                    // the generic ReturnToParentPanel.
                    Main.gUIManager.ReturnToParentPanel(Main.gUIManager.PanelCardList.preUIPanel);//进入下一个或返回上一个界面（关掉当前界面）
                }
                else if (Main.gUIManager.PanelCardList.preUIPanel == Main.gUIManager.UIPanelCardRankUp)
                {
                    Transform currentSelectedTra = Main.gUIManager.PanelCardList.GetCurrentSelected();
                    if (currentSelectedTra == null) return;
                    SingleCard AA = currentSelectedTra.GetComponent<SingleCard>();
                    // CardSelected is called before the sort copy, and whatever GetComponent
                    // returned is passed, null included.
                    Main.gUIManager.SCCardRankUpPanel.CardSelected(AA);
                    // For displayType 4 or 0, the sort state goes into the character slots. For 1
                    // or 6, it goes into the item slots. Other types keep the rank-up panel's
                    // previous sorting.
                    if (Main.gUIManager.PanelCardList.displayType == 4 || Main.gUIManager.PanelCardList.displayType == 0)//系统
                    {
                        Main.gUIManager.SCCardRankUpPanel.drag.SortCardOptionChar = Main.gUIManager.PanelCardList.sortOption;
                        Main.gUIManager.SCCardRankUpPanel.drag.SortTypeChar = Main.gUIManager.PanelCardList.sortType;
                    }
                    else if (Main.gUIManager.PanelCardList.displayType == 1 || Main.gUIManager.PanelCardList.displayType == 6)//角色
                    {
                        Main.gUIManager.SCCardRankUpPanel.drag.SortCardOptionItem = Main.gUIManager.PanelCardList.sortOption;
                        Main.gUIManager.SCCardRankUpPanel.drag.SortTypeItem = Main.gUIManager.PanelCardList.sortType;
                    }
                    Main.gUIManager.ReturnToParentPanel(Main.gUIManager.PanelCardList.preUIPanel);//进入下一个或返回上一个界面（关掉当前界面）
                }
            }
        }
        else//取消
        {
            if (Main.gUIManager.PanelCardList.preUIPanel != null)
            {
                // Cancel hands no selection back; any ticks or selection made in the list are
                // simply discarded.
                Main.gUIManager.SetBackPanel(Main.gUIManager.PanelCardList.preUIPanel);//返回上一个界面（关掉当前界面）
            }
        }
    }
}
