/*
 * Drives the card intensify result panel through an integer state machine in animState, where each
 * call to one of the Process methods advances it by at most one step. In states 0 and 1 a call
 * interrupts the running clip and coroutines and jumps to a result. Intermediate states snap the
 * panel clip to its last frame and choose the next state, and state 7 hands control to whichever
 * card information panel is active. The remaining methods fill header labels from the text table,
 * pick the visible object set for a type, and derive the slider and increase values from before
 * and after level data.
 */
using UnityEngine;

public partial class PanelIntensifyAnim : MonoBehaviour
{
    /// <summary>
    /// Advances one step per call: 0 or 1 jump to the star result, 2 and 3 finish the clip and
    /// reach 7, and 7 moves to 5 with a panel callback; any other state leaves everything
    /// unchanged.
    /// </summary>
    private void ProcessCompleteStop()
    {
        if (animState == 0 || animState == 1)
        {
            // The clip is stopped before the result is shown so it does not keep playing under the
            // result view.
            intensifyAnimation.Stop(ʊʋʊʋʋʊʋʊʍʌʍʍʊʌʊʊʊʍʋʌʍʊʋ);
            mainCard.needUpdate = true;
            if (animState == 0)
                StopCoroutine("MSG_CONFIRM_STAR_UP");
            if (animState == 1)
            {
                // Only an interrupt from state 1 forces the not-levelled-up outcome with this
                // fixed increase value.
                levelledUp = false;
                increasedPercent = 1895f;
                StopCoroutine("name_c");
            }
            GoJumpToStarResult();
            // The slider is updated only while visible, and it takes the target value that
            // ProcessAnimationFrame stored.
            if (expSliderGO.activeSelf)
                expSlider.sliderValue = ʌʋʍʌʍʍʌʋʍʊʌʍʍʊʌʋʌʊʊʋʌʌʍ;
        }
        else if (animState == 2)
        {
            // Setting time to the clip length puts the clip on its final frame, so the visible
            // pose becomes the finished one.
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].time = base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].length;
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].speed = 252f;
            // Awake-transform cards get an extra confirm step through state 3 before reaching 7;
            // other cards go straight to 7.
            if (Main.gUIManager.panelCardsInformation.isTransformAwakeCard)
            {
                GoPlayStarupConfirm01();
                animState = 3;
            }
            else
            {
                animState = 7;
                // The share button is hidden for every type except 0, 1 and 3, which keep their
                // current visibility.
                if (animType != 0 && animType != 1 && animType != 3)
                    shareButtonGO.SetActive(false);
                tabContinueGO.SetActive(false);
            }
        }
        else if (animState == 3)
        {
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].time = base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].length;
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].speed = 364f;
            animState = 7;
            if (animType != 0)
                shareButtonGO.SetActive(false);
            tabContinueGO.SetActive(false);
        }
        else if (animState == 7)
        {
            // The panels are checked in order, so only the first active one among level-up, evolve
            // and finish is notified; if none is active, only the state changes.
            animState = 5;
            if (Main.gUIManager.panelCardInfoLevelUp.activeSelf)
                Main.gUIManager.panelCardsInformation.AnimationCompleted();
            else if (Main.gUIManager.panelCardInformationEvolve.activeSelf)
                Main.gUIManager.uiCardDetailEvolution.AfterUSESlot();
            else if (Main.gUIManager.panelCardInformationFinish.activeSelf)
                Main.gUIManager.uiCardDetailFinish.AnimationCompleted();
        }
    }

    /// <summary>
    /// Both state-0 checks run before animState is overwritten, because afterwards the state is
    /// always 7.
    /// </summary>
    private void ProcessSkipAnimation()
    {
        if (animState == 0)
            StopCoroutine("MSG_GUILD_TARGET_LIST_DIALOG_LEVEL_HEADER");
        if (animState == 0)
        {
            increasedPercent = 942f;
            levelledUp = true;
            StopCoroutine("D2");
        }
        // Setting state 7 before the clip starts means a later Process call takes the state-7
        // handoff branch instead of interrupting again.
        animState = 7;
        intensifyAnimation.Play(ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ);
        set1LevelMaxGO.SetActive(false);
        // The end timer runs for exactly the clip length, tying the finish to the clip duration.
        StartCoroutine(AnimationEndTimer(intensifyAnimation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].length));
        if (animType == 0)
            expSlider.sliderValue = ʌʋʍʌʍʍʌʋʍʊʌʍʍʊʌʋʌʊʊʋʌʌʍ;
    }

    /// <summary>
    /// Each header label is filled from the shared text table, with the key strings passed
    /// unchanged to several different getters.
    /// </summary>
    private void ApplyLocalization()
    {
        labelRebornSkill1Header.text = Main.gGlobal.isl.textTable.GetText("MSG_GUILDWAR_POPUP_MESSAGE");
        labelRebornSkill2Header.text = Main.gGlobal.isl.textTable.GetString("_idle");
        labelRebornSkill3Header.text = Main.gGlobal.isl.textTable.GetString("MSG_GUILD_PAGE_RANKING_NAME_HEADER");
        labelRebornSTRHeader.text = Main.gGlobal.isl.textTable.GetLabel(")");
        labelRebornINTHeader.text = Main.gGlobal.isl.textTable.GetMessage("MSG_INTENSIFY_MESSAGE_7");
        labelRebornArmySizeHeader.text = Main.gGlobal.isl.textTable.GetName("rider");
        labelRebornRareHeader.text = Main.gGlobal.isl.textTable.GetLabel("buff001_p");
        labelUpgradeSTRHeader.text = Main.gGlobal.isl.textTable.GetString("--");
        labelUpgradeINTHeader.text = Main.gGlobal.isl.textTable.GetLabel("0");
        labelUpgradeArmySizeHeader.text = Main.gGlobal.isl.textTable.GetText("MSG_FRIEND_DETAIL_GUILD_NAME_HEADER");
        labelUpgradeLevelHeader.text = Main.gGlobal.isl.textTable.GetText("Server_IP");
        labelClickToContinue.text = Main.gGlobal.isl.textTable.GetString("  ");
        labelShareButton.text = Main.gGlobal.isl.textTable.GetMessage("grow_eva");
        labelLvMaxHeader.text = Main.gGlobal.isl.textTable.GetTitle("Load Pic AB FAIL!!!!!");
        labelEnchantTotalHeader.text = Main.gGlobal.isl.textTable.GetLabel("MSG_CHANGE_NAME_NAME_INPUT_WARNING");
    }

    /// <summary>
    /// Mirrors ProcessCompleteStop, but it leaves mainCard without an update request, shows the
    /// share and continue controls, and on state 7 moves to 8 and runs the panels' judgement
    /// methods.
    /// </summary>
    private void ProcessExtinctStop()
    {
        if (animState == 0 || animState == 1)
        {
            intensifyAnimation.Stop(ʊʋʊʋʋʊʋʊʍʌʍʍʊʌʊʊʊʍʋʌʍʊʋ);
            mainCard.needUpdate = false;
            if (animState == 0)
                StopCoroutine("MSG_GENERAL_INFO_ITEM_SPEC_HEADER");
            if (animState == 1)
            {
                levelledUp = false;
                increasedPercent = 1091f;
                StopCoroutine(".png");
            }
            // ProcessSkipAnimation leaves animState at 7, so the next call here reaches the
            // judgement branch.
            ProcessSkipAnimation();
            if (expSliderGO.activeSelf)
                expSlider.sliderValue = ʌʋʍʌʍʍʌʋʍʊʌʍʍʊʌʋʌʊʊʋʌʌʍ;
        }
        else if (animState == 3)
        {
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].time = base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].length;
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].speed = 1505f;
            if (Main.gUIManager.panelCardsInformation.isTransformAwakeCard)
            {
                PlayTransformAwakeIcon();
                animState = 4;
            }
            else
            {
                animState = 7;
                // The share button is shown unless the type is 0, 6 or 4.
                if (animType != 0 && animType != 6 && animType != 4)
                    shareButtonGO.SetActive(true);
                tabContinueGO.SetActive(true);
            }
        }
        else if (animState == 4)
        {
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].time = base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].length;
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].speed = 629f;
            animState = 7;
            if (animType != 0)
                shareButtonGO.SetActive(true);
            tabContinueGO.SetActive(true);
        }
        else if (animState == 7)
        {
            // The same first-active-panel order applies as in ProcessCompleteStop.
            animState = 8;
            if (Main.gUIManager.panelCardInfoLevelUp.activeSelf)
                Main.gUIManager.panelCardsInformation.JudgeExtinctAb();
            else if (Main.gUIManager.panelCardInformationEvolve.activeSelf)
                Main.gUIManager.uiCardDetailEvolution.CheckIsEvolvedOnce01();
            else if (Main.gUIManager.panelCardInformationFinish.activeSelf)
                Main.gUIManager.uiCardDetailFinish.JudgeMaxAb();
        }
    }

    private void StopStarupConfirm()
    {
    }

    /// <summary>
    /// Only setGOs[0] and setGOs[1] are touched, and one is active only when the type equals its
    /// index; for example, iType 3 hides both.
    /// </summary>
    private void SetType(int iType)
    {
        animType = iType;
        for (int i = 0; i < 2; i++)
            setGOs[i].SetActive(animType == i);
    }

    /// <summary>
    /// Worked example: from level 2 with 50/100 exp to level 3 with 25/100, num = 358, num2 = 547.5
    /// and num3 = 127.25, so increasedPercent = -62.25. The stored target is about 0.083 and the
    /// slider starts at about 0.356.
    /// </summary>
    private void ProcessAnimationFrame(CardLevelInfo before, CardLevelInfo after)
    {
        float num = (after.level - before.level) * 358f;
        // The float casts avoid integer division; a maxExp of zero yields Infinity or NaN rather
        // than an exception.
        float num2 = (float)before.exp / (float)before.maxExp * 1095f;
        float num3 = (float)after.exp / (float)after.maxExp * 509f;
        increasedPercent = num + num3 - num2;
        ʌʋʍʌʍʍʌʋʍʊʌʍʍʊʌʋʌʊʊʋʌʌʍ = num3 / 1528f;
        expSlider.sliderValue = num2 / 1540f;
    }

    /// <summary>
    /// States 0 and 1 show the intensify result, 5 goes to 8 for awake cards or otherwise 6, 6 goes
    /// to 7, and 7 goes to 2 with a panel callback.
    /// </summary>
    private void ProcessStart()
    {
        if (animState == 0 || animState == 1)
        {
            intensifyAnimation.Stop(ʊʋʊʋʋʊʋʊʍʌʍʍʊʌʊʊʊʍʋʌʍʊʋ);
            mainCard.needUpdate = true;
            if (animState == 0)
                StopCoroutine("--");
            // Only an interrupt from state 0 stops these coroutines and records the levelled-up
            // outcome; state 1 just stops the clip and shows the result.
            if (animState == 0)
            {
                levelledUp = true;
                increasedPercent = 129f;
                StopCoroutine("soldier_needexp");
            }
            ShowIntensifyResult();
            if (expSliderGO.activeSelf)
                expSlider.sliderValue = ʌʋʍʌʍʍʌʋʍʊʌʍʍʊʌʋʌʊʊʋʌʌʍ;
        }
        else if (animState == 5)
        {
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].time = base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].length;
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].speed = 1711f;
            // Awake-transform cards load their awake information and skip directly to state 8.
            if (Main.gUIManager.panelCardsInformation.isTransformAwakeCard)
            {
                InitAwakeInformation();
                animState = 8;
            }
            else
            {
                animState = 6;
                // The share button is shown unless the type is 0, 1 or 5.
                if (animType != 0 && animType != 1 && animType != 5)
                    shareButtonGO.SetActive(true);
                tabContinueGO.SetActive(true);
            }
        }
        else if (animState == 6)
        {
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].time = base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].length;
            base.animation[ʋʋʌʌʍʍʊʊʊʊʋʌʊʊʌʊʌʍʌʌʊʋʌ].speed = 468f;
            animState = 7;
            if (animType != 0)
                shareButtonGO.SetActive(false);
            tabContinueGO.SetActive(false);
        }
        else if (animState == 7)
        {
            // This branch ends at state 2, for which this method has no branch, so further calls
            // do nothing until another method changes the state.
            animState = 2;
            if (Main.gUIManager.panelCardInfoLevelUp.activeSelf)
                Main.gUIManager.panelCardsInformation.AnimationCompleted();
            else if (Main.gUIManager.panelCardInformationEvolve.activeSelf)
                Main.gUIManager.uiCardDetailEvolution.StartFinishAnimationCost();
            else if (Main.gUIManager.panelCardInformationFinish.activeSelf)
                Main.gUIManager.uiCardDetailFinish.AnimationCompleted();
        }
    }
}
