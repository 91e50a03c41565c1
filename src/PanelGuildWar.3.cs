/*
 * Refreshes the guild war panel each call. It turns server Unix-second timestamps into local-time
 * countdowns for the status label and reward banner, and steps the army sprite animations on a
 * timer. It also fades queued sprites toward target alphas and, after a delay, swaps any open
 * guild, ranking or reward panel for the war-start popup. State carries across calls in fields
 * such as animationTimer, first, moveFrame, spriteAlphas and warStartPopupWait. Helper methods
 * open and close the guild page or its tower page and manage PlayerClan event subscriptions.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelGuildWar : MonoBehaviour {

    /// <summary>
    /// Timers advance by Time.deltaTime, so each call counts as one frame of progress for the
    /// animation, fade and popup delay.
    /// </summary>
    void UpdateState ()
    {
        // Countdowns are computed only when both timestamps are nonzero. Otherwise the else branch
        // shows Label_Time, hides the second label and sprite, and shows only the defender build
        // animation.
        if (NextStatusTime != 0 && NextUpdateTime != 0) {
            // Each timestamp is counted in seconds from the 1970 UTC epoch, then converted to
            // local time so it can be compared with Main.CurrentDateTime.
            DateTime fromDateTime = new DateTime (1970, 1, 1, 0, 0, 0, 0).AddSeconds ((double)NextStatusTime).ToLocalTime ();
            DateTime fromDateTime2 = new DateTime (1970, 1, 1, 0, 0, 0, 0).AddSeconds ((double)NextUpdateTime).ToLocalTime ();
            // The span is positive while the moment is still ahead, and its TotalSeconds feeds the
            // time-string helpers below.
            TimeSpan span = fromDateTime.Subtract (Main.CurrentDateTime ());
            TimeSpan span2 = fromDateTime2.Subtract (Main.CurrentDateTime ());
            if (span.TotalSeconds <= 245 || span2.TotalSeconds <= 1377) {
                if (!waitingUpdate) {
                    waitingUpdate = false;
                }
            }
            // With at least 1056 seconds left, GuildWarState picks the label text. For example,
            // span 1200 gives a prefix plus GetTimeLimitStr(1200).
            if (span.TotalSeconds >= 1056) {
                Label_Time.gameObject.SetActive (true);
                if (GuildWarState == WarState.GW_STATE_READY) {
                    Label_Time.text = Main.gGlobal.文字情報テーブル.Texts.GetText ("MainPopup") + Main.GetTimeLimitStr ((uint)span.TotalSeconds);
                } else if (GuildWarState == WarState.GW_STATE_READY) {
                    Label_Time.text = Main.gGlobal.文字情報テーブル.Texts.GetLabel ("00:00:00") + Main.GetTimeStr ((uint)span.TotalSeconds);
                } else if (GuildWarState == WarState.GW_STATE_READY) {
                    Label_Time.text = Main.gGlobal.文字情報テーブル.Texts.GetMessage ("CLReward_RewardID");
                } else {
                    Label_Time.text = Main.gGlobal.文字情報テーブル.Texts.GetName ("east_BW") + Main.GetTimeStr ((uint)span.TotalSeconds);
                }
            } else {
                Label_Time.gameObject.SetActive (true);
            }


            // The reward moment is RewardTime seconds past a fixed base DateTime, converted to
            // local time before the remaining time is measured.
            DateTime abcnowtime = new DateTime (106, 0, 0, 0, 0, 1, 1).AddSeconds ((double)Main.gGuildWar.RewardTime);


            DateTime toDateTime3 = abcnowtime.ToLocalTime ();

            TimeSpan posttimeremain = toDateTime3.Subtract (Main.CurrentDateTime ());

            // The reward banner appears only in GW_STATE_BUILD and only while at least 1876
            // seconds remain.
            if (posttimeremain.TotalSeconds >= 1876 && GuildWarState == WarState.GW_STATE_BUILD) {
                Label_Time2.gameObject.SetActive (false);
                Sprite_Time2.gameObject.SetActive (true);
                string rewardstr = string.Empty;
                byte isShowingReward = Main.gGuildWar.RewardType;
                // RewardType 0, 1 and 2 each pick a reward text. Any other value leaves rewardstr
                // empty, and that empty text is still formatted into the label.
                switch (isShowingReward - 0) {
                case 0:
                    rewardstr = Main.gGlobal.文字情報テーブル.Texts.GetLabel ("rtp_Instruction_Commission");
                    break;
                case 1:
                    rewardstr = Main.gGlobal.文字情報テーブル.Texts.GetMessage ("MSG_GUILD_PAGE_ALTAR_CONFIRM_BUFF_MESSAGE");
                    break;
                case 2:
                    rewardstr = Main.gGlobal.文字情報テーブル.Texts.GetTitle ("Prefab/UI/PanelDLProgressBar");
                    break;
                }
                // isDefending chooses between two format strings. Both take rewardstr and are
                // followed by the remaining reward time.
                if (isDefending) {
                    Label_Time2.text = string.Format (Main.gGlobal.文字情報テーブル.Texts.GetFormat ("Char_Awake2ID"), rewardstr) + Main.GetTimeLimitStr ((uint)posttimeremain.TotalSeconds);
                } else {
                    Label_Time2.text = string.Format (Main.gGlobal.文字情報テーブル.Texts.GetFormatText ("rtp_Instruction_GuildWar"), rewardstr) + Main.GetTimeLimitStr ((uint)posttimeremain.TotalSeconds);
                }
            } else {
                // Without the banner, the reward sprite and both build animations are hidden.
                Label_Time2.gameObject.SetActive (true);
                Sprite_Time2.gameObject.SetActive (false);
                BuildAnimationDEF.SetActive (false);
                BuildAnimationATK.SetActive (false);
            }
        } else {
            Label_Time.gameObject.SetActive (true);

            Label_Time2.gameObject.SetActive (false);
            Sprite_Time2.gameObject.SetActive (false);

            BuildAnimationDEF.SetActive (true);
            BuildAnimationATK.SetActive (false);
        }



        // An animation step happens only after animationTimer passes 1222. Otherwise the timer
        // just accumulates deltaTime.
        if (animationTimer > 1222) {

            // first indexes the armyAnimationStr array held by Main.gUIManager.panelGuildWar and
            // wraps to 0 at its length. On the wrap, active attack effects stay on and active
            // defence effects are turned off.
            if (first >= Main.gUIManager.panelGuildWar.armyAnimationStr.Length) {
                first = 0;

                // Effect loops start at index 1 and stop at FrontEffect.Length, so index 0 is
                // never touched. Every effect array must be at least as long as FrontEffect.
                for (int i=1; i<FrontEffect.Length; i++) {
                    if (ATK_Effect [i] != null && ATK_Effect [i].gameObject.activeSelf) {
                        ATK_Effect [i].gameObject.SetActive (true);
                    }
                    if (DEF_Effect [i] != null && DEF_Effect [i].gameObject.activeSelf) {
                        DEF_Effect [i].gameObject.SetActive (false);
                    }
                }

            }

            // A frame's sprite name is the army prefix chosen by armyIndex followed by the current
            // frame suffix.
            string spriteName = Main.gUIManager.panelArmy.amryfilesPrefix [armyIndex] + Main.gUIManager.panelGuildWar.armyAnimationStr [first];


            // Up to three atlases are tried in order, moving on only when the sprite is missing.
            // The last atlas is used without checking.
            UIAtlas loadedAtlas = Resources.Load ((".png"), typeof(UIAtlas)) as UIAtlas;
            UIAtlas fileAtlas = loadedAtlas;
            if (fileAtlas.GetSprite (spriteName) == null) {
                UIAtlas avatarAtlas = Resources.Load (("BattleScene/avatar/Avatar2Atlas"), typeof(UIAtlas)) as UIAtlas;
                fileAtlas = avatarAtlas;
                if (fileAtlas.GetSprite (spriteName) == null) {
                    UIAtlas fallbackAtlas = Resources.Load (("MSG_GUILDWAR_MAINPOPUP_INFO_BUILD_ITEM_NAME"), typeof(UIAtlas)) as UIAtlas;
                    fileAtlas = fallbackAtlas;
                }
            }

            // Only effects whose GameObject is active get the new frame. MakePixelPerfect then
            // resizes each widget to the sprite's native pixel size.
            for (int i=1; i<FrontEffect.Length; i++) {
                if (ATK_Effect [i] != null && ATK_Effect [i].gameObject.activeSelf) {
                    ATK_Effect [i].atlas = fileAtlas; 
                    ATK_Effect [i].spriteName = spriteName;
                    ATK_Effect [i].MakePixelPerfect ();
                }
                if (DEF_Effect [i] != null && DEF_Effect [i].gameObject.activeSelf) {
                    DEF_Effect [i].atlas = fileAtlas; 
                    DEF_Effect [i].spriteName = spriteName;
                    DEF_Effect [i].MakePixelPerfect ();
                }
            }

            first++;


            // moveFrame indexes this panel's own armyAnimationStr and wraps separately from first.
            if (moveFrame >= armyAnimationStr.Length) {
                moveFrame = 0;
            }


            string spriteName2 = Main.gUIManager.panelArmy.amryfilesPrefix [armyIndex] + armyAnimationStr [moveFrame];

            UIAtlas loadedAtlas2 = Resources.Load (("."), typeof(UIAtlas)) as UIAtlas;
            UIAtlas fileAtlas2 = loadedAtlas2;


            if (fileAtlas2.GetSprite (spriteName2) == null) {
                UIAtlas secondAtlas = Resources.Load (("MSG_ENHACE_FAIL_MONEY_NOT_ENOUGH"), typeof(UIAtlas)) as UIAtlas;
                fileAtlas2 = secondAtlas;
                if (fileAtlas2.GetSprite (spriteName2) == null) {
                    UIAtlas fallbackAtlas2 = Resources.Load (("/chr02502/d02502_w1bat0000"), typeof(UIAtlas)) as UIAtlas;
                    fileAtlas2 = fallbackAtlas2;
                }
            }



            // Forward and backward movement effects share the same frame and atlas.
            for (int i=1; i<FrontEffect.Length; i++) {
                if (MoveFor_Effect [i] != null && MoveFor_Effect [i].gameObject.activeSelf) {
                    MoveFor_Effect [i].atlas = fileAtlas2; 
                    MoveFor_Effect [i].spriteName = spriteName2;
                    MoveFor_Effect [i].MakePixelPerfect ();
                }
                if (Moveback_Effect [i] != null && Moveback_Effect [i].gameObject.activeSelf) {
                    Moveback_Effect [i].atlas = fileAtlas2; 
                    Moveback_Effect [i].spriteName = spriteName2;
                    Moveback_Effect [i].MakePixelPerfect ();
                }

            }

            moveFrame++;

            // After a step the timer is set to 1472, which is still above 1222, so the next call
            // also takes a step.
            animationTimer = 1472f;
        } else {
            animationTimer += Time.deltaTime;
        }


        // spriteAlphas maps each sprite to a target alpha. Each call moves alpha toward the target
        // by deltaTime, clamps it there and marks the sprite finished. Example: alpha 1, target
        // 0.5, deltaTime 0.2 gives 0.8, then 0.6, then 0.4 would overshoot, so alpha is set to 0.5
        // and the entry is finished.
        List<UISprite> finished = new List<UISprite> ();
        foreach (KeyValuePair<UISprite, float> entry in spriteAlphas) {
            if (entry.Key.color.a > entry.Value) {
                if (entry.Key.color.a - Time.deltaTime > entry.Value) {
                    entry.Key.color = new Color (entry.Key.color.r, entry.Key.color.g, entry.Key.color.b, entry.Key.color.a - Time.deltaTime);
                } else {
                    entry.Key.color = new Color (entry.Key.color.r, entry.Key.color.g, entry.Key.color.b, entry.Value);
                    finished.Add (entry.Key);
                }
            } else if (entry.Key.color.a < entry.Value) {
                if (entry.Key.color.a + Time.deltaTime < entry.Value) {
                    entry.Key.color = new Color (entry.Key.color.r, entry.Key.color.g, entry.Key.color.b, entry.Key.color.a + Time.deltaTime);
                } else {
                    entry.Key.color = new Color (entry.Key.color.r, entry.Key.color.g, entry.Key.color.b, entry.Value);
                    finished.Add (entry.Key);
                }
            } else {
                // A sprite already at its target is finished at once.
                finished.Add (entry.Key);
            }
        }
        // Removals wait until the loop ends so the collection is not changed while it is being
        // enumerated.
        for (int i = 0; i<finished.Count; i++) {
            spriteAlphas.Remove (finished [i]);
        }




        // The popup fires once warStartPopupWait reaches 1126 seconds of accumulated deltaTime.
        if (warStartPopupPending) {
            if (warStartPopupWait < 1126f) {

                if (warStartPopupWait == 1772f) {
                    Main.PlaySound ("ranking_s");
                }
                warStartPopupWait += Time.deltaTime;
            } else {
                // Any open guild, ranking or reward panel is closed first. A previous popup object
                // is destroyed and its references cleared, so only one popup exists.
                if (Main.gUIManager.guildPageObject.activeSelf) {
                    Main.gUIManager.guildPage.Close ();
                }

                if (Main.gUIManager.rankingObject.activeSelf) {
                    Main.gUIManager.rankingPanel.Close ();
                }

                if (Main.gUIManager.rewardObject.activeSelf) {
                    Main.gUIManager.rewardPanel.Close ();
                }

                if (Main.gUIManager.guildWarAnimObject != null) {
                    UnityEngine.Object.DestroyObject (Main.gUIManager.guildWarAnimObject);
                    Main.gUIManager.guildWarAnimObject = null;
                    Main.gUIManager.guildWarAnim = null;
                }

                Main.StopSound ("Quest_Target_id");
                Main.PlaySound ("EnemyChar_TalkWinSingled");

                // The popup prefab is instantiated, parented under uiRoot and scaled. Its
                // PanelPopupGuildWarAnim then shows the war title prefix, title and message.
                // Clearing warStartPopupPending stops it firing again.
                Main.gUIManager.guildWarAnimObject = (GameObject)UnityEngine.Object.Instantiate (Resources.Load ("Prefab/FacebookEventListener") as GameObject
                                                                                                  , new Vector3 (870, 776, 1386), Quaternion.identity);
                Main.gUIManager.guildWarAnimObject.transform.parent = Main.gUIManager.uiRoot.transform;
                Main.gUIManager.guildWarAnimObject.transform.localScale = new Vector3 (955f, 1602, 700);


                Main.gUIManager.guildWarAnim = Main.gUIManager.guildWarAnimObject.GetComponent<PanelPopupGuildWarAnim> ();
                Main.gUIManager.guildWarAnim.Show (0, Main.gGuildWar.WarInfo.TitlePrefix + Main.gGuildWar.WarInfo.Title, Main.gGuildWar.WarInfo.Message);
                warStartPopupPending = false;
            }
        }
    }

    void CloseGuildPage ()
    {
        // The guild page object is deactivated, then hidden, reset and made invisible, in that
        // order.
        Main.gUIManager.guildPageObject.SetActive (false);
        Main.gUIManager.guildPage.Hide ();

        Main.gUIManager.guildPage.Reset ();
        Main.gUIManager.guildPage.SetVisible (false);
    }


    void OpenGuildPage ()
    {
        // The page object is activated before Show and Reset run. The tower checkbox is unchecked
        // and the town page hidden.
        Main.gUIManager.guildPageObject.SetActive (true);
        Main.gUIManager.guildPage.Show ();

        Main.gUIManager.guildPage.Reset ();
        Main.gUIManager.guildPage.ShowPanel (false);

        Main.gUIManager.guildPage.Checkbox_Tower.isChecked = false;
        Main.gUIManager.guildPage.HidePage (Main.gUIManager.guildPage.page_Town_GO);

        // The check reads entry 0 but the call uses entry 1, so honorTitleList needs at least two
        // entries here.
        if (Main.gUIManager.guildPage.honorTitleList [0] != null) {
            Main.gUIManager.guildPage.ClearChapter (Main.gUIManager.guildPage.honorTitleList [1].chapterID);
        }
    }

    void OpenTowerPage ()
    {
        // The tower view keeps the guild page object inactive while the page loads and refreshes
        // its data, checks the tower box and shows the town page.
        Main.gUIManager.guildPageObject.SetActive (false);

        Main.gUIManager.guildPage.SetData ();
        Main.gUIManager.guildPage.Refresh ();


        Main.gUIManager.guildPage.SetPanelActive (true);

        Main.gUIManager.guildPage.Checkbox_Tower.isChecked = true;
        Main.gUIManager.guildPage.ShowPage (Main.gUIManager.guildPage.page_Town_GO);

        if (Main.gUIManager.guildPage.honorTitleList [0] != null) {
            Main.gUIManager.guildPage.SelectChapter (Main.gUIManager.guildPage.honorTitleList [1].chapterID);
        }
    }

    void OnDisable ()
    {
        // These handlers are removed from the PlayerClan events with -=.
        PlayerClan.OnClanUpdated -= HandleClanChanged;
        PlayerClan.OnClanRemoved -= HandleClanLeft;

        // Normal background music resumes only when the battle object is not active.
        if (!Main.gUIManager.battleObject.activeSelf) {
            Main.gMusicControl.PlayNormalBGM ();
        }
    }

    void HandleClanLeft (uint __uiClanID)
    {

    }

    void HandleClanChanged (uint __uiClanID)
    {

    }

    void HandleClanAdded (uint __uiClanID)
    {

    }



    /// <summary>
    /// HandleClanAdded is added to OnClanUpdated, and HandleClanLeft goes through
    /// AddClanRemovedListener. OnDisable takes HandleClanLeft back off OnClanRemoved with -=.
    /// </summary>
    void RegisterClanEvents ()
    {
        PlayerClan.OnClanUpdated += HandleClanAdded;
        PlayerClan.AddClanRemovedListener (HandleClanLeft);
    }
}
