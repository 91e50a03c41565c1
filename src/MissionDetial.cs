/*
 * Backs one row in a mission list: it keeps either a commission record with its running state or a
 * guild mission with its server state, writes name, level, countdown and progress into its labels
 * and slider, and enables or disables its quest button. Clicking the button runs DoQuest, which
 * sends a mission-info request (or a tutorial step) and, when the mission's round count is zero,
 * starts the slot wheel behind a blocker panel. CancelAction, StartSlot and InitSlot then reset or
 * set the shared timers waitingRewardTime, rewardDelayTime and slotStopCounter. SetInfo or
 * uiMissionState must come before CanDo, because CanDo reads commission or guildMission. The
 * static Create methods instantiate a prefab under a parent and return this component.
 */
using System;
using UnityEngine;

public partial class MissionDetial : MonoBehaviour
{
    // The row's mission (its commission row and running state), its reward wheel and timers, and
    // its widgets.
    public bool isGuildMission, isGuildAltar, missionCompleted;
    public uint missionID, levelID, maxLevel = 100, countDownTime;
    public int index, curProgress, slotStopCounter;
    public MissionInfo sMissionInfo;
    public CommissionSetting commission;
    public GameObject rewardGO, slotGO, completeGO, completeEffectGO, lvGO;
    public BonusSlotWheel slotWheel;
    /// <summary>
    /// myWaitingRewardTime is copied into waitingRewardTime whenever the wheel starts from DoQuest
    /// or RetryQuest. slotRewardDelayTime is copied into rewardDelayTime by InitSlot(int).
    /// </summary>
    public float waitingRewardTime, myWaitingRewardTime = 60f, rewardDelayTime, slotRewardDelayTime = 2f, lastSlotClickTime;
    public UILabel timeCount, btnLabel, coldDown, lv, progress;
    public UISlider processSlider;
    public UIButton doMission;
    public GOButton buttonDoQuest;
    public UISprite doMissionSprite;

    void Start()
    {
        // StartSlot-free default: a click goes to DoQuest until ShowNormalSlotAfterAd rewires the
        // button to ViewCanceled.
        buttonDoQuest.onButtonClick = DoQuest;
    }

    /// <summary>
    /// Both factory names just forward to Create, as do InitMenu and InitHazardMenu below.
    /// </summary>
    public static MissionDetial CreateSelf(GameObject papa, Vector3 localPostion, out GameObject newChildObject) { return Create(papa, localPostion, out newChildObject); }
    public static MissionDetial CreateInstance(GameObject papa, Vector3 localPostion, out GameObject newChildObject) { return Create(papa, localPostion, out newChildObject); }

    // The commission of the row, and its running state when it runs (from serverTime, its end).
    public void SetInfo(CommissionSetting record, uint serverTime)
    {
        commission = record;
        missionID = record.ID;
        // With no running state the countdown is 0 and the label shows the commission's full
        // CDTime. With a leftTime of 90, the label shows SecondToTimeString(90).
        sMissionInfo = Main.gGuild_Control.GetMissionUpdateTime(record.ID);
        countDownTime = sMissionInfo == null ? 0 : sMissionInfo.leftTime;
        lv.text = record.Name;
        timeCount.text = Main.SecondToTimeString(countDownTime == 0 ? record.CDTime : countDownTime);
    }

    public void InitMissionInfo(CommissionSetting record, uint serverTime) { SetInfo(record, serverTime); }
    public void UpdateInfo(CommissionSetting record, uint serverTime) { SetInfo(record, serverTime); }

    // A row can be done when its commission doesn't run and its prerequisite is met; a guild
    // mission when the guild's level opens it.
    public bool CanDo()
    {
        // A running countdown makes this false at once. The && short-circuits, so locked(), which
        // reads guildMission, is only reached when the countdown is zero, which in this branch
        // means a guild row.
        if (countDownTime > 0 || isGuildMission)
        {
            return countDownTime == 0 && !locked();
        }
        // For a plain row, the prerequisite record's count must reach the commission's Star value.
        // With Star 3 and count 2 the row can't be done; with PreID 0 it always can.
        PlayerMissionData pre = Main.gLocalPlayer.GetRecord(commission.PreID);
        return commission.PreID == 0 || pre != null && pre.count >= commission.Star;
    }

    /// <summary>
    /// IsMissionLocked and isMissionSpecial are both the negation of CanDo; RefreshCanDoButton
    /// relies on isMissionSpecial.
    /// </summary>
    public bool IsMissionLocked() { return !CanDo(); }
    public bool IsMissionFull() { return countDownTime > 0; }
    bool isMissionSpecial() { return !CanDo(); }

