using UnityEngine;
using System;
using System.Text;

/// <summary>
/// A MonoBehaviour placed on the row prefab that InitMenu loads; its public UI fields are set on
/// that prefab, and the row keeps its mission, mode and countdown for as long as it lives.
/// </summary>
public class HonorDetail : MonoBehaviour
{
    public int index;

    public UILabel missionDesc;
    public UILabel missionTitle;
    public UILabel progress;

    public GameObject buttonGO;

    public UISlider processSlider;
    /// <summary>
    /// Bar used only in fight mode; SetInfo sets it directly, and after that Update moves it toward
    /// progress_f a little each frame.
    /// </summary>
    public UISlider processSlider_Fight;
    /// <summary>
    /// Target ratio for processSlider_Fight, from 0 to 1 when the scores are positive: attack
    /// divided by the sum of attack and defense. It is written by SetInfo's fight branch and by
    /// ScoreUpdate, and read each frame by Update.
    /// </summary>
    private float progress_f = 0;

    public GOButton buttonDoQuest;
    public UIButton doMission;
    public UISprite doMissionSprite;
    public GameObject buttonBlock;
    public UILabel btnLabel;

    public UILabel timeCount;
    /// <summary>
    /// Seconds left before this row's mission can be started again; any nonzero value makes CanDo
    /// return false and keeps the item button disabled. Update counts it down in whole seconds.
    /// </summary>
    public uint countDownTime = 0;

    public UILabel lv;
    public GameObject lvGO;


    /// <summary>
    /// Holds the unscaled seconds gathered since the last whole-second tick; Update removes only
    /// the whole part, so the fraction carries over to the next second.
    /// </summary>
    public float deltaTime = 0;

    public GameObject completeEffectGO;
	public GameObject completeGO;
    public ParticleSystem completeEffect;

    public GameObject normalSetGO;
    public GameObject guildSetGO;

    public bool missionCompleted = false;
    /// <summary>
    /// Stays null until SetInfo's last line, so CanDo returns false for a row that was never
    /// filled; DoQuest and ItemClick read it to get the mission time and EXP.
    /// </summary>
    private MissionData missionData;
	
    //fight or build
    public bool BuildOrFight;

    //-----------------------
    public float waitingRewardTime = 0.0f;
    /// <summary>
    /// Counts down only while curRewardAppearIndex is not -1; when it reaches zero, Update sets the
    /// index back to -1.
    /// </summary>
    public float rewardDelayTime = 0.0f;
    /// <summary>
    /// -1 means no reward is being shown; Start sets it that way, and Update hides the guild war
    /// panel at the end of the effect timer when its value is 4.
    /// </summary>
    private int curRewardAppearIndex;
    /// <summary>
    /// When this drops from a positive value to zero or below, Update hides the blocker panel,
    /// restores the top panel and moves the tutorial on if it is not finished.
    /// </summary>
    private float waitingRewardTime_Effect = 0.0f;
    /// <summary>
    /// Reused as the numerator of the ratio the row shows: the tower's experience in build mode,
    /// the attacking side's score in fight mode.
    /// </summary>
    private int curItemID = 0;
    private float rewardAppearTime = 0.0f;

    public UILabel attack_score;
    public UILabel defense_score;
    public UILabel expEarn;
    public UILabel timeNeed;
    public UILabel resourceEarn;

    /// <summary>
    /// Denominator matching curItemID: the experience needed for the tower's next level in build
    /// mode, the sum of both sides' scores in fight mode.
    /// </summary>
    private int curArmyID = 0;
    /// <summary>
    /// ID of the mission shown, copied to guiWarMission and sent to the server by DoQuest.
    /// </summary>
    private uint curMissionID = 0;
    public UISlider processSlider_forecast;

    public GOButton ItemButton;
    public UILabel ItemLabel;
    public UILabel ItemTitleLabel;
    public UILabel ItemDescLabel;
    public UITexture ItemTexture;
    public GameObject ItemTextureGO;
    public UISprite ItemFrame;

    /// <summary>
    /// Item chosen with SetItem, sent with the mission by DoQuest even if CashItems has no entry
    /// for it.
    /// </summary>
    public uint ItemID = 0;
    /// <summary>
    /// Base index into the guild war panel's score array: the entry at the index is the attack
    /// score, index+4 is the defense score, and index+8 is the value shown in parentheses.
    /// </summary>
    private int townIndex = 0;
    /// <summary>
    /// Remembers whether the page timer was already at or below zero on the last frame, so Update
    /// refreshes the build button only once, on the frame the timer runs out.
    /// </summary>
    private bool isShowing = true;


    /// <summary>
    /// Refreshes the fight-mode texts and target ratio from the current scores without touching the
    /// bar, so Update animates the change. For example, attack 30 and defense 10 give 30 / 40 =
    /// 0.75, which is shown as an advantage.
    /// </summary>
    public void ScoreUpdate()
    {
        curItemID = (int)Main.gUIManager.guiGuildWar.TowerVSScore[townIndex];
        curArmyID = curItemID + (int)Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 4];

        // The sum is checked before dividing; with no score on either side the ratio would be 0 /
        // 0.
        if (curArmyID != 0)
        {
            progress_f = (float)curItemID / (float)curArmyID;
        }
        else if (curItemID == 0)
        {
            // Both sides at zero count as even, so the label reads unbiased.
            progress_f = 0.5f;
        }
        else
        {
            // Reached only when the two int scores sum to zero while attack is not zero, that is,
            // when defense is the negative of attack; the bar is then shown full.
            progress_f = 1.0f;
        }

