/*
 * Runs the guild war panel's per-frame work: countdown labels built from Unix-second timestamps,
 * an army sprite animation stepped about every tenth of a second, alpha fades of the sprites in
 * spriteAlphas, and a delayed war-start popup. When either the status time or the update time has
 * passed, Update asks once for fresh war info, with waitingUpdate guarding the request. OnEnable
 * and OnDisable add and remove the GuildWarNotice handlers. OnWarStarted only raises a flag, and
 * Update builds the popup from that flag about one second later. The enter-war click opens the
 * main popup on a chapter chosen by the war state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelGuildWar : MonoBehaviour
{
    // The army sprites' frame timer, their attack and defence frame, the army drawn and the move frame.
    private float animationTimer;
    private int first, armyIndex, moveFrame;
    // The sprites fading, with the alpha that each fades to.
    private Dictionary<UISprite, float> spriteAlphas = new Dictionary<UISprite, float>();
    // The war-start popup waiting to show and the time it has waited; whether the guild defends.
    private bool warStartPopupPending, isDefending;
    private float warStartPopupWait;

    // The army drawn under the name and type that the war update gives it.
    private uint ArmyIndex { get { return (uint)armyIndex; } set { armyIndex = (int)value; } }

    private void Update()
    {
        // A zero in either timestamp means there is no schedule, and the else branch then hides
        // every timer widget and both build animations.
        if (NextStatusTime != 0u && NextUpdateTime != 0u)
        {
            // Both times are seconds since 1970-01-01 UTC, moved to local time before
            // Main.CurrentDateTime() is subtracted from them.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(NextStatusTime).ToLocalTime();
            DateTime destDate = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(NextUpdateTime).ToLocalTime();
            TimeSpan span = dt.Subtract(Main.CurrentDateTime());
            TimeSpan span2 = destDate.Subtract(Main.CurrentDateTime());
            // Half a second of slack: with the status time at 12:00:00 and now at 12:00:00.6, span
            // is -0.6 and info is requested, and waitingUpdate stops the same request being sent
            // on every later frame.
            if (span.TotalSeconds <= -0.5 || span2.TotalSeconds <= -0.5)
            {
                if (!waitingUpdate)
                {
                    waitingUpdate = true;
                    Main.gNet.GetGuildWarInfo();
                }
            }
            // Between -0.5 and 0 seconds the label is already hidden but no request has gone out
            // yet.
            if (span.TotalSeconds >= 0)
            {
                Label_Time.gameObject.SetActive(true);
                // The state picks the text key, and END shows no countdown, while any state not
                // named here, build or fight for instance, falls to TIME1.
                if (GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY)
                {
                    // The cast to uint drops the fraction, so 90.9 seconds left shows as 90.
                    Label_Time.text = Main.gGlobal.texts.GetText("MSG_GUILDWAR_TIME2") + Main.SecondToTimeString((uint)span.TotalSeconds);
                }
                else if (GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_REST)
                {
                    Label_Time.text = Main.gGlobal.texts.GetText("MSG_GUILDWAR_TIME3") + Main.SecondToTimeString((uint)span.TotalSeconds);
                }
                else if (GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_END)
                {
                    Label_Time.text = Main.gGlobal.texts.GetText("MSG_GUILDWAR_TIME4");
                }
                else
                {
                    Label_Time.text = Main.gGlobal.texts.GetText("MSG_GUILDWAR_TIME1") + Main.SecondToTimeString((uint)span.TotalSeconds);
                }
            }
            else
            {
                Label_Time.gameObject.SetActive(false);
            }
            // buildDeadline is also in Unix seconds, and the second timer row shows only in the
            // build state while that deadline has not passed.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds((double)Main.gPlayer.buildDeadline).ToLocalTime();
            TimeSpan timeSpan = dateTime.Subtract(Main.CurrentDateTime());

            if (timeSpan.TotalSeconds >= 0 && GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_BUILD)
            {
                Label_Time2.gameObject.SetActive(true);
                Sprite_Time2.gameObject.SetActive(true);
                string nowFightType = string.Empty;
                // Fronts 1, 2 and 3 take the up, mid and down headers, and any other value leaves
                // nowFightType empty inside the formatted text.
                switch (Main.gPlayer.buildFront)
                {
                    case 1:
                        nowFightType = Main.gGlobal.texts.GetText("MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_UP_HEADER");
                        break;
                    case 2:
                        nowFightType = Main.gGlobal.texts.GetText("MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_MID_HEADER");
                        break;
                    case 3:
                        nowFightType = Main.gGlobal.texts.GetText("MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_DOWN_HEADER");
                        break;
                }
                // The front header fills the format placeholder of the defend or attack text, and
                // the remaining build time is appended after it.
                if (isDefending)
                {
                    Label_Time2.text = string.Format(Main.gGlobal.texts.GetText("MSG_GUILDWAR_TIME_DEF"), nowFightType) +
                                        Main.SecondToTimeString((uint)timeSpan.TotalSeconds);
                }
                else
                {
                    Label_Time2.text = string.Format(Main.gGlobal.texts.GetText("MSG_GUILDWAR_TIME_ATK"), nowFightType) +
                                        Main.SecondToTimeString((uint)timeSpan.TotalSeconds);
                }
            }
            else
            {
                // The build animations are only ever switched off in this file.
                Label_Time2.gameObject.SetActive(false);
                Sprite_Time2.gameObject.SetActive(false);
                BuildAnimationDEF.SetActive(false);
                BuildAnimationATK.SetActive(false);
            }
        }
        else
        {
            Label_Time.gameObject.SetActive(false);
            Label_Time2.gameObject.SetActive(false);
            Sprite_Time2.gameObject.SetActive(false);
            BuildAnimationDEF.SetActive(false);
            BuildAnimationATK.SetActive(false);
        }
        // A step happens on the first frame where the timer is past 0.1 s, and the timer is then
        // reset to zero rather than reduced, so any overshoot is lost and steps come no faster
        // than one per 0.1 s plus a frame.
        if (this.animationTimer > 0.1f)
        {
            // When the attack and defence frame wraps, every attack and defence effect is switched
            // off. Because the loop below updates only active sprites, each of them plays one
            // cycle and then freezes until it is turned on again.
            if (this.first >= Main.gUIManager.panelGuildWar.armyAnimationStr.Length)
            {
                this.first = 0;
                // FrontEffect.Length bounds the ATK_Effect, DEF_Effect, MoveFor_Effect and
                // Moveback_Effect loops, so each of those arrays needs at least that many slots.
                for (int i = 0; i < this.FrontEffect.Length; i++)
                {
                    if (this.ATK_Effect[i] != null && this.ATK_Effect[i].gameObject.activeSelf)
                    {
                        this.ATK_Effect[i].gameObject.SetActive(false);
                    }
                    if (this.DEF_Effect[i] != null && this.DEF_Effect[i].gameObject.activeSelf)
                    {
                        this.DEF_Effect[i].gameObject.SetActive(false);
                    }
                }
            }
            // The sprite name is the army's prefix followed by the current frame's suffix, so
            // armyIndex must be a valid index into amryfilesPrefix.
            string name = Main.gUIManager.battleScene.amryfilesPrefix[this.armyIndex] + Main.gUIManager.panelGuildWar.armyAnimationStr[this.first];
            // The atlases are tried in order, and if neither of the first two has the sprite the
            // third is used without a check. All three are loaded through Resources.Load on each
            // step.
            UIAtlas uiatlas = (Resources.Load("BattleScene/avatar/AvatarAtlas", typeof(UIAtlas)) as UIAtlas);
            if (uiatlas.GetSprite(name) == null)
            {
                uiatlas = (Resources.Load("BattleScene/avatar/Avatar2Atlas", typeof(UIAtlas)) as UIAtlas);
                if (uiatlas.GetSprite(name) == null)
                {
                    uiatlas = (Resources.Load("BattleScene/avatar/Avatar3Atlas", typeof(UIAtlas)) as UIAtlas);
                }
            }
            for (int j = 0; j < this.FrontEffect.Length; j++)
            {
                if (this.ATK_Effect[j] != null && this.ATK_Effect[j].gameObject.activeSelf)
                {
                    this.ATK_Effect[j].atlas = uiatlas;
                    this.ATK_Effect[j].spriteName = name;
                    this.ATK_Effect[j].MakePixelPerfect();
                }
                if (this.DEF_Effect[j] != null && this.DEF_Effect[j].gameObject.activeSelf)
                {
                    this.DEF_Effect[j].atlas = uiatlas;
                    this.DEF_Effect[j].spriteName = name;
                    this.DEF_Effect[j].MakePixelPerfect();
                }
            }
            this.first++;
            // The move frame wraps on its own counter and never switches the move effects off, so
            // forward and back movement loop without end.
            if (this.moveFrame >= this.armyAnimationStr.Length)
            {
                this.moveFrame = 0;
            }
            // This name uses this.armyAnimationStr, while the attack frame above read the array
            // through Main.gUIManager.panelGuildWar.
            name = Main.gUIManager.battleScene.amryfilesPrefix[this.armyIndex] + this.armyAnimationStr[this.moveFrame];
            uiatlas = (Resources.Load("BattleScene/avatar/AvatarAtlas", typeof(UIAtlas)) as UIAtlas);
            if (uiatlas.GetSprite(name) == null)
            {
                uiatlas = (Resources.Load("BattleScene/avatar/Avatar2Atlas", typeof(UIAtlas)) as UIAtlas);
                if (uiatlas.GetSprite(name) == null)
                {
                    uiatlas = (Resources.Load("BattleScene/avatar/Avatar3Atlas", typeof(UIAtlas)) as UIAtlas);
                }
            }
            for (int k = 0; k < this.FrontEffect.Length; k++)
            {
                if (this.MoveFor_Effect[k] != null && this.MoveFor_Effect[k].gameObject.activeSelf)
                {
                    this.MoveFor_Effect[k].atlas = uiatlas;
                    this.MoveFor_Effect[k].spriteName = name;
                    this.MoveFor_Effect[k].MakePixelPerfect();
                }
                if (this.Moveback_Effect[k] != null && this.Moveback_Effect[k].gameObject.activeSelf)
                {
                    this.Moveback_Effect[k].atlas = uiatlas;
                    this.Moveback_Effect[k].spriteName = name;
                    this.Moveback_Effect[k].MakePixelPerfect();
                }
            }
            this.moveFrame++;
            this.animationTimer = 0f;
        }
        else
        {
            this.animationTimer += Time.deltaTime;
        }
        // Each tracked sprite's alpha moves toward its target by deltaTime each frame, one unit
        // per second. Going from 1 to 0.3 takes 0.7 s. Finished entries are collected here and
        // removed after the loop, because removing from a dictionary while a foreach runs over it
        // throws.
        List<UISprite> list = new List<UISprite>();
        foreach (KeyValuePair<UISprite, float> keyValuePair in this.spriteAlphas)
        {
            if (keyValuePair.Key.color.a > keyValuePair.Value)
            {
                if (keyValuePair.Key.color.a - Time.deltaTime > keyValuePair.Value)
                {
                    keyValuePair.Key.color = new Color(keyValuePair.Key.color.r, keyValuePair.Key.color.g, keyValuePair.Key.color.b, keyValuePair.Key.color.a - Time.deltaTime);
                }
                else
                {
                    // The last step clamps to the target so the alpha never overshoots, and the
                    // entry is then marked for removal.
                    keyValuePair.Key.color = new Color(keyValuePair.Key.color.r, keyValuePair.Key.color.g, keyValuePair.Key.color.b, keyValuePair.Value);
                    list.Add(keyValuePair.Key);
                }
            }
            else if (keyValuePair.Key.color.a < keyValuePair.Value)
            {
                if (keyValuePair.Key.color.a + Time.deltaTime < keyValuePair.Value)
                {
                    keyValuePair.Key.color = new Color(keyValuePair.Key.color.r, keyValuePair.Key.color.g, keyValuePair.Key.color.b, keyValuePair.Key.color.a + Time.deltaTime);
                }
                else
                {
                    keyValuePair.Key.color = new Color(keyValuePair.Key.color.r, keyValuePair.Key.color.g, keyValuePair.Key.color.b, keyValuePair.Value);
                    list.Add(keyValuePair.Key);
                }
            }
            else
            {
                // An entry that already sits exactly at its target is dropped without changing its
                // colour.
                list.Add(keyValuePair.Key);
            }
        }
        for (int i = 0; i < list.Count; i++)
        {
            this.spriteAlphas.Remove(list[i]);
        }
        // The war-start popup waits about one second after OnWarStarted before it is built.
        if (this.warStartPopupPending)
        {
            if (this.warStartPopupWait < 1f)
            {
                // Only the exact zero set by OnWarStarted plays the start sound, so it plays once
                // per start, and a second start during the wait resets the wait and plays it
                // again.
                if (this.warStartPopupWait == 0f)
                {
                    Main.playSound("Audio/pvp_sfx02");
                }
                this.warStartPopupWait += Time.deltaTime;
                // Leaving early skips only the popup work, because nothing else in Update follows
                // it.
                return;
            }
            // The main popup, the guild skill popup and the join-dress popup are hidden first so
            // the war animation is not drawn over them.
            if (Main.gUIManager.panelGuildWarMainPopupGO.activeSelf)
            {
                Main.gUIManager.panelGuildWarMainPopup.HidePanel();
            }
            if (Main.gUIManager.Popup_GuildSkill.activeSelf)
            {
                Main.gUIManager.gPopupGuildSkill.HidePanel();
            }
            if (Main.gUIManager.PopupGuildWarJoinDress.activeSelf)
            {
                Main.gUIManager.gPopupGuildWarJoinDress.HidePanel();
            }
            // Any earlier animation popup is destroyed and both references are cleared, so at most
            // one instance exists at a time.
            if (Main.gUIManager.PopupGuildWarPrefab != null)
            {
                UnityEngine.Object.DestroyObject(Main.gUIManager.PopupGuildWarPrefab);
                Main.gUIManager.PopupGuildWarPrefab = null;
                Main.gUIManager.popupAnim = null;
            }
            Main.playSound("Audio/rtp_sfx11");
            Main.playSound("Audio/rtp_sfx21");
            // Setting transform.parent keeps the world scale, so the local scale is set back to
            // one after reparenting under panelsRoot.
            Main.gUIManager.PopupGuildWarPrefab = UnityEngine.Object.Instantiate(Resources.Load("Prefab/UI/Panel PopupGuildWar_anim"), new Vector3(0f, 0f, -6f), Quaternion.identity) as GameObject;
            Main.gUIManager.PopupGuildWarPrefab.transform.parent = Main.gUIManager.panelsRoot.transform;
            Main.gUIManager.PopupGuildWarPrefab.transform.localScale = new Vector3(1f, 1f, 1f);
            Main.gUIManager.popupAnim = Main.gUIManager.PopupGuildWarPrefab.GetComponent<PanelPopupGuildWarAnim>();
            // Called on the new instance with 1, the player's show time plus its delay, and the
            // hide time.
            Main.gUIManager.popupAnim.SetupAnim(1, Main.gPlayer.PopupShow + Main.gPlayer.PopupShowDelay, Main.gPlayer.PopupHide);
            // Clearing the flag means the popup is built once per war start.
            this.warStartPopupPending = false;
        }
    }

    private void OnEnable()
    {
        // Handlers are attached only while the panel is enabled. The new delegates made in
        // OnDisable still remove these ones, because delegates compare equal by target and method.
        GuildWarNotice.WarStarted += new Action<uint>(this.OnWarStarted);
        GuildWarNotice.MessageReceived += new Action<uint>(this.SetMessage);
    }

    private void OnDisable()
    {
        GuildWarNotice.WarStarted -= new Action<uint>(this.OnWarStarted);
        GuildWarNotice.MessageReceived -= new Action<uint>(this.SetMessage);
        ReleaseCallbacks();
    }

    // The war has started: its popup shows after the start sound.
    private void OnWarStarted(uint time)
    {
        // Only sets state, so the popup is built on the next Update after the one-second wait, not
        // inside the event.
        this.warStartPopupPending = true;
        this.warStartPopupWait = 0f;
    }


    private void SetMessage(uint time)
    {
    }

    /// <summary>
    /// Opens the main popup freshly reset on the town page with the tower checkbox cleared, then
    /// jumps to a chapter by state. Build, idle and settle use honorTitleList[4], and fight uses
    /// honorTitleList[0], so the list needs at least five slots.
    /// </summary>
    private void OnClickEnterGuildWar()
    {
        Main.gUIManager.panelGuildWarMainPopupGO.SetActive(true);
        Main.gUIManager.panelGuildWarMainPopup.Reset();
        Main.gUIManager.panelGuildWarMainPopup.ResetPanel();
        Main.gUIManager.panelGuildWarMainPopup.ShowPanel(false);
        Main.gUIManager.panelGuildWarMainPopup.Checkbox_Tower.isChecked = false;
        Main.gUIManager.panelGuildWarMainPopup.SwapPage(Main.gUIManager.panelGuildWarMainPopup.page_Town_GO);
        if (this.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_BUILD || this.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE || this.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_SETTLE)
        {
            // If that entry is null, no chapter opens and the popup stays on the town page.
            if (Main.gUIManager.panelGuildWarMainPopup.honorTitleList[4] != null)
            {
                Main.gUIManager.panelGuildWarMainPopup.OpenChapter(Main.gUIManager.panelGuildWarMainPopup.honorTitleList[4].chapterID);
                return;
            }
        }
        else if ((this.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_FIGHT || this.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_SETTLE) && Main.gUIManager.panelGuildWarMainPopup.honorTitleList[0] != null)
        {
            Main.gUIManager.panelGuildWarMainPopup.OpenChapter(Main.gUIManager.panelGuildWarMainPopup.honorTitleList[0].chapterID);
        }
    }

    private void OnClickGuildPage()
    {
        Main.gUIManager.panelTutorial.Instruction(4);
    }
}