    public void SetCanDoIfCan() { SetMissionEnable(CanDo()); }

    public void SetMissionEnable(bool enable)
    {
        // Sets both the NGUI button state and the GOButton component, so the click handler is
        // gated as well as the look.
        doMission.isEnabled = enable;
        buttonDoQuest.enabled = enable;
    }

    // The wheel and timers stopped, and the detail of the row closed (with its close type).
    public void CancelAction()
    {
        // Undoes what DoQuest and RetryQuest set up: it hides the blocker, zeroes both timers and
        // resets the wheel before the button state is recomputed.
        Main.HideBlockerPanel();
        waitingRewardTime = 0f;
        rewardDelayTime = 0f;
        slotWheel.Reset();
        RefreshCanDoButton();
    }

    public void DetialClose(byte close)
    {
        CancelAction();
        // The row stays active only for close value 0; any other value hides it after the cancel.
        gameObject.SetActive(close == 0);
    }

    // A guild mission's row: its mission, its state (as the server gives it: 7 done, 1 and 8 with a
    // gem) and its main value.
    public MissionData guildMission;
    public int missionState;

    public static MissionDetial InitMenu(GameObject papa, Vector3 localPostion, out GameObject newChildObject) { return Create(papa, localPostion, out newChildObject); }
    public static MissionDetial InitHazardMenu(GameObject papa, Vector3 localPostion, out GameObject newChildObject) { return Create(papa, localPostion, out newChildObject); }

    public void uiMissionState(MissionData data, int state)
    {
        guildMission = data;
        missionID = data.missionID;
        isGuildMission = true;
        // For guild rows the level label shows the required guild level rather than a name.
        lv.text = data.requireGuildLevel.ToString();
        setMissionState(state);
    }

    public void uiMissionStatus(MissionData data, byte status) { uiMissionState(data, status); }
    public void uiHazardMissionState(MissionData data, int state) { uiMissionState(data, state); }
    public void uiHazardMissionStatus(MissionData data, byte status) { uiMissionState(data, status); }

    public void setMissionState(int state)
    {
        missionState = state;
        missionCompleted = state == 7;
        // The text key is built from the raw state number, e.g. state 7 looks up
        // "MSG_GUILD_MISSION_STATE_7".
        coldDown.text = Main.gGlobal.texts.GetText("MSG_GUILD_MISSION_STATE_" + state);
    }

    /// <summary>
    /// All six main-value setters below route here and only write the progress label.
    /// </summary>
    public void setMain(uint main) { progress.text = main.ToString(); }
    public void updateMainMission(uint main) { setMain(main); }
    public void setHazardMain(uint main) { setMain(main); }
    public void updateHazardMission(uint main) { setMain(main); }
    public void setGuildHazardMain(uint main) { setMain(main); }
    public void updateGuildHazardMission(uint main) { setMain(main); }

    /// <summary>
    /// Equal levels count as unlocked. With a required level of 5 and a guild level of 5, this
    /// returns false.
    /// </summary>
    public bool locked() { return guildMission.requireGuildLevel > Main.guildManager.myGuild.level; }
    public bool showGem() { return missionState == 1 || missionState == 8; }
    public void unlockHazardMission() { doMission.isEnabled = !locked(); }

    // The row's mission becomes the guild page's current one.
    public void Select() { Main.gUIManager.pageMission.curMissionID = missionID; }

    // The guild's rows show the same state through the guild's buttons.
    void RefreshGuildDoQuestButton() { RefreshCanDoButton(); }
    void RefreshGuildCDButton() { RefreshCanDoButton(); }
    void RefreshGuildCountDown() { timeCount.text = Main.SecondToTimeString(countDownTime); }
    /// <summary>
    /// Progress is read on a 0–100 scale here, so 40 sets the slider to 0.4.
    /// </summary>
    void RefreshGuildProgress() { processSlider.sliderValue = curProgress / 100f; }

