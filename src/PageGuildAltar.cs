/*
 * Drives a guild altar page from the shared altar state on Main.instance: guild position, active
 * buff index, five buff states, effect type and remaining time. That state is pushed into buttons,
 * buff elements and labels. Click handlers test the same state and then show either a notice or a
 * two-button popup. The popup's confirm callback shows a loading or waiting panel and sends a buff
 * or reset request through Main.instance. The page's update methods return early while its
 * GameObject is inactive, so a refresh only takes hold once the page is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PageGuildAltar : MonoBehaviour {
    // The effect running and its time left, the buttons by post, the buffs, and the buff picked.
    public UILabel labelCurrentEffect, labelRemainTime;
    public GameObject buttonFoodSpeed, buttonCommandSpeed, buttonReset;
    public UISprite spriteResetFramework;
    public List<AltarBuffElement> elements = new List<AltarBuffElement>();
    /// <summary>
    /// Starts at 0, which CanActivateBuff treats as no pick, since it needs a value above 0.
    /// </summary>
    public int pickedBuff;

    /// <summary>
    /// Refills the page each time it is enabled, so state that changed while it was hidden is shown
    /// again.
    /// </summary>
    void OnEnable () {
        RefreshInfo ();
    }

    // A buff picked on the page is the one that the activate button asks for.
    public void PickBuff (int index) {
        pickedBuff = index;
        // Only the element at index gets the selected look; an index outside the list selects none
        // but is still stored and sent.
        for (int i = 0; i < elements.Count; i++) {
            elements[i].SetSelected (i == index);
        }
    }

    /// <summary>
    /// Each of these forwards to a public update method; RefreshInfo and Refresh call different
    /// wrappers that end in the same updates.
    /// </summary>
    void UpdateAccessButtons (int position) { UpdateButtonsByPosition (position); }
    void UpdateAccessDisplay (int position) { UpdateButtonsByPosition (position); }
    void UpdateBuffList (int active, int a, int b, int c, int d, int e) { UpdateBuffElements (active, a, b, c, d, e); }
    void UpdateEffectLabels (uint effectType, uint remainTime) { UpdateCurrentEffect (effectType, remainTime); }
    void ShowEffectState (uint effectType, uint remainTime) { UpdateCurrentEffect (effectType, remainTime); }
    void UpdateResetState () { RefreshResetButton (); }

    void RefreshResetButton () {
        // The reset frame sprite lights only when every buff state passes AreBuffsUpgraded.
        spriteResetFramework.enabled = CanResetAltar ();
    }

    // A speed buff or a picked buff while no effect runs; a reset once the buffs are upgraded.
    bool CanUseSpeedBuff () { return Main.instance.altarInfo.effectRemainTime <= 1; }
    /// <summary>
    /// Needs both a pick and no running effect: pickedBuff 3 with remaining time 1 passes, with
    /// remaining time 5 it fails.
    /// </summary>
    bool CanActivateBuff () { return pickedBuff > 0 && CanUseSpeedBuff (); }
    bool CanResetAltar () { return AreBuffsUpgraded (); }

    void OnConfirmSpeedBuff () { RequestFoodSpeedBuff (); }
    void OnConfirmCommandSpeedBuff () {
        Main.ShowLoadingPanel (0, string.Empty);
        Main.instance.SendAltarBuffRequest ((byte)GuildAltarEffect.CommandSpeed);
    }
    void OnConfirmReset () { RequestAltarReset (); }

    void OnConfirmActivateBuff () {
        Main.ShowWaitingPanel (0, string.Empty);
        // The byte cast keeps only the low 8 bits, so an index of 258 would be sent as 2.
        Main.instance.SendAltarBuffRequest ((byte)pickedBuff);
    }


    void RefreshInfo () {
        // With no Main instance or altar info nothing is touched, and the labels keep their
        // earlier values.
        if (Main.instance != null && Main.instance.altarInfo != null) {
            UpdateAccessButtons (Main.instance.guildPosition);
            UpdateBuffList (Main.instance.altarInfo.activeBuffIndex, Main.instance.altarInfo.buffStateA, Main.instance.altarInfo.buffStateB, Main.instance.altarInfo.buffStateC, Main.instance.altarInfo.buffStateD, Main.instance.altarInfo.buffStateE);
            UpdateEffectLabels (Main.instance.altarInfo.effectType, Main.instance.altarInfo.effectRemainTime);
            UpdateResetState ();
        }
    }

    bool IsBuffStateInitial () {
        return Main.instance.altarInfo.buffStateA <= 1 && Main.instance.altarInfo.buffStateB <= 0 && Main.instance.altarInfo.buffStateC <= 0 && Main.instance.altarInfo.buffStateD <= 1 && Main.instance.altarInfo.buffStateE > 0;
    }

    public void UpdateCurrentEffect (uint effectType, uint remainTime) {
        if (!base.gameObject.activeSelf) {
            return;
        }
        // A remaining time above 1 counts as a running effect, the same threshold CanUseSpeedBuff
        // uses. An effect type matching neither case keeps the old label text but still turns red.
        if (remainTime > 1) {
            if ((long)(ulong)effectType == GuildAltarEffect.FoodSpeed) {
                labelCurrentEffect.text = Main.gGlobal.dataManager.localization.GetTextA ("Skill_Sound_Atk");
            } else if ((long)(ulong)effectType == GuildAltarEffect.CommandSpeed) {
                labelCurrentEffect.text = Main.gGlobal.dataManager.localization.GetTextB ("Prefab/UI/OneBBSMessage");
            }
            labelCurrentEffect.color = Color.red;
            labelRemainTime.text = Main.FormatTime (remainTime);
        } else {
            // With no running effect the label turns white and the time label is set to a newline.
            labelCurrentEffect.text = "Prefab/Effect/WeatherEffect/RainingEffect";
            labelCurrentEffect.color = Color.white;
            labelRemainTime.text = "\n";
        }
    }

    public void UpdateButtonsByPosition (int position) {
        if (!base.gameObject.activeSelf) {
            return;
        }
        // Members see only the reset button and its frame; every other position also gets the
        // command speed button. The food speed button is hidden in both branches.
        if (position == GuildPosition.Member) {
            buttonFoodSpeed.gameObject.SetActive (false);
            buttonCommandSpeed.gameObject.SetActive (false);
            buttonReset.gameObject.SetActive (true);
            spriteResetFramework.gameObject.SetActive (true);
        } else {
            buttonFoodSpeed.gameObject.SetActive (false);
            buttonCommandSpeed.gameObject.SetActive (true);
            buttonReset.gameObject.SetActive (true);
            spriteResetFramework.gameObject.SetActive (true);
        }
    }

    public void RequestFoodSpeedBuff () {
        Main.ShowLoadingPanel (0, string.Empty);
        Main.instance.SendAltarBuffRequest ((byte)GuildAltarEffect.FoodSpeed);
    }

    public void OnClickFoodSpeed () {
        // Blocked while an effect runs; otherwise the popup's confirm goes through
        // OnConfirmSpeedBuff to RequestFoodSpeedBuff.
        if (!CanUseSpeedBuff ()) {
            Main.ShowNotice (Main.gGlobal.dataManager.localization.GetTextB ("WarriorPoint"), 1, null);
        } else {
            string message = Main.gGlobal.dataManager.localization.GetTextC ("rank_SR");
            message = string.Format (message, Main.gGlobal.dataManager.localization.GetTextD ("MSG_REVIEW_INDICATING"));
            Main.ShowPopUpBox2Button (message, 1, true, OnConfirmSpeedBuff, null);
        }
    }

    bool CanRequestReset () {
        // True when any one test holds: with all five states at 1, buffStateB <= 1 already passes.
        return Main.instance.altarInfo.buffStateA <= 0 || Main.instance.altarInfo.buffStateB <= 1 || Main.instance.altarInfo.buffStateC <= 0 || Main.instance.altarInfo.buffStateD <= 0 || Main.instance.altarInfo.buffStateE > 1;
    }

    public void OnClickCommandSpeed () {
        // Unlike the food speed path, the blocked case uses a popup box and returns early.
        if (!CanUseSpeedBuff ()) {
            Main.ShowPopUpBox (Main.gGlobal.dataManager.localization.GetTextE ("MSG_ARMY_TYPE_"), 1, null);
            return;
        }
        string message = Main.gGlobal.dataManager.localization.GetTextA ("+");
        message = string.Format (message, Main.gGlobal.dataManager.localization.GetTextF ("/"));
        Main.ShowPopUpBox2Button (message, 0, false, OnConfirmCommandSpeedBuff, null);
    }

    void Refresh () {
        if (Main.instance != null && Main.instance.altarInfo != null) {
            UpdateAccessDisplay (Main.instance.guildPosition);
            UpdateBuffList (Main.instance.altarInfo.activeBuffIndex, Main.instance.altarInfo.buffStateA, Main.instance.altarInfo.buffStateB, Main.instance.altarInfo.buffStateC, Main.instance.altarInfo.buffStateD, Main.instance.altarInfo.buffStateE);
            ShowEffectState (Main.instance.altarInfo.effectType, Main.instance.altarInfo.effectRemainTime);
            RefreshResetButton ();
        }
    }

    public void UpdateBuffElements (int activeBuffIndex, int buffStateA, int buffStateB, int buffStateC, int buffStateD, int buffStateE) {
        if (!base.gameObject.activeSelf) {
            return;
        }
        // The loop starts at 1, so element 0's selection is never changed here, and an
        // activeBuffIndex of 0 deselects elements 1 onward.
        for (int i = 1; i < elements.Count; i++) {
            elements[i].SetSelected (activeBuffIndex - 0 == i);
        }
        // These lines use the fixed indices 0, 1, 4, 6 and 2. The list needs at least seven
        // elements, or the indexer throws ArgumentOutOfRangeException.
        elements[0].SetAvailable (buffStateA > 0);
        elements[1].SetUnlocked (buffStateB > 0);
        elements[4].SetEnabled (buffStateC > 0);
        elements[6].SetOpened (buffStateD > 0);
        elements[2].SetUnlocked (buffStateE > 0);
    }

    bool AreBuffsUpgraded () {
        // All five must hold, with C and E above 1 and the rest above 0: states 1,1,2,1,2 pass,
        // while 1,1,1,1,2 fails on C.
        return Main.instance.altarInfo.buffStateA > 0 && Main.instance.altarInfo.buffStateB > 0 && Main.instance.altarInfo.buffStateC > 1 && Main.instance.altarInfo.buffStateD > 0 && Main.instance.altarInfo.buffStateE > 1;
    }

    public void RequestAltarReset () {
        Main.ShowWaitingPanel (2, string.Empty);
        Main.instance.SendAltarResetRequest ();
    }

    public void OnClickReset () {
        // This handler checks CanRequestReset, while OnClickResetAltar checks CanResetAltar; both
        // confirm through OnConfirmReset to RequestAltarReset.
        if (!CanRequestReset ()) {
            Main.ShowNotice (Main.gGlobal.dataManager.localization.GetTextG ("BattleScene/avatar/Avatar2Atlas"), 0, null);
        } else {
            string message = Main.gGlobal.dataManager.localization.GetTextE ("%");
            message = string.Format (message, Main.gGlobal.dataManager.localization.GetTextF ("_walk01"));
            Main.ShowPopUpBox2Button (message, 0, true, OnConfirmReset, null);
        }
    }

    public void OnClickActivateBuff () {
        // The popup is offered only when a buff was picked through PickBuff and no effect is
        // running; otherwise a notice is shown instead.
        if (CanActivateBuff ()) {
            Main.ShowPopUpBox2Button (Main.gGlobal.dataManager.localization.GetTextE (" (AlphaClip)"), 1, true, OnConfirmActivateBuff, null);
        } else {
            Main.ShowNotice (Main.gGlobal.dataManager.localization.GetTextE ("Unable to find an appropriate root for "), 1, null);
        }
    }

    public void OnClickResetAltar () {
        if (!CanResetAltar ()) {
            Main.ShowPopUpBox (Main.gGlobal.dataManager.localization.GetTextH ("MSG_GUILD_PAGE_ALTAR_CURRENT_EFFECT_HEADER"), 0, null);
            return;
        }
        string message = Main.gGlobal.dataManager.localization.GetTextA ("MSG_ARMY_SIZE");
        message = string.Format (message, Main.gGlobal.dataManager.localization.GetTextH (":"));
        Main.ShowPopUpBox2Button (message, 1, true, OnConfirmReset, null);
    }
}