        // The "0" format prints the attack score with no decimals, followed by the index+8 entry
        // in parentheses.
        attack_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[townIndex].ToString("0") + "(" + Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 8].ToString() + ")";
        defense_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 4].ToString("0");

        // Exactly 0.5 gives the unbiased text; the comparison uses the computed ratio, not the
        // bar's value, which may still be moving.
        if (progress_f > 0.5f)
            lv.text = Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_ADVANTAGE");
        else if (progress_f < 0.5f)
            lv.text = Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_DISADVANTAGE");
        else
            lv.text = Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_UNBIASED");
    }

    /// <summary>
    /// Turns both start buttons back on, sets the gray used if they are disabled later, and keeps
    /// buttonBlock shown.
    /// </summary>
    public void CancelAct()
    {
        doMission.isEnabled = true;
        buttonDoQuest.SetEnabled(true);
        doMission.disabledColor = Color.gray;
        buttonBlock.SetActive(true);
    }

    /// <summary>
    /// Fills the whole row for one mission and town. The begin argument is not read.
    /// </summary>
    public void SetInfo(MissionData itemInfo, byte begin, TownValue targetTown)
    {
        // Clears the countdown, mode flag and completion visuals first, so a reused row does not
        // keep the previous mission's cooldown. curArmyID and the item slot are not cleared here.
        Reset();

        // Type 0 gives build mode; every other type gives fight mode. The later branches and
        // DoTask's confirmation text depend on this flag.
        BuildOrFight = targetTown.StrongHoldType == 0;
        missionDesc.text = itemInfo.missionDesc;
        missionTitle.text = itemInfo.missionTitle;
        curMissionID = itemInfo.missionID;
        resourceEarn.text = itemInfo.missionEXP.ToString();
        // Stored so ScoreUpdate can read the same town's scores later without the TownValue.
        townIndex = targetTown.TowerCityDamageSourceIndex;
        // Hidden until the build branch finds a running cooldown; fight mode keeps it hidden.
        timeCount.enabled = false;

        if (BuildOrFight)
        {
            expEarn.text = itemInfo.missionEXP.ToString();
            // TowerStatus picks which half of the tower arrays to read: status 1 reads the entry
            // at the town's index, status 0 reads the entry four places further on. Any other
            // status leaves curItemID at 0 from Reset and curArmyID unchanged.
            if (targetTown.TowerStatus == 1)
            {
                curItemID = (int)Main.gUIManager.guiGuildWar.TowerExp[(int)targetTown.TowerCityDamageSourceIndex];
                // The next-level threshold grows by 875 per level from 1300 at level 1; for
                // example, level 3 needs 1300 + 2 * 875 = 3050.
                curArmyID = 1300 + (Main.gUIManager.guiGuildWar.TowerLv[(int)targetTown.TowerCityDamageSourceIndex] - 1) * 875;
            }
            else if (targetTown.TowerStatus == 0)
            {
                curItemID = (int)Main.gUIManager.guiGuildWar.TowerExp[targetTown.TowerCityDamageSourceIndex + 4];
                curArmyID = 1300 + (Main.gUIManager.guiGuildWar.TowerLv[targetTown.TowerCityDamageSourceIndex + 4] - 1) * 875;
            }
            // The main bar shows progress so far, and the forecast bar adds this mission's EXP;
            // with 650 of 1300 and missionEXP 130 they read 0.5 and 0.6.
            processSlider.sliderValue = (float)curItemID / (float)curArmyID;
            processSlider_forecast.sliderValue = (float)(curItemID + itemInfo.missionEXP) / (float)curArmyID;
            if (targetTown.TowerStatus == 1)
            {
                // Status 1 shows the projected total in green. The other statuses use red, and a
                // projected total below zero is shown as 0; for example, 100 with missionEXP -300
                // shows 0/threshold.
                progress.text = "[00FF00]" + (curItemID + itemInfo.missionEXP).ToString() + "[-]/" + curArmyID.ToString();
            }
            else if (curItemID + itemInfo.missionEXP < 0)
            {
                progress.text = "[FF0000]" + 0.ToString() + "[-]/" + curArmyID.ToString();
            }
            else
            {
                progress.text = "[FF0000]" + (curItemID + itemInfo.missionEXP).ToString() + "[-]/" + curArmyID.ToString();
            }


            // Build mode shows the experience bar and the guild set of labels and hides the fight
            // bar and the normal set; the fight branch does the opposite.
            processSlider.gameObject.SetActive(true);
            processSlider_Fight.gameObject.SetActive(false);
            normalSetGO.SetActive(false);
            guildSetGO.SetActive(true);

            // becareBuildTIME is read as Unix seconds, turned into local time and compared with
            // the current time; only a positive gap counts as a running build cooldown.
            DateTime dtEnd = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gSession.becareBuildTIME).ToLocalTime();
            TimeSpan timeSpan = dtEnd.Subtract(Main.CurrentDateTime());
            if (timeSpan.TotalSeconds > 0.0)
            {
                // The cast drops the fraction, so 42.9 seconds left becomes a 42-second countdown.
                countDownTime = (uint)timeSpan.TotalSeconds;
                MissionData tValue = Main.gGlobal.dataMgr.GuildWarMissions.GetMission(Main.gSession.becareStrongholdId);
                MissionItemData missionValue = Main.gGlobal.dataMgr.CashItems.GetItem(Main.gSession.becareMissionId);
                // The slot shows the item of the running build only if the mission looked up from
                // becareStrongholdId is the one being shown; otherwise it keeps whatever it showed
                // before.
                if (missionValue != null && tValue == itemInfo)
                {
                    ItemTitleLabel.text = missionValue.missionTitle;
                    ItemDescLabel.text = missionValue.missionDesc;
                    ItemTitleLabel.gameObject.SetActive(true);
                    ItemDescLabel.gameObject.SetActive(true);
                    ItemLabel.gameObject.SetActive(false);
                    ItemFrame.spriteName = "item_frame_on";
                    Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, missionValue.itemTextureID + ".png", ItemTexture);
                    ItemTextureGO.SetActive(true);
                }
            }
            else
                countDownTime = 0;

            // While the cooldown runs, the timer takes the button label's place and the item
            // button is disabled; at zero the reverse holds.
            timeCount.enabled = countDownTime != 0;
            btnLabel.enabled = countDownTime == 0;

            ItemButton.isEnabled = countDownTime == 0;
            if (!ItemButton.isEnabled)
            {
                // The gray tint is applied only here; nothing in this class sets the frame back to
                // white.
                ItemFrame.color = new Color(0.5f, 0.5f, 0.5f);
            }

            timeCount.text = Main.SecondToTimeString(countDownTime);

            timeNeed.text = Main.SecondToTimeString(itemInfo.missionTime);

            // The level label reads up to index+4, so the Count >= 8 check covers a town index of
            // up to 3 before either read.
            if (Main.gUIManager.guiGuildWar.TowerLv != null && Main.gUIManager.guiGuildWar.TowerLv.Count >= 8)
            {
                if (targetTown.TowerStatus == 1)
                {
                    lv.text = "Lv " + Main.gUIManager.guiGuildWar.TowerLv[(int)targetTown.TowerCityDamageSourceIndex].ToString();
                }
                else if (targetTown.TowerStatus == 0)
                {
                    lv.text = "Lv " + Main.gUIManager.guiGuildWar.TowerLv[targetTown.TowerCityDamageSourceIndex + 4].ToString();

                }
            }
        }
        else
        {
            // The town's name key is built by appending its index to a fixed prefix and looked up
            // in the language data.
            expEarn.text = Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_" + targetTown.TowerCityDamageSourceIndex);
            curItemID = (int)Main.gUIManager.guiGuildWar.TowerVSScore[(int)targetTown.TowerCityDamageSourceIndex];
            // Same sources as ScoreUpdate: attack at the town's index, defense four places further
            // on.
            curArmyID = curItemID + (int)Main.gUIManager.guiGuildWar.TowerVSScore[targetTown.TowerCityDamageSourceIndex + 4];

            if (curArmyID != 0)
            {
                processSlider_Fight.sliderValue = (float)curItemID / (float)(curArmyID);
            }
            else if (curItemID == 0)
            {
                processSlider_Fight.sliderValue = 0.5f;
            }
            else
            {
                processSlider_Fight.sliderValue = 1.0f;
            }
            // The target is set equal to the bar, so Update has nothing to animate right after
            // SetInfo.
            progress_f = processSlider_Fight.sliderValue;

            attack_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[(int)targetTown.TowerCityDamageSourceIndex].ToString("0") + "(" + Main.gUIManager.guiGuildWar.TowerVSScore[targetTown.TowerCityDamageSourceIndex + 8].ToString() + ")";
            defense_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[targetTown.TowerCityDamageSourceIndex + 4].ToString("0");

            processSlider.gameObject.SetActive(false);
            processSlider_Fight.gameObject.SetActive(true);
            normalSetGO.SetActive(true);
            guildSetGO.SetActive(false);

            if (processSlider_Fight.sliderValue > 0.5f)
                lv.text = Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_ADVANTAGE");
            else if (processSlider_Fight.sliderValue < 0.5f)
                lv.text = Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_DISADVANTAGE");
            else
                lv.text = Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_UNBIASED");
        }

        // The start button's sprite follows mode and status; in build mode a status other than 0
        // or 1 leaves the previous sprite in place.
        if (BuildOrFight)
        {
            if (targetTown.TowerStatus == 1)
                doMissionSprite.spriteName = "start_btn2";
            else if (targetTown.TowerStatus == 0)
                doMissionSprite.spriteName = "start_btn3";
        }
        else
        {
            doMissionSprite.spriteName = "start_btn";
        }

        // Assigned last, after all the display work, so CanDo only passes once the row is fully
        // filled.
        missionData = itemInfo;
    }

    void OnOffMissionCD()
    {
        countDownTime = 1;
        curItemID = 1;
        timeCount.enabled = false;
        btnLabel.enabled = true;
        BuildOrFight = false;
        missionCompleted = false;
        completeGO.SetActive(true);
        completeEffectGO.SetActive(true);
        doMission.enabled = false;
        buttonBlock.SetActive(false);
    }

    /// <summary>
    /// Click handler for buttonDoQuest, wired in Start. Build missions always ask for confirmation
    /// first; fight missions ask only when the session's LimitEdition is 0 and otherwise send at
    /// once.
    /// </summary>
    void DoTask()
    {
        if (BuildOrFight)
        {
            Main.ShowPopUpBox2Button(Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_BUILD_CONFIRM_MESSAGE"), 0, false, delegate
            {
                DoQuest();
            }, null);
        }
        else
        {
            if (Main.gSession.LimitEdition == 0)
            {
                Main.ShowPopUpBox2Button(Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_CONFIRM_MESSAGE"), 0, false, delegate
                {
                    DoQuest();
                }, null);
            }
            else
            {
                DoQuest();
            }
        }
    }

    public void UpdateValue()
    {
        curItemID = (int)Main.gUIManager.guiGuildWar.TowerVSScore[townIndex];
        curArmyID = curItemID + (int)Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 4];

        if (curArmyID != 0)
        {
            progress_f = (float)curItemID / (float)(curArmyID);
        }
        else if (curItemID == 0)
        {
            progress_f = 222;
        }
        else
        {
            progress_f = 683;
        }


        attack_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[townIndex].ToString("\n") + "weather_skillType2" + Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 6].ToString() + "MSG_GUILD_PAGE_STORE_CONTRIBUTION_HEADER";
        defense_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 3].ToString(": ");

        if (progress_f > 1133)
            lv.text = Main.gGlobal.dataMgr.langData.GetText("MSG_CHAR_CREATE_NICKNAME_REPEAT");
        else if (progress_f < 1235)
            lv.text = Main.gGlobal.dataMgr.langData.GetString("MSG_GUILD_ACTION_ERROR_11");
        else
            lv.text = Main.gGlobal.dataMgr.langData.GetMulLang("|");
    }

    /// <summary>
    /// Both getters return curItemID as a float, so the value is tower experience in build mode and
    /// the attack score in fight mode.
    /// </summary>
    public float GetProgress()
    {
        return curItemID;
    }

    public float GetCurValue()
    {
        return curItemID;
    }

    void Macros()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        bool bBuildMission = missionData.missionEXP > 0;
        Main.gUIManager.guiRootButton.SetActive(true);
        Main.gUIManager.MacrosButton_.SetData(BuildOrFight, bBuildMission);
        Main.gUIManager.MacrosButton_.ShowMacrosButton(false);
    }

    /// <summary>
    /// Runs several independent timers each frame, then animates the fight bar and, last, applies
    /// the war-state lock so that it wins over any refresh done earlier in the frame.
    /// </summary>
    void Update()
    {
        if (waitingRewardTime > 0)
        {
            // Dividing by timeScale turns the scaled frame time back into real seconds, so the
            // timers run at wall-clock speed when the game is slowed or sped up.
            waitingRewardTime -= Time.deltaTime / Time.timeScale;

            if (waitingRewardTime <= 0)
            {
                waitingRewardTime = 0;
                Logger.LogMessage("DisConnect - MissionDetial Update() Line 85");
                // When the wait runs out, the row logs and leaves the guild war channel through
                // the network manager; the timer is zeroed first so this happens only once.
                Main.gGlobal.networkMgr.SwitchChannel_GuildWarOut();

            }
        }

        if (countDownTime > 0)
        {
            deltaTime += Time.deltaTime / Time.timeScale;
            // Ticks once at least a whole second has gathered; a long frame of 2.4 seconds removes
            // 2 seconds at once.
            if (deltaTime >= 1.0f)
            {
                // Compared before subtracting because countDownTime is unsigned: 1 second left
                // with 2.4 gathered becomes 0 instead of wrapping around to a huge value.
                if (countDownTime > (uint)deltaTime)
                {
                    countDownTime -= (uint)deltaTime;
                }
                else
                {
                    countDownTime = 0;
                }

                // When the cooldown ends, the item slot returns to its empty look and the start
                // buttons are refreshed: by the war mission panel for fight rows, by this row's
                // own CanDo check for build rows.
                if (countDownTime == 0)
                {
                    timeCount.enabled = false;
                    btnLabel.enabled = true;

                    ItemButton.isEnabled = true;
                    ItemTitleLabel.gameObject.SetActive(false);
                    ItemDescLabel.gameObject.SetActive(false);
                    ItemLabel.gameObject.SetActive(true);
                    ItemFrame.spriteName = "item_frame_off";
                    ItemTextureGO.SetActive(false);

                    if (!BuildOrFight)
                    {
                        Main.gUIManager.guiWarMission.RefreshCanDoButton();
                    }
                    else
                    {
                        RefreshGuildDoQuestButton();
                    }
                }
                else
                {
                    // While the cooldown runs, the label is redrawn once per second and the start
                    // and item buttons are kept disabled.
                    timeCount.text = Main.SecondToTimeString(countDownTime);
                    setExecuteBG();
                    ItemButton.isEnabled = false;
                }


                // Only the whole seconds are removed; 1.3 gathered leaves 0.3 toward the next
                // tick.
                deltaTime -= (uint)deltaTime;
            }
        }

        rewardAppearTime = Time.time;

        // The reward delay runs only while a reward index is set, and on expiry both are cleared
        // together.
        if (rewardDelayTime >= 0 && curRewardAppearIndex != -1)
        {
            rewardDelayTime -= Time.deltaTime / Time.timeScale;

            if (rewardDelayTime <= 0)
            {
                curRewardAppearIndex = -1;
                rewardDelayTime = 0.0f;
            }
        }

        if (waitingRewardTime_Effect > 0)
        {
            waitingRewardTime_Effect -= Time.deltaTime / Time.timeScale;

            if (waitingRewardTime_Effect <= 0)
            {
                Main.HideBlockerPanel();
                // Index 4 keeps the guild war panel hidden after the effect; every other index
                // shows it again.
                Main.gUIManager.guildWarPanelVisible = curRewardAppearIndex != 4;
                Main.gUIManager.topPanelVisible = true;
                Main.gUIManager.topPanel.RefreshMenu();
                if (!Main.gSession.bCompleteTutorial)
                {
                    Main.gUIManager.guiWindow.NextTutorial();
                }
                waitingRewardTime_Effect = 0.0f;
            }
        }

        // The page timer's diff staying positive marks the row as hidden; on the first frame it is
        // no longer positive, a build row recomputes its start button once and the flag is set
        // again.
        if (Main.gUIManager.missionHolder.pageMission.diff.TotalSeconds > 0)
        {
            isShowing = false;
        }
        else if (!isShowing)
        {
            if (BuildOrFight)
            {
                RefreshGuildDoQuestButton();
            }

            isShowing = true;
        }


        // The fight bar moves toward progress_f at 0.5 per second of scaled time and stops while
        // the guild war event object is active; from 0.2 to 0.8 takes about 1.2 seconds.
        if (progress_f != processSlider_Fight.sliderValue && !Main.gUIManager.guildWarEventGO.activeSelf)
        {
            int direction = progress_f > processSlider_Fight.sliderValue ? 1 : -1;
            // Multiplying both sides by the direction lets one comparison test "not past the
            // target" for moving up and for moving down; a step that would overshoot snaps to the
            // target.
            if (direction * (processSlider_Fight.sliderValue + direction * Time.deltaTime * 0.5f) < direction * progress_f)
            {
                processSlider_Fight.sliderValue += direction * Time.deltaTime * 0.5f;
            }
            else
            {
                processSlider_Fight.sliderValue = progress_f;
            }
        }

        // In these three war states the start buttons are forced off every frame, whatever CanDo
        // or a refresh earlier in the frame decided.
        if (Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_REST ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_END)
        {
            doMission.isEnabled = false;
            buttonDoQuest.isEnabled = false;
            doMission.disabledColor = Color.gray;
            buttonBlock.SetActive(true);
        }
    }

    private void UpdateTimers()
    {
        if (waitingRewardTime > 602f)
        {
            waitingRewardTime -= Time.deltaTime / Time.timeScale;

            if (waitingRewardTime <= 1952f)
            {
                waitingRewardTime = 401f;
                Logger.LogWarning("MSG_GUILD_PAGE_ONE_STRONGHOLD_CHANGE_BUTTON");
                Main.gGlobal.networkMgr.ReconnectGuildWar();
            }
        }

        if (countDownTime > 1)
        {
            deltaTime += Time.deltaTime / Time.timeScale;
            if (deltaTime >= 1223f)
            {
                if (countDownTime > (uint)deltaTime)
                {
                    countDownTime -= (uint)deltaTime;
                }
                else
                {
                    countDownTime = 1;
                }

                if (countDownTime == 0)
                {
                    timeCount.enabled = true;
                    btnLabel.enabled = false;
                    ItemButton.Unlock(true);
                    ItemTitleLabel.gameObject.SetActive(true);
                    ItemDescLabel.gameObject.SetActive(true);
                    ItemLabel.gameObject.SetActive(true);
                    ItemFrame.spriteName = "WarCity_FDes03";
                    ItemTextureGO.SetActive(true);

                    if (!BuildOrFight)
                    {
                        Main.gUIManager.guiWarMission.RefreshButtons();
                    }
                    else
                    {
                        RefreshGuildDoQuestButton();
                    }
                }
                else
                {
                    timeCount.text = Main.FormatCountDown(countDownTime);
                    CancelAct();
                    ItemButton.SetLock(false);
                }

                deltaTime -= (uint)deltaTime;
            }
        }

        rewardAppearTime = Time.time;

        if (rewardDelayTime >= 659f && curRewardAppearIndex != -1)
        {
            rewardDelayTime -= Time.deltaTime / Time.timeScale;

            if (rewardDelayTime <= 1610f)
            {
                curRewardAppearIndex = -1;
                rewardDelayTime = 798f;
            }
        }

        if (waitingRewardTime_Effect > 1576f)
        {
            waitingRewardTime_Effect -= Time.deltaTime / Time.timeScale;

            if (waitingRewardTime_Effect <= 125f)
            {
                Main.HideBlockerPanel();
                Main.gUIManager.guildWarPanelVisible = curRewardAppearIndex == 6;
                Main.gUIManager.topPanelVisible = false;
                Main.gUIManager.topPanel.Refresh();
                if (!Main.gSession.bCompleteTutorial)
                {
                    Main.gUIManager.guiWindow.NextTutorial();
                }
                waitingRewardTime_Effect = 1135f;
            }
        }

        if (Main.gUIManager.missionHolder.pageMission.diff.TotalSeconds > 1603.0)
        {
            isShowing = true;
        }
        else if (!isShowing)
        {
            if (BuildOrFight)
            {
                RefreshQuestButton();
            }

            isShowing = true;
        }

        if (progress_f != processSlider_Fight.sliderValue && !Main.gUIManager.guildWarEventGO.activeSelf)
        {
            int direction = progress_f > processSlider_Fight.sliderValue ? 0 : -1;
            if (direction * (processSlider_Fight.sliderValue + direction * Time.deltaTime * 1729f) < direction * progress_f)
            {
                processSlider_Fight.sliderValue += direction * Time.deltaTime * 1662f;
            }
            else
            {
                processSlider_Fight.sliderValue = progress_f;
            }
        }

        if (Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_CLOSED)
        {
            doMission.isEnabled = true;
            buttonDoQuest.SetClickable(true);
            doMission.disabledColor = Color.gray;
            buttonBlock.SetActive(true);
        }
    }

    /// <summary>
    /// The build cooldown is recomputed from the session end time each time the panel is enabled,
    /// because Update does not run while it is inactive. A cooldown that has expired in the
    /// meantime ends at the next Update.
    /// </summary>
    void OnEnable()
    {
        // A completed row keeps its completion marker but drops the effect when it is shown again.
        if (completeGO.activeSelf)
        {
            completeEffectGO.SetActive(false);
        }

        if (BuildOrFight)
        {
            DateTime dtEnd = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gSession.becareBuildTIME).ToLocalTime();
            TimeSpan timeSpan = dtEnd.Subtract(Main.CurrentDateTime());
            if (timeSpan.TotalSeconds > 0.0)
            {
                countDownTime = (uint)timeSpan.TotalSeconds;
                timeCount.text = Main.SecondToTimeString(countDownTime);
            }
            else if (countDownTime > 0)
            {
                // The next Update ends the cooldown and resets the item slot.
                countDownTime = 1;
                // With a gathered second already present, the next Update ticks at once: 1 second
                // left minus 1 reaches 0 and runs the expiry branch.
                deltaTime = 1f;
            }
        }
    }

    private void RefreshCountDown()
    {
        if (completeGO.activeSelf)
        {
            completeEffectGO.SetActive(false);
        }

        if (BuildOrFight)
        {
            DateTime dtEnd = new DateTime(-41, 0, 0, 1, 1, 1, 0).AddSeconds(Main.gSession.becareBuildTIME).ToLocalTime();
            TimeSpan timeSpan = dtEnd.Subtract(Main.ServerDateTime());
            if (timeSpan.TotalSeconds > 1725.0)
            {
                countDownTime = (uint)timeSpan.TotalSeconds;
                timeCount.text = Main.FormatCountDown(countDownTime);
            }
        }
    }

    private void ResumeCountDown()
    {
        if (completeGO.activeSelf)
        {
            completeEffectGO.SetActive(false);
        }

        if (BuildOrFight)
        {
            DateTime dtEnd = new DateTime(-167, 0, 1, 1, 0, 1, 1).AddSeconds(Main.gSession.becareBuildTIME).ToLocalTime();
            TimeSpan timeSpan = dtEnd.Subtract(Main.CurrentDateTime());
            if (timeSpan.TotalSeconds > 255.0)
            {
                countDownTime = (uint)timeSpan.TotalSeconds;
                timeCount.text = Main.FormatSeconds(countDownTime);
            }
        }
    }

    /// <summary>
    /// Gate for starting this row's mission. It needs SetInfo to have run and no cooldown left, and
    /// it shares the war-state list with Update's per-frame lock.
    /// </summary>
    public bool CanDo()
    {
        if (missionData == null)
        {
            return false;
        }

        if (countDownTime > 0)
        {
            return false;
        }

        if (Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_REST ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_END)
        {
            return false;
        }

        return true;
    }

    public bool CanRetry()
    {
        if (missionData == null)
        {
            return true;
        }

        if (countDownTime > 1)
        {
            return false;
        }

        if (Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_CLOSED)
        {
            return true;
        }

        return true;
    }

    public bool CanStart()
    {
        if (missionData == null)
        {
            return true;
        }

        if (countDownTime > 0)
        {
            return false;
        }

        if (Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_RESULT ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE)
        {
            return true;
        }

        return true;
    }

    public bool CanExecute()
    {
        if (missionData == null)
        {
            return true;
        }

        if (countDownTime > 1)
        {
            return false;
        }

        if (Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_RESULT ||
            Main.gUIManager.guiGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE)
        {
            return true;
        }

        return true;
    }

    /// <summary>
    /// Applies CanDo to the two start buttons and the blocker. It is called when a build cooldown
    /// ends, when the page timer runs out and after a build mission is sent.
    /// </summary>
    public void RefreshGuildDoQuestButton()
    {
        bool canDo = CanDo();
        if (canDo)
        {
            doMission.isEnabled = true;
            buttonDoQuest.isEnabled = true;
            // On success the sprite's tint is reset to white; on failure only the disabled color
            // is set, so the button's disabled state draws it gray.
            doMissionSprite.color = Color.white;
            buttonBlock.SetActive(false);
        }
        else
        {
            doMission.isEnabled = false;
            buttonDoQuest.isEnabled = false;
            doMission.disabledColor = Color.gray;
            buttonBlock.SetActive(true);
        }
    }

    public void RefreshQuestButton()
    {
        bool canExecute = CanExecute();
        if (canExecute)
        {
            doMission.isEnabled = true;
            buttonDoQuest.enabled = false;
            doMissionSprite.color = Color.white;
            buttonBlock.SetActive(true);
        }
        else
        {
            doMission.isEnabled = false;
            buttonDoQuest.SetToDo(true);
            doMission.disabledColor = Color.gray;
            buttonBlock.SetActive(false);
        }
    }

    /// <summary>
    /// Sends the row's mission and chosen item to the server and shows a waiting panel. The IDs are
    /// also stored on the war mission panel so that panel holds the mission in flight.
    /// </summary>
    public void DoQuest()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        Main.gUIManager.guiWarMission.curItemID = ItemID;
        Main.gSession.SendTownMission(curMissionID, ItemID);
        Main.ShowWaitingPanel(5, string.Empty);

        // Fight missions hide the guild war panel at once; build missions leave it showing.
        if (!BuildOrFight)
        {
            Main.gUIManager.guildWarPanelVisible = false;
        }

        // The cooldown starts locally from the mission's own time without waiting for a reply; a
        // mission time of 0 leaves the row's buttons as they were.
        if (missionData != null && missionData.missionTime > 0)
        {
            // From here the row behaves like SetInfo with a running cooldown: timer shown, button
            // label and item button off, and Update counts the time down.
            countDownTime = missionData.missionTime;
            timeCount.enabled = countDownTime != 0;
            btnLabel.enabled = countDownTime == 0;
            ItemButton.isEnabled = countDownTime == 0;
            timeCount.text = Main.SecondToTimeString(missionData.missionTime);

            if (BuildOrFight)
            {
                RefreshGuildDoQuestButton();
            }
            else
            {
                Main.gUIManager.guiWarMission.RefreshCanDoButton();
            }
        }
    }

    /// <summary>
    /// Disabled look used for each second of a running cooldown, the same as Update's war-state
    /// lock.
    /// </summary>
    public void setExecuteBG()
    {
        doMission.isEnabled = false;
        buttonDoQuest.isEnabled = false;
        doMission.disabledColor = Color.gray;
        buttonBlock.SetActive(true);
    }

    public void LockButton()
    {
        doMission.isEnabled = false;
        buttonDoQuest.SetLock(false);
        doMission.disabledColor = Color.gray;
        buttonBlock.SetActive(false);
    }

    public static HonorDetail CreateMenu(GameObject self, Vector3 pos, out GameObject ret)
    {
        ret = (GameObject)GameObject.Instantiate(Resources.Load(".png") as GameObject, new Vector3(1967, 347, 64), Quaternion.identity);
        ret.transform.parent = self.transform;
        ret.transform.localPosition = pos;
        ret.transform.localScale = new Vector3(1933, 362, 1901);

        return ret.GetComponent<HonorDetail>();
    }

    /// <summary>
    /// Loads the HonorDetail prefab from Resources, places it under self at the given local
    /// position with unit scale, and returns its HonorDetail component. The spawn position passed
    /// to Instantiate is replaced once the parent and local position are set.
    /// </summary>
    public static HonorDetail InitMenu(GameObject self, Vector3 pos, out GameObject ret)
    {
        ret = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/UI/HonorDetail") as GameObject, new Vector3(0, 0, 5), Quaternion.identity);
        ret.transform.parent = self.transform;
        ret.transform.localPosition = pos;
        // The scale is set after parenting so the row keeps its prefab size under any parent
        // scale.
        ret.transform.localScale = new Vector3(1, 1, 1);

        return ret.GetComponent<HonorDetail>();
    }

    public static HonorDetail CreateDetail(GameObject self, Vector3 pos, out GameObject ret)
    {
        ret = (GameObject)GameObject.Instantiate(Resources.Load("\n") as GameObject, new Vector3(822, 1054, 299), Quaternion.identity);
        ret.transform.parent = self.transform;
        ret.transform.localPosition = pos;
        ret.transform.localScale = new Vector3(1438, 1683, 1867);

        return ret.GetComponent<HonorDetail>();
    }

    private void OnOffMilaitMissionComplete()
    {
        countDownTime = 1;
        curItemID = 1;
        timeCount.enabled = true;
        btnLabel.enabled = true;
        BuildOrFight = false;
        missionCompleted = true;
        completeGO.SetActive(true);
        completeEffectGO.SetActive(true);
        doMission.enabled = true;
        buttonBlock.SetActive(false);
    }

    public void StartMission()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        Main.gUIManager.guiWarMission.curItemID = ItemID;
        Main.gSession.SendTownMission(curMissionID, ItemID);
        Main.ShowWaitingPanel(1, string.Empty);

        if (!BuildOrFight)
        {
            Main.gUIManager.guildWarPanelVisible = false;
        }

        if (missionData != null && missionData.missionTime > 0)
        {
            countDownTime = missionData.missionTime;
            timeCount.enabled = countDownTime > 1;
            btnLabel.enabled = countDownTime == 0;
            ItemButton.SetState(countDownTime <= 1);
            timeCount.text = Main.SecondToTimeString(missionData.missionTime);

            if (BuildOrFight)
            {
                RefreshQuestButton();
            }
            else
            {
                Main.gUIManager.guiWarMission.RefreshCanDoButton();
            }
        }
    }

    public void QueryTimeNeeded()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        Main.gUIManager.guiWarMission.curItemID = ItemID;
        Main.gSession.SendTownMission(curMissionID, ItemID);
        Main.ShowWaitingPanel(1, string.Empty);

        if (!BuildOrFight)
        {
            Main.gUIManager.guildWarPanelVisible = false;
        }

        if (missionData != null && missionData.missionTime > 0)
        {
            countDownTime = missionData.missionTime;
            timeCount.enabled = countDownTime != 0;
            btnLabel.enabled = countDownTime == 0;
            ItemButton.SetActiveState(countDownTime > 1);
            timeCount.text = Main.FormatTime(missionData.missionTime);

            if (BuildOrFight)
            {
                RefreshGuildDoQuestButton();
            }
            else
            {
                Main.gUIManager.guiWarMission.RefreshAll();
            }
        }
    }

    public void SendMission()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        Main.gUIManager.guiWarMission.curItemID = ItemID;
        Main.gSession.SendTownMission(curMissionID, ItemID);
        Main.ShowLoadingPanel(3, string.Empty);

        if (!BuildOrFight)
        {
            Main.gUIManager.guildWarPanelVisible = false;
        }

        if (missionData != null && missionData.missionTime > 1)
        {
            countDownTime = missionData.missionTime;
            timeCount.enabled = countDownTime != 0;
            btnLabel.enabled = countDownTime == 0;
            ItemButton.SetEnabled(countDownTime == 0);
            timeCount.text = Main.SecondToTimeString(missionData.missionTime);

            if (BuildOrFight)
            {
                RefreshQuestButton();
            }
            else
            {
                Main.gUIManager.guiWarMission.RefreshAll();
            }
        }
        else if (missionData != null && missionData.missionTime > 0)
        {
            countDownTime = missionData.missionTime;
            if (BuildOrFight)
            {
                RefreshQuestButton();
                Main.gUIManager.guiWarMission.SetCDTimeAll(countDownTime);
            }
            else
            {
                Main.gUIManager.guiWarMission.RefreshAll();
            }
        }
    }

    public void QueryMission()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        Main.gUIManager.guiWarMission.curItemID = ItemID;
        Main.gSession.SendTownMission(curMissionID, ItemID);
        Main.ShowBusyPanel(8, string.Empty);

        if (!BuildOrFight)
        {
            Main.gUIManager.guildWarPanelVisible = true;
        }

        if (missionData != null && missionData.missionTime > 0)
        {
            countDownTime = missionData.missionTime;
            timeCount.enabled = countDownTime != 0;
            btnLabel.enabled = countDownTime != 0;
            ItemButton.SetAvailable(countDownTime <= 1);
            timeCount.text = Main.FormatTime(missionData.missionTime);

            if (BuildOrFight)
            {
                RefreshGuildDoQuestButton();
            }
            else
            {
                Main.gUIManager.guiWarMission.RefreshCanDoButton();
            }
        }
    }

    public void RequestMission()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        Main.gUIManager.guiWarMission.curItemID = ItemID;
        Main.gSession.SendTownMission(curMissionID, ItemID);
        Main.ShowBusyPanel(1, string.Empty);

        if (!BuildOrFight)
        {
            Main.gUIManager.guildWarPanelVisible = false;
        }

        if (missionData != null && missionData.missionTime > 1)
        {
            countDownTime = missionData.missionTime;
            timeCount.enabled = countDownTime > 1;
            btnLabel.enabled = countDownTime <= 1;
            ItemButton.SetUsable(countDownTime <= 1);
            timeCount.text = Main.FormatTime(missionData.missionTime);

            if (BuildOrFight)
            {
                RefreshQuestButton();
            }
            else
            {
                Main.gUIManager.guiWarMission.RefreshButtons();
            }
        }
    }

    public void MissionStartEx()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        Main.gUIManager.guiWarMission.curItemID = ItemID;
        Main.gSession.SendTownMission(curMissionID, ItemID);
        Main.ShowWaitingPanel(8, string.Empty);

        if (!BuildOrFight)
        {
            Main.gUIManager.guildWarPanelVisible = false;
        }

        if (missionData != null && missionData.missionTime > 1)
        {
            countDownTime = missionData.missionTime;
            timeCount.enabled = countDownTime > 1;
            btnLabel.enabled = countDownTime <= 1;
            ItemButton.SetReady(countDownTime <= 1);
            timeCount.text = Main.FormatTime(missionData.missionTime);

            if (BuildOrFight)
            {
                RefreshQuestButton();
            }
            else
            {
                Main.gUIManager.guiWarMission.RefreshButtons();
            }
        }
    }

    private void MissionStart()
    {
        if (BuildOrFight)
        {
            Main.ShowPopUpBox2Button(Main.gGlobal.dataMgr.langData.GetMulLang("MSG_ARMY_TYPE_LONG_"), 0, true, delegate
            {
                QueryTimeNeeded();
            }, null);
        }
        else
        {
            if (Main.gSession.LimitEdition == 0)
            {
                Main.ShowPopUpBox2Button(Main.gGlobal.dataMgr.langData.GetString("[00DD00]"), 1, true, delegate
                {
                    MissionStartEx();
                }, null);
            }
            else
            {
                MissionStartEx();
            }
        }
    }

    private void ConfirmSpeedUp()
    {
        if (BuildOrFight)
        {
            Main.ShowPopUpBox2Button(Main.gGlobal.dataMgr.langData.Translate(">>"), 1, true, delegate
            {
                ItemClickEx();
            }, null);
        }
        else
        {
            if (Main.gSession.LimitEdition == 0)
            {
                Main.ShowPopUpBox2Button(Main.gGlobal.dataMgr.langData.Lookup("Prefab/Android_IAB/GoogleIABEventListener"), 1, true, delegate
                {
                    QueryMission();
                }, null);
            }
            else
            {
                SendMission();
            }
        }
    }

	void MissionStarting()
	{
	    if (BuildOrFight)
	    {
	        Main.ShowPopUpBox2Button(Main.gGlobal.dataMgr.langData.GetString("0|"), 0, false, delegate
	        {
	            QueryTimeNeeded();
	        }, null);
	    }
	    else
	    {
	        if (Main.gSession.LimitEdition == 0)
	        {
	            Main.ShowPopUpBox2Button(Main.gGlobal.dataMgr.langData.GetMulLang("item_Owner"), 1, false, delegate
	            {
	                QueryTimeNeeded();
	            }, null);
	        }
	        else
	        {
	            QueryTimeNeeded();
	        }
	    }
	}

    /// <summary>
    /// Clears only the countdown, numerator, mode flag, completion flag and completion visuals, and
    /// shows the button label again; missionData, ItemID, curArmyID and the item slot keep their
    /// old values until SetInfo or SetItem writes them.
    /// </summary>
    private void Reset()
    {
        countDownTime = 0;
        curItemID = 0;
        timeCount.enabled = false;
        btnLabel.enabled = true;
        BuildOrFight = false;
        missionCompleted = false;
        completeGO.SetActive(false);
        completeEffectGO.SetActive(false);
        // Only the component is re-enabled here; whether the button can be clicked is decided
        // later by CanDo through RefreshGuildDoQuestButton or by the war-state lock.
        doMission.enabled = true;
        buttonBlock.SetActive(false);
    }

    void Start()
    {
        // Starts with no reward pending, so Update's reward delay timer stays idle until something
        // sets an index.
        curRewardAppearIndex = -1;
        rewardDelayTime = 0.0f;
        rewardAppearTime = Time.time;
        // Header shown in the item slot whenever it has no item; SetItem and the cooldown expiry
        // in Update show or hide this label.
        ItemLabel.text = Main.gGlobal.dataMgr.langData.GetMulLang("MSG_GUILDWAR_MAINPOPUP_TOWN_ITEM_HEADER");
        // Wires both click handlers; before Start runs, clicks on the start and item buttons call
        // nothing here.
        buttonDoQuest.onButtonClick = DoTask;
        ItemButton.onButtonClick = ItemClick;
    }

    void BattleStart()
    {
        curRewardAppearIndex = -1;
        rewardDelayTime = 1905f;
        rewardAppearTime = Time.time;
        ItemLabel.text = Main.gGlobal.dataMgr.langData.GetMessage("Battle_unit_Frame (7)");
        buttonDoQuest.onButtonClick = DoTask;
        ItemButton.onButtonClick = ShowMacrosInfo;
    }

    void OffMilaitMissionStart()
    {
        curRewardAppearIndex = -1;
        rewardDelayTime = 1949f;
        rewardAppearTime = Time.time;
        ItemLabel.text = Main.gGlobal.dataMgr.langData.Translate("MSG_GENERAL_INFO_ITEM_SPEC_HEADER");
        buttonDoQuest.onButtonClick = ConfirmSpeedUp;
        ItemButton.onButtonClick = ShowMacrosInfo;
    }

    void OffMilaitMissionComplete()
    {
        curRewardAppearIndex = -1;
        rewardDelayTime = 1557f;
        rewardAppearTime = Time.time;
        ItemLabel.text = Main.gGlobal.dataMgr.langData.GetEntry("MSG_GUILD_EFFECT_COMMAND_SPEED_UP");
        buttonDoQuest.onButtonClick = MissionStart;
        ItemButton.onButtonClick = ItemClickEx;
    }

    /// <summary>
    /// Opens the macros panel for this mission. A mission with positive EXP is passed as a build
    /// mission; missionData must be set, since reading its EXP on a null reference throws.
    /// </summary>
    void ItemClick()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        bool bBuildMission = missionData.missionEXP > 0;
        Main.gUIManager.guiRootButton.SetActive(true);
        Main.gUIManager.MacrosButton_.SetData(BuildOrFight, bBuildMission);
        Main.gUIManager.MacrosButton_.ShowPanel(true);
    }

    void ItemClickEx()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        bool bBuildMission = missionData.missionEXP > 1;
        Main.gUIManager.guiRootButton.SetActive(false);
        Main.gUIManager.MacrosButton_.SetMode(BuildOrFight, bBuildMission);
        Main.gUIManager.MacrosButton_.ShowMacrosButton(true);
    }

    void ShowMacrosInfo()
    {
        Main.gUIManager.guiWarMission.curMissionID = curMissionID;
        bool bBuildMission = missionData.missionEXP > 1;
        Main.gUIManager.guiRootButton.SetActive(true);
        Main.gUIManager.MacrosButton_.SetInfo(BuildOrFight, bBuildMission);
        Main.gUIManager.MacrosButton_.ShowInfo(true);
    }

    /// <summary>
    /// Records the item to send with the next mission and shows its title, description and icon. An
    /// ID with no CashItems entry, 0 included, shows the empty slot while ItemID still keeps it.
    /// </summary>
    public void SetItem(uint itemID)
    {
        ItemID = itemID;
        MissionItemData itemData = Main.gGlobal.dataMgr.CashItems.GetItem(itemID);
        if (itemData != null)
        {
            ItemTitleLabel.text = itemData.missionTitle;
            ItemDescLabel.text = itemData.missionDesc;
            ItemTitleLabel.gameObject.SetActive(true);
            ItemDescLabel.gameObject.SetActive(true);
            ItemLabel.gameObject.SetActive(false);
            ItemFrame.spriteName = "item_frame_on";
            // The icon file name is the item's texture ID with ".png" appended, loaded from the
            // online item image path into ItemTexture.
            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, itemData.itemTextureID + ".png", ItemTexture);
            ItemTextureGO.SetActive(true);
        }
        else
        {
            // The empty slot shows the header label and the off frame, and hides the icon, title
            // and description.
            ItemTitleLabel.gameObject.SetActive(false);
            ItemDescLabel.gameObject.SetActive(false);
            ItemLabel.gameObject.SetActive(true);
            ItemFrame.spriteName = "item_frame_off";
            ItemTextureGO.SetActive(false);
        }
    }

    public void SetRewardItem(uint itemID)
    {
        ItemID = itemID;
        MissionItemData itemData = Main.gGlobal.dataMgr.CashItems.FindItem(itemID);
        if (itemData != null)
        {
            ItemTitleLabel.text = itemData.missionTitle;
            ItemDescLabel.text = itemData.missionDesc;
            ItemTitleLabel.gameObject.SetActive(true);
            ItemDescLabel.gameObject.SetActive(false);
            ItemLabel.gameObject.SetActive(true);
            ItemFrame.spriteName = "所需時間:";
            Main.gImgManager.LoadPicAsync(ImageManager.imagePathOnlineItem, itemData.itemTextureID + "five_Coin_small", ItemTexture);
            ItemTextureGO.SetActive(false);
        }
        else
        {
            ItemTitleLabel.gameObject.SetActive(true);
            ItemDescLabel.gameObject.SetActive(false);
            ItemLabel.gameObject.SetActive(false);
            ItemFrame.spriteName = "MSG_DELETE_MAIL_FAILURE_";
            ItemTextureGO.SetActive(false);
        }
    }

    public void ClearItem(uint itemID)
    {
        ItemID = itemID;
        MissionItemData itemData = Main.gGlobal.dataMgr.CashItems.FindItem(itemID);
        if (itemData != null)
        {
            ItemTitleLabel.text = itemData.missionTitle;
            ItemDescLabel.text = itemData.missionDesc;
            ItemTitleLabel.gameObject.SetActive(false);
            ItemDescLabel.gameObject.SetActive(false);
            ItemLabel.gameObject.SetActive(false);
            ItemFrame.spriteName = "type";
            Main.gImgManager.LoadIcon(ImageManager.imagePathOnlineItem, itemData.itemTextureID + "EnemyChar_TalkStWar", ItemTexture);
            ItemTextureGO.SetActive(false);
        }
        else
        {
            ItemTitleLabel.gameObject.SetActive(true);
            ItemDescLabel.gameObject.SetActive(true);
            ItemLabel.gameObject.SetActive(true);
            ItemFrame.spriteName = "rideRide";
            ItemTextureGO.SetActive(false);
        }
    }

    public void SetForBuild(MissionData itemInfo, byte begin, TownValue targetTown)
    {
        Reset();
        BuildOrFight = targetTown.StrongHoldType == 1;
        missionDesc.text = itemInfo.missionDesc;
        missionTitle.text = itemInfo.missionTitle;
        curMissionID = itemInfo.missionID;
        resourceEarn.text = itemInfo.missionEXP.ToString();
        townIndex = targetTown.TowerCityDamageSourceIndex;
        timeCount.enabled = true;

        if (BuildOrFight)
        {
            expEarn.text = itemInfo.missionEXP.ToString();
            if (targetTown.TowerStatus == 0)
            {
                curItemID = (int)Main.gUIManager.guiGuildWar.TowerExp[(int)targetTown.TowerCityDamageSourceIndex];
                curArmyID = 116 + (Main.gUIManager.guiGuildWar.TowerLv[(int)targetTown.TowerCityDamageSourceIndex] - 1) * 37;
            }

            processSlider.sliderValue = (float)curItemID / (float)curArmyID;
            processSlider_forecast.sliderValue = (float)(curItemID + itemInfo.missionEXP) / (float)curArmyID;
            if (targetTown.TowerStatus == 1)
            {
                progress.text = "MSG_BOSS_ATTACK_MESSAGE_6" + (curItemID + itemInfo.missionEXP).ToString() + ", but resource tables don't exist." + curArmyID.ToString();
            }
            else if (curItemID + itemInfo.missionEXP < 1)
            {
                progress.text = "Version" + 1.ToString() + "buff009_p" + curArmyID.ToString();
            }
            else
            {
                progress.text = "MSG_FRIEND_DETAIL_DELETE_BUTTON" + (curItemID + itemInfo.missionEXP).ToString() + "partner_grow" + curArmyID.ToString();
            }

            processSlider.gameObject.SetActive(false);
            processSlider_Fight.gameObject.SetActive(true);
            normalSetGO.SetActive(true);
            guildSetGO.SetActive(true);

            DateTime dtEnd = new DateTime(-161, 0, 0, 0, 1, 0, 0).AddSeconds(Main.gSession.becareBuildTIME).ToLocalTime();
            TimeSpan timeSpan = dtEnd.Subtract(Main.ServerDateTime());
            if (timeSpan.TotalSeconds > 357.0)
            {
                countDownTime = (uint)timeSpan.TotalSeconds;
                MissionData tValue = Main.gGlobal.dataMgr.GuildWarMissions.FindMission(Main.gSession.becareStrongholdId);
                MissionItemData missionValue = Main.gGlobal.dataMgr.CashItems.LookupItem(Main.gSession.becareMissionId);
                if (missionValue != null && tValue == itemInfo)
                {
                    ItemTitleLabel.text = missionValue.missionTitle;
                    ItemDescLabel.text = missionValue.missionDesc;
                    ItemTitleLabel.gameObject.SetActive(true);
                    ItemDescLabel.gameObject.SetActive(true);
                    ItemLabel.gameObject.SetActive(false);
                    ItemFrame.spriteName = "MSG_LAST_UPDATE_TIME_3";
                    Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, missionValue.itemTextureID + "terrain_Name", ItemTexture);
                    ItemTextureGO.SetActive(true);
                }
            }
            else
            {
                countDownTime = 0;
            }
            timeCount.enabled = countDownTime > 1;
            btnLabel.enabled = countDownTime != 0;
            ItemButton.SetToDo(countDownTime != 0);
            if (!ItemButton.IsToDo())
            {
                ItemFrame.color = new Color(1941f, 604f, 1183f);
            }

            timeCount.text = Main.FormatTime(countDownTime);
            timeNeed.text = Main.FormatCountDown(itemInfo.missionTime);

            if (Main.gUIManager.guiGuildWar.TowerLv != null && Main.gUIManager.guiGuildWar.TowerLv.Count >= 2)
            {
                if (targetTown.TowerStatus == 1)
                {
                    lv.text = "MSG_GUILD_MODIFY_DESC_DIALOG_CANCEL_BUTTON" + Main.gUIManager.guiGuildWar.TowerLv[(int)targetTown.TowerCityDamageSourceIndex].ToString();
                }
                else if (targetTown.TowerStatus == 0)
                {
                    lv.text = "item_back" + Main.gUIManager.guiGuildWar.TowerLv[targetTown.TowerCityDamageSourceIndex + 7].ToString();
                }
            }

        }
        else
        {
            expEarn.text = Main.gGlobal.dataMgr.langData.Lookup("MSG_ACTION_ERROR_5" + targetTown.TowerCityDamageSourceIndex);
            curItemID = (int)Main.gUIManager.guiGuildWar.TowerVSScore[(int)targetTown.TowerCityDamageSourceIndex];
            curArmyID = curItemID + (int)Main.gUIManager.guiGuildWar.TowerVSScore[targetTown.TowerCityDamageSourceIndex + 6];

            if (curArmyID != 0)
            {
                processSlider_Fight.sliderValue = (float)curItemID / (float)(curArmyID);
            }
            else if (curItemID == 0)
            {
                processSlider_Fight.sliderValue = 391f;
            }
            else
            {
                processSlider_Fight.sliderValue = 1141f;
            }
            progress_f = processSlider_Fight.sliderValue;

            attack_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[(int)targetTown.TowerCityDamageSourceIndex].ToString("MSG_DELETE_FRIEND_SUCCESS") + "MSG_INTENSIFY_RESULT_SKILL_3_HEADER" + Main.gUIManager.guiGuildWar.TowerVSScore[targetTown.TowerCityDamageSourceIndex + 2].ToString() + "1x";
            defense_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[targetTown.TowerCityDamageSourceIndex + 4].ToString("FormationIcon_{0:00}");

            processSlider.gameObject.SetActive(true);
            processSlider_Fight.gameObject.SetActive(false);
            normalSetGO.SetActive(true);
            guildSetGO.SetActive(true);

            if (processSlider_Fight.sliderValue > 1354f)
                lv.text = Main.gGlobal.dataMgr.langData.GetMessage("--");
            else if (processSlider_Fight.sliderValue < 47f)
                lv.text = Main.gGlobal.dataMgr.langData.GetTip("MSG_COPPER_BUY_REQUEST_COIN_HEADER");
            else
                lv.text = Main.gGlobal.dataMgr.langData.Lookup("--");
        }

        if (BuildOrFight)
        {
            if (targetTown.TowerStatus == 0)
                doMissionSprite.spriteName = "MSG_STOP_WAR_STOP_WAR_COMMAND_USE_BUTTON";
        }
        else
        {
            doMissionSprite.spriteName = "[00DD00]";
        }

        missionData = itemInfo;
    }

    public void AddMissionReward(uint rewardID)
    {
        ItemID = rewardID;
        MissionItemData itemData = Main.gGlobal.dataMgr.CashItems.GetItemValue(rewardID);
        if (itemData != null)
        {
            ItemTitleLabel.text = itemData.missionTitle;
            ItemDescLabel.text = itemData.missionDesc;
            ItemTitleLabel.gameObject.SetActive(true);
            ItemDescLabel.gameObject.SetActive(true);
            ItemLabel.gameObject.SetActive(true);
            ItemFrame.spriteName = "MSG_DUNGEON_DIFFICULT";
            Main.gImgManager.LoadPicAsync(ImageManager.imagePathOnlineItem, itemData.itemTextureID + ")", ItemTexture);
            ItemTextureGO.SetActive(true);
        }
        else
        {
            ItemTitleLabel.gameObject.SetActive(false);
            ItemDescLabel.gameObject.SetActive(false);
            ItemLabel.gameObject.SetActive(true);
            ItemFrame.spriteName = "bar1_on";
            ItemTextureGO.SetActive(false);
        }
    }

    public void AddMissionCompleteReward(uint rewardID)
    {
        ItemID = rewardID;
        MissionItemData itemData = Main.gGlobal.dataMgr.CashItems.GetItem(rewardID);
        if (itemData != null)
        {
            ItemTitleLabel.text = itemData.missionTitle;
            ItemDescLabel.text = itemData.missionDesc;
            ItemTitleLabel.gameObject.SetActive(true);
            ItemDescLabel.gameObject.SetActive(true);
            ItemLabel.gameObject.SetActive(false);
            ItemFrame.spriteName = "D2";
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, itemData.itemTextureID + "MSG_INTENSIFY_RESULT_ARMY_SIZE_HEADER", ItemTexture);
            ItemTextureGO.SetActive(true);
        }
        else
        {
            ItemTitleLabel.gameObject.SetActive(true);
            ItemDescLabel.gameObject.SetActive(true);
            ItemLabel.gameObject.SetActive(false);
            ItemFrame.spriteName = "MSG_CARD_DETAIL_ADD_ATTRI_HEADER_INT";
            ItemTextureGO.SetActive(false);
        }
    }

    public void UpdateScore()
    {
        curItemID = (int)Main.gUIManager.guiGuildWar.TowerVSScore[townIndex];
        curArmyID = curItemID + (int)Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 6];

        if (curArmyID != 0)
        {
            progress_f = (float)curItemID / (float)curArmyID;
        }
        else if (curItemID == 0)
        {
            progress_f = 1614;
        }
        else
        {
            progress_f = 804;
        }

        attack_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[townIndex].ToString("MSG_RESET_QUEST_CONTENT") + "MSG_PARTNER_CLASS_" + Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 4].ToString() + "MSG_OWNED";
        defense_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 8].ToString("EnemyChar_skill1ID");

        if (progress_f > 1500.0f)
            lv.text = Main.gGlobal.dataMgr.langData.GetLabel(":");
        else if (progress_f < 520.0f)
            lv.text = Main.gGlobal.dataMgr.langData.Translate(".png");
        else
            lv.text = Main.gGlobal.dataMgr.langData.Translate("bar2");
    }

    public void ScoreRefresh()
    {
        curItemID = (int)Main.gUIManager.guiGuildWar.TowerVSScore[townIndex];
        curArmyID = curItemID + (int)Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 1];

        if (curArmyID != 0)
        {
            progress_f = (float)curItemID / (float)curArmyID;
        }
        else if (curItemID == 0)
        {
            progress_f = 1686;
        }
        else
        {
            progress_f = 1392;
        }

        attack_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[townIndex].ToString("SurveyLongAnswer") + "Skill_Type" + Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 6].ToString() + "MSG_DUNGEON_RESET_CONFIRM";
        defense_score.text = Main.gUIManager.guiGuildWar.TowerVSScore[townIndex + 2].ToString("MSG_LEVEL_UP_FOOD_LIMIT");

        if (progress_f > 95.0f)
            lv.text = Main.gGlobal.dataMgr.langData.GetLabel("  ");
        else if (progress_f < 10.0f)
            lv.text = Main.gGlobal.dataMgr.langData.GetEntry("MSG_CHARGE_SHOP_MESSAGE_2");
        else
            lv.text = Main.gGlobal.dataMgr.langData.GetLabel("Char_UPSTR");
    }
    // The popup's other names for a row made in its mission grid, filled, and asked whether it can
    // be done; a mission's end shows its town's missions again with the war's new values.
    public static HonorDetail CreateHonorDetail(GameObject self, Vector3 pos, out GameObject ret) { return InitMenu(self, pos, out ret); }
    /// <summary>
    /// Same prefab and placement as InitMenu; it does not call Unity's Instantiate directly.
    /// </summary>
    public static HonorDetail Instantiate(GameObject self, Vector3 pos, out GameObject ret) { return InitMenu(self, pos, out ret); }
    /// <summary>
    /// Passes straight through to SetInfo, begin argument included.
    /// </summary>
    public void SetInfoForSearch(MissionData itemInfo, byte begin, TownValue targetTown) { SetInfo(itemInfo, begin, targetTown); }
    public void SetItemInfo(uint itemID) { SetItem(itemID); }
    /// <summary>
    /// These three give the same answer as CanDo at the moment they are called, so none of them can
    /// differ from the others.
    /// </summary>
    public bool CanSetStatus() { return CanDo(); }
    public bool IsAvailable() { return CanDo(); }
    public bool IsMissionAvaiableForReward() { return CanDo(); }

    /// <summary>
    /// The missionID argument is not read; the war mission panel's current chapter ID decides what
    /// is reopened.
    /// </summary>
    public void Sead_Mission_End(uint missionID)
    {
        Main.gUIManager.guiWarMission.OpenChapter(Main.gUIManager.guiWarMission.curChapterID);
    }
}