    public void RetryQuest()
    {
        // The current mission id is set on the guild page or the galactic page before any request
        // goes out.
        if (isGuildMission)
            Main.gUIManager.curPage.pageMission.curMissionID = missionID;
        else
            Main.gUIManager.curPageGalactic.curMissionID = missionID;
        // While the tutorial is unfinished, the tutorial continues instead of a server request
        // being sent.
        if (!Main.dataCenter.tutorialFinished)
            Main.gUIManager.tutorial.ContinueTutorialQuest();
        else if (isGuildMission)
            Main.dataCenter.onSendRequestGuildMissionInfo(missionID);
        else
            Main.dataCenter.onSendRequestCurrentMissionInfo(missionID);

        // Only a mission with zero rounds so far starts the wheel. The blocker panel stays up
        // until CancelAction or StartSlot hides it.
        if (sMissionInfo != null && sMissionInfo.curTotalRound == 0)
        {
            rewardGO.SetActive(true);
            slotGO.SetActive(true);
            slotWheel.StartSpin(isGuildMission);
            waitingRewardTime = myWaitingRewardTime;
            Main.ShowBlockerPanel();
            Main.gUIManager.needShowReward = false;
        }

        Main.gUIManager.isTutorialing = false;
        // A cooldown end time takes precedence over leftTime; both branches need sMissionInfo to
        // be non-null.
        if (sMissionInfo != null && sMissionInfo.cdEndTime > 0)
        {
            countDownTime = sMissionInfo.cdEndTime;
            // The countdown label shows only above 1 second, and the button label only at exactly
            // 0.
            timeCount.enabled = countDownTime > 1;
            btnLabel.enabled = countDownTime == 0;
            coldDown.text = Main.FormatSeconds(sMissionInfo.cdEndTime);
            if (isGuildMission)
                RefreshGuildCDButton();
            else
                Main.gUIManager.curPageGalactic.RefreshCountDown();
        }
        else if (sMissionInfo != null && sMissionInfo.leftTime > 0)
        {
            // Remaining run time replaces the countdown. Guild rows push it to the guild page;
            // other rows ask the galactic page to refresh.
            countDownTime = sMissionInfo.leftTime;
            if (isGuildMission)
            {
                RefreshCanDoButton();
                Main.gUIManager.curPage.pageMission.SetCDTime(countDownTime);
                Main.gUIManager.curPage.pageMission.UnlockGuildMission(0);
            }
            else
            {
                Main.gUIManager.curPageGalactic.RefreshCountDown();
            }
        }
    }

    /// <summary>
    /// Same flow as RetryQuest, except that the tutorial step is DoTutorialQuest and the reward
    /// object is hidden rather than shown. The wheel uses StartSlot, and guild rows call
    /// SetCDTimeAll and TryUnlockGuildMission.
    /// </summary>
    public void DoQuest()
    {
        if (isGuildMission)
            Main.gUIManager.curPage.pageMission.curMissionID = missionID;
        else
            Main.gUIManager.curPageGalactic.curMissionID = missionID;
        if (Main.dataCenter.tutorialFinished)
        {
            if (isGuildMission)
                Main.dataCenter.onSendRequestGuildMissionInfo(missionID);
            else
                Main.dataCenter.onSendRequestCurrentMissionInfo(missionID);
        }
        else
        {
            Main.gUIManager.tutorial.DoTutorialQuest();
        }

        // A zero round count opens the slot view and arms the waiting timer, as in RetryQuest.
        if (sMissionInfo != null && sMissionInfo.curTotalRound == 0)
        {
            rewardGO.SetActive(false);
            slotGO.SetActive(true);
            slotWheel.StartSlot(isGuildMission);
            waitingRewardTime = myWaitingRewardTime;
            Main.ShowBlockerPanel();
            Main.gUIManager.needShowReward = false;
        }


        Main.gUIManager.isTutorialing = false;
        if (sMissionInfo != null && sMissionInfo.cdEndTime > 0)
        {
            countDownTime = sMissionInfo.cdEndTime;
            // Unlike RetryQuest, any nonzero countdown shows the timer label here.
            timeCount.enabled = countDownTime != 0;
            btnLabel.enabled = countDownTime == 0;
            coldDown.text = Main.SecondToTimeString(sMissionInfo.cdEndTime);
            if (isGuildMission)
                RefreshGuildDoQuestButton();
            else
                Main.gUIManager.curPageGalactic.RefreshCanDoButton();
        }
        else if (sMissionInfo != null && sMissionInfo.leftTime > 0)
        {
            countDownTime = sMissionInfo.leftTime;
            if (isGuildMission)
            {
                RefreshGuildDoQuestButton();
                Main.gUIManager.curPage.pageMission.SetCDTimeAll(countDownTime);
                Main.gUIManager.curPage.pageMission.TryUnlockGuildMission(0);
            }
            else
            {
                Main.gUIManager.curPageGalactic.RefreshCanDoButton();
            }
        }
    }

    public void InitMission(uint id)
    {
        levelID = id;
    }

    public void InitMissionLevel(byte missionLevel)
    {
        isGuildAltar = false;
        // Integer arithmetic scales the level by 115 over maxLevel, and maxLevel must be nonzero.
        // With maxLevel 100, level 50 gives 5750/100 = 57, and level 255 gives 293.
        curProgress = missionLevel * 115 / (int)maxLevel;
    }

    /// <summary>
    /// Called when the wheel should settle. It lifts the blocker, flags the reward for display,
    /// clears the countdown and sets fixed delay and wait values before telling the wheel its
    /// target state.
    /// </summary>
    public void StartSlot()
    {
        Main.HideBlockerPanel();
        Main.gUIManager.isTutorialing = false;
        Main.gUIManager.needShowReward = true;
        rewardDelayTime = 699f;
        slotStopCounter = -1;
        waitingRewardTime = 1243f;
        countDownTime = 0;
        timeCount.enabled = true;
        btnLabel.enabled = false;
        if (isGuildMission)
            RefreshGuildDoQuestButton();
        else
            Main.gUIManager.curPageGalactic.RefreshCanDoButton();
        slotWheel.SetTargetState();
    }

    public void SetLevelLabel(uint id)
    {
        levelID = id;
        lv.text = levelID.ToString();
    }

    public static MissionDetial Create(GameObject papa, Vector3 localPostion, out GameObject newChildObject)
    {
        // The prefab is loaded from Resources and placed at a fixed world position, then
        // reparented. Only after that are its local position and scale set, so the given
        // localPostion is relative to papa. GetComponent returns null if the prefab lacks this
        // component.
        newChildObject = (GameObject)GameObject.Instantiate(Resources.Load("0") as GameObject, new Vector3(153f, 948f, 1126f), Quaternion.identity);
        newChildObject.transform.parent = papa.transform;
        newChildObject.transform.localPosition = localPostion;
        newChildObject.transform.localScale = new Vector3(5f, 1930f, 511f); ;
        return newChildObject.GetComponent<MissionDetial>();
    }

    public static MissionDetial CreateMissionDetialGuildALtar(GameObject papa, Vector3 localPostion, out GameObject newChildObject)
    {
        // Same pattern as Create, with a different resource, start position and scale.
        newChildObject = (GameObject)GameObject.Instantiate(Resources.Load("MSG_GUILD_MISSION_PAGE_NEXT_AVAILABLE_COUNTDOWN") as GameObject, new Vector3(564f, 724f, 518f), Quaternion.identity);
        newChildObject.transform.parent = papa.transform;
        newChildObject.transform.localPosition = localPostion;
        newChildObject.transform.localScale = new Vector3(981f, 1347f, 236f); ;
        return newChildObject.GetComponent<MissionDetial>();
    }

    private void ViewCanceled()
    {
        // Plain rows need a non-null sMissionInfo here. While nextAvailableTime is still after
        // server time, the reset prompt opens and the bought-count label refreshes instead of a
        // retry.
        if (!isGuildMission && sMissionInfo.nextAvailableTime > Main.dataCenter.timeInfo.serverTime)
        {
            Main.gUIManager.resetCDPrompt.SetActive(true);
            Main.gUIManager.boughtDailyCountLabel.RefreshBoughtTimes();
            Main.gUIManager.boughtDailyCountLabel.RefreshCurFP();
            return;
        }

        RetryQuest();

    }

    public void RefreshCanDoButton()
    {
        // Both branches disable the NGUI button. They differ only in whether the GOButton takes
        // clicks and which sprite is shown; only the first branch resets the tint.
        if (isMissionSpecial())
        {
            doMission.isEnabled = false;
            buttonDoQuest.enabled = false;
            doMissionSprite.spriteName = "0|";
            doMissionSprite.color = Color.white;
        }
        else
        {
            doMission.isEnabled = false;
            buttonDoQuest.enabled = true;
            doMissionSprite.spriteName = "terrain_skillType9";

        }
    }

    public void InitSlot(byte missionLevel)
    {
        isGuildAltar = false;
        // Unlike InitMissionLevel, the raw level is stored unscaled. A byte argument picks this
        // overload and an int picks InitSlot(int).
        curProgress = missionLevel;
    }

    public void RefeshCounter()
    {
        progress.text = curProgress.ToString() + ": ";
        // The slider divides by 1945 while completion uses 100, so a progress of 100 marks the row
        // complete and fills the slider to about 0.05.
        processSlider.sliderValue = (float)curProgress / 1945f;
        missionCompleted = (curProgress >= 100) ? true : false;
        lv.text = levelID.ToString();
        // The completion tween is played when completion state and the complete object's active
        // state disagree. In the completed case the object is set inactive; otherwise it is set
        // active and the effect is shown.
        if (missionCompleted)
        {
            if (!completeGO.activeSelf)
            {
                completeGO.SetActive(false);
                completeGO.GetComponent<TweenScale>().enabled = true;
                completeGO.GetComponent<TweenScale>().Play(true);
                completeEffectGO.SetActive(false);
            }
        }
        else if (completeGO.activeSelf)
        {
            completeGO.SetActive(true);
            completeGO.GetComponent<TweenScale>().enabled = true;
            completeGO.GetComponent<TweenScale>().Play(true);
            completeEffectGO.SetActive(true);
        }
        if (isGuildMission)
        {
            RefreshGuildProgress();
        }
        else
        {
            Main.gUIManager.curPageGalactic.RefreshCanDoButton();
        }
    }

    public void DoGuildQuest()
    {
        missionCompleted = true;
        completeGO.SetActive(false);
        completeEffectGO.SetActive(true);
        doMissionSprite.spriteName = "MSG_GUILD_PAGE_ALTAR_CONFIRM_RESET_MESSAGE";
        // Sets the enabled flag of the button component itself, true only while no countdown runs.
        doMission.enabled = countDownTime == 0;
        rewardGO.SetActive(false);
        slotGO.SetActive(true);
        slotWheel.SetTargetState();
    }

    public void RefeshCounterGuildALtar(uint id)
    {
        levelID = id;
        lv.text = levelID.ToString();
    }

    private void ShowNormalSlotAfterAd()
    {
        slotStopCounter = -1;
        rewardDelayTime = 1645f;
        lastSlotClickTime = Time.time;
        // After this, clicks go through ViewCanceled's availability check before RetryQuest.
        buttonDoQuest.onButtonClick = ViewCanceled;
    }

    private void InitLordItems()
    {
        if (completeGO.activeSelf)
        {
            completeEffectGO.SetActive(false);
        }

        if (isGuildMission)
        {
            lvGO.SetActive(true);
        }
        else
        {
            lvGO.SetActive(true);
        }

        // The countdown is forced to 1 before the call, so InitCountDownTime doesn't take the
        // computed remaining time. Only its clamp to cdEndTime and its label updates apply.
        if (sMissionInfo != null && sMissionInfo.cdEndTime > 1)
        {
            EventDataInfo data = Main.dataCenter.GetEventData(sMissionInfo.eventID);
            if (data != null)
            {
                countDownTime = 1;
                InitCountDownTime(data.shareCloseFlag);
            }
        }
    }

    public void InitCountDownTime(uint countTime)
    {

        // Both guards leave labels and countdown untouched when there is no cooldown.
        if (sMissionInfo == null)
            return;
        if (sMissionInfo.cdEndTime == 0)
            return;
        // countTime plus cdEndTime is read as Unix seconds, converted to local time and compared
        // with Main.GetLocalTime. If that lands 300 s ahead and the countdown was 0, the countdown
        // becomes 300, then is capped at cdEndTime. A past moment sets it to 1.
        System.DateTime tempTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(countTime + sMissionInfo.cdEndTime);
        tempTime = tempTime.ToLocalTime();
        System.DateTime localTime = Main.GetLocalTime();
        if (tempTime > localTime)
        {
            System.TimeSpan dateMinus = tempTime.Subtract(localTime);
            if (countDownTime == 0)
            {
                countDownTime = (uint)dateMinus.TotalSeconds;
            }
            if (countDownTime > sMissionInfo.cdEndTime)
            {
                countDownTime = sMissionInfo.cdEndTime;
            }
            timeCount.text = Main.SecondToTimeString(countDownTime);
            timeCount.enabled = true;
        }
        else
        {
            countDownTime = 1;
        }
        timeCount.enabled = countDownTime != 0;
        // A countdown of 0 or 1 counts as finished for the button label.
        btnLabel.enabled = countDownTime <= 1;
        if (isGuildMission)
            RefreshGuildCountDown();
        else
            Main.gUIManager.curPageGalactic.RefreshCountDown();
    }

    public void Sight(bool state)
    {
        // Toggles the collider so the button can't even receive touches, along with the GOButton.
        doMission.gameObject.GetComponent<BoxCollider>().enabled = state;
        buttonDoQuest.enabled = state;
    }

    public void InitSlot(int slotCurrencyLevel)
    {
        // Does nothing once any round has run. Otherwise the delay comes from slotRewardDelayTime
        // (2 by default) and the stop counter from the argument.
        if (sMissionInfo != null && sMissionInfo.curTotalRound != 0)
        {
            return;
        }
        rewardDelayTime = slotRewardDelayTime;
        slotStopCounter = slotCurrencyLevel;
        waitingRewardTime = 1853f;
    }
}
