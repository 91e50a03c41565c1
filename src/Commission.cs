/*
 * Drives one commission entry in the mission UI: it shows the entry's text, starts the mission on
 * request, plays a slot-wheel reward animation and counts down a cooldown that decides whether the
 * do-quest button is enabled. SetInfo loads an entry, and DoQuest sends the request and starts the
 * wheel with a timeout. RewardReceived then schedules the wheel to stop, OnSlotStopped schedules
 * the UI restore, and Update runs all these timers in unscaled seconds. Guild entries decide their
 * button state here through CanDo. Other entries defer to the commission menu's
 * RefreshCanDoButton.
 */
using UnityEngine;
using System;

public class Commission : MonoBehaviour 
{
	public int index;
	public UILabel missionDesc;
	public UILabel missionTitle;
	public UILabel expEarn;
	public UILabel energyNeed;
	public UILabel moneyEarn;
	public UISprite clock;
	public UILabel coldDown;
	public UILabel unlockLevel;
	public UILabel timeNeed;
	public UILabel resourceEarn;
	public UILabel conEarm;
	uint missionTotalTime;
	uint missionID;
  	public GOButton buttonDoQuest;
	/// <summary>
	/// Cooldown in whole seconds; Update lowers it, and any nonzero value makes CanDo return false.
	/// </summary>
	public uint countDownTime;
    public UILabel lv;
    public GameObject lvGO;
    /// <summary>
    /// Accumulates fractional seconds so that the countdown only steps by whole seconds.
    /// </summary>
    public float deltaTime;
	public GameObject rewardGO;
	public GameObject slotGO;
	public BonusSlotWheel slotWheel;
	public GameObject completeEffectGO;
	public GameObject completeGO;
	public ParticleSystem completeEffect;
	public GameObject normalSetGO;
	public GameObject guildSetGO;
	public GameObject enemySetGO;
	public GameObject bonusSetGO;
	public UITexture enemyIcon;
	public UITexture enemyShadow;
	public bool missionCompleted;
	MissionRecord missionRecord;
    public bool isGuildMission;
	/// <summary>
	/// Seconds left before the wait for a reward gives up; zero means no wait is running.
	/// </summary>
	public float waitingRewardTime;
	public float rewardDelayTime;
	/// <summary>
	/// Reward type waiting to stop the wheel; -1 means none is pending.
	/// </summary>
	int tmpRewardType;
	int stoppedRewardType = -1;
	/// <summary>
	/// Delay after the wheel stops before the blocker is hidden and the panels are restored.
	/// </summary>
	float tmptmpTime;
	/// <summary>
	/// Set by SetProgress so that the next UI restore applies the new progress.
	/// </summary>
	bool isMissionComplete = false;
	/// <summary>
	/// Completion percentage, from 0 upward.
	/// </summary>
	int progress;
	uint level;
	float mLastRealTime;
	public UIDragObject ownDrag;
	public UILabel missionTime;
	MissionEntry missionEntry;
	public GameObject Working;
	bool canOpen;
	float defaultWaitingRewardTime = 60f;
	float defaultRewardDelayTime = 2f;
	float slotStopDelay = 0.5f;
	bool guildRefreshed = true;

	/// <summary>
	/// Clears the countdown, progress and completion markers left from an earlier entry before
	/// SetInfo fills in new values.
	/// </summary>
	private void Reset(){
		countDownTime = 0;
		progress = 0;
        isGuildMission = false;
        missionCompleted = false;
		completeGO.SetActive(false);
        completeEffectGO.SetActive(false);
	}

	public void DoQuest()
	{		
		// Stored before the request branches, so the mission page knows which mission was started
		// whichever path runs.
		Main.gUIManager.missionMenu.pageMission.curMissionID = missionID;
		if(!Main.gLocalPlayer.Flag_IsNewPlayerTutorialComplete)
		{
			Main.gUIManager.tutorial.DoTutorialQuest();
		}
		else if(isGuildMission)
		{
			Main.gLocalPlayer.DoGuildTeamMission(missionID);
		}
		else
		{
			Main.gLocalPlayer.RequestDoMissionWithId(missionID);
		}

		// The wheel only spins when the record's result is zero; RewardReceived ignores rewards
		// under the same condition. The 60-second timeout and the input blocker stay until a
		// reward arrives, the timeout fires or CancelAction runs.
		if(missionRecord != null && missionRecord.result == 0)
		{
			rewardGO.SetActive(false);
			slotGO.SetActive(true);
			slotWheel.StartSlot(isGuildMission);
			waitingRewardTime = defaultWaitingRewardTime;
			Main.ShowBlockerPanel();
			Main.gUIManager.buttonPanelShowed = false;
		}
		
		Main.gUIManager.otherInfoShowed = false;
		// coldDownEndTime takes priority over startTime as the countdown source. Either value
		// blocks the button until Update counts it down to zero.
		if(missionRecord != null && missionRecord.coldDownEndTime > 0)
		{
			countDownTime = missionRecord.coldDownEndTime;
			coldDown.text = Main.SecondToTimeString(missionRecord.coldDownEndTime);
			if(isGuildMission)
			{
				RefreshGuildDoQuestButton();
			}
			else
			{
				Main.gUIManager.commissionMenu.RefreshCanDoButton();
			}
		}
		else if(missionRecord != null && missionRecord.startTime > 0)
		{
			countDownTime = missionRecord.startTime;
			if(isGuildMission)
			{
				RefreshGuildDoQuestButton();
				Main.gUIManager.missionMenu.pageMission.SetCDTimeAll(countDownTime);
				Main.gUIManager.missionMenu.pageMission.TryUnlockGuildMission(0u);
			}
			else
			{
				Main.gUIManager.commissionMenu.RefreshCanDoButton();
			}
		}
	}

	/// <summary>
	/// Undoes DoQuest's UI state. Setting tmpRewardType to -1 and zeroing the timers stops any
	/// pending wheel stop or timeout in Update from firing later.
	/// </summary>
	public void CancelAction()
	{
		Main.HideBlockerPanel();
		Main.gUIManager.otherInfoShowed = true;
		Main.gUIManager.buttonPanelShowed = true;
		rewardDelayTime = 0f;
		tmpRewardType = -1;
		waitingRewardTime = 0f;
		countDownTime = 0;
		if(isGuildMission)
		{
			RefreshGuildDoQuestButton();
		}
		else
		{
			Main.gUIManager.commissionMenu.RefreshCanDoButton();
		}
		slotWheel.Reset();
	}

	public void SetInfo(MissionEntry entry, ushort doneTime, ushort needTime, bool isReview, bool isWorking)
	{
		Reset();
		missionDesc.text = entry.desc;
		missionTitle.text = entry.title;
		missionTime.text = "所需時間:" + Main.SecondToTimeString(entry.spendTime);
		missionID = entry.dwMisID;
		missionEntry = entry;
		missionRecord = entry;
		canOpen = !isWorking;
		Working.SetActive(isWorking);
		// ushort operands promote to int, so doneTime 3 and needTime 4 give 300/4 = 75. A needTime
		// of zero throws DivideByZeroException.
		progress = doneTime * 100 / needTime;
		missionTotalTime = needTime;
		if(doneTime > 0)
		{
			missionCompleted = true;
		}
		else
		{
			missionCompleted = false;
			completeGO.SetActive(false);
		}
	}

	public void applyProgressInfo()
	{
		// Completion is recomputed from progress alone, so 100 or more marks the entry complete.
		missionCompleted = progress >= 100;
        lv.text = level.ToString();
        if (!missionCompleted)
        {
            if (completeGO.activeSelf == true)
            {
				completeGO.SetActive(false);
                completeGO.GetComponent<TweenScale>().enabled = false;
                completeGO.GetComponent<TweenScale>().Play(false);
                completeEffectGO.SetActive(true);
            }
        }
		if(isGuildMission)
		{
			RefreshGuildDoQuestButton();
		}
		else
		{
			Main.gUIManager.commissionMenu.RefreshCanDoButton();
		}
	}

	void Update()
	{
		if(waitingRewardTime > 0f)
		{
			// Dividing by timeScale turns scaled frame time back into real seconds, so pausing or
			// slowing the game does not stretch these timers.
			waitingRewardTime -= Time.deltaTime/Time.timeScale;
			if(waitingRewardTime <= 0f)
			{
				// On timeout the wheel is stopped with a fixed type and a fresh server request is
				// sent.
				slotWheel.StopSlot(9);
				waitingRewardTime = 0f;
				Logger.LogMessage("DisConnect - MissionDetial Update() Line 85");
				Main.gGlobal.cmdListener.ReqGet();
			}
		}

		if(countDownTime > 0)
		{
			deltaTime += Time.deltaTime/Time.timeScale;

            if (deltaTime >= 1.0f)
			{
				// The clamp keeps the uint from wrapping below zero.
				if(countDownTime > (uint)deltaTime)
				{
                    countDownTime -= (uint)deltaTime;
				}
				else
				{
					countDownTime = 0;
				}
				
				if(countDownTime == 0)
				{
					if(isGuildMission)
					{
						RefreshGuildDoQuestButton();
					}
					else
					{
						Main.gUIManager.commissionMenu.RefreshCanDoButton();
					}
				}
				else
				{
					setExecuteBG();
				}
                // Keeps only the fractional remainder: 1.3 accumulated takes 1 off the countdown
                // and leaves 0.3.
                deltaTime = deltaTime - ((uint)deltaTime);
			}
		}

		mLastRealTime = Time.time;

		// RewardReceived starts this 2-second delay; when it ends the wheel stops on the received
		// type. That type is remembered in stoppedRewardType for the restore step below.
		if(rewardDelayTime >= 0f && tmpRewardType!=-1)
		{
			rewardDelayTime -= Time.deltaTime/Time.timeScale; 
			if(rewardDelayTime <= 0f)
			{
				slotWheel.StopSlot(tmpRewardType);
				stoppedRewardType = tmpRewardType;
				tmpRewardType = -1;
				rewardDelayTime = 0f;
			}
		}

		if(tmptmpTime > 0f)
		{
			tmptmpTime -= Time.deltaTime/Time.timeScale;
			if(tmptmpTime <= 0f)
			{
				Main.HideBlockerPanel();
			    // Other info panels are shown again unless the wheel stopped on type 4.
			    Main.gUIManager.otherInfoShowed = stoppedRewardType != 4;
			    stoppedRewardType = -1;
                Main.gUIManager.buttonPanelShowed = true;
                Main.gUIManager.topMenu.RefreshMenu();
				// Progress from SetProgress is applied only after the animation has finished.
				if(isMissionComplete)
				{
					applyProgressInfo();
					isMissionComplete = false;
				}
                if (!Main.gLocalPlayer.Flag_IsNewPlayerTutorialComplete)
                {
                    Main.gUIManager.tutorial.NextTutorial();
                }
				tmptmpTime = 0f;
			}
		}

		// Refreshes a guild entry's button once, on the frame the page's timer difference falls
		// from positive to zero or below. guildRefreshed starts as true, so nothing happens until
		// the difference has been positive.
		if(Main.gUIManager.missionMenu.pageMission.diff.TotalSeconds > 0)
		{
			guildRefreshed = false;
		}
		else if(!guildRefreshed)
		{
			if(isGuildMission)
			{
				RefreshGuildDoQuestButton();
			}
			guildRefreshed = true;
		}
	}

	public void SetProgress(byte prog)
	{
		isMissionComplete = true;
		// Scales prog against the total time from SetInfo: prog 2 with total 4 gives 50. A total
		// of zero throws.
		progress = prog*100/(int)missionTotalTime;
	}
	public float GetProgress()
	{
		return progress;
	}

	public void RewardReceived(int type)
	{
		// Rewards for records with a nonzero result are ignored, because no wheel was started for
		// them.
		if(missionRecord != null && missionRecord.result!=0)
		{
			return;
		}

		rewardDelayTime = defaultRewardDelayTime;
		tmpRewardType = type;
		// Cancels the 60-second timeout so that the timeout path cannot stop the wheel a second
		// time.
		waitingRewardTime = 0f;
	}

	public void OnSlotStopped()
	{
		tmptmpTime = slotStopDelay;
	}

	void Start()
	{
		tmpRewardType = -1;
		rewardDelayTime = 0f;
		mLastRealTime = Time.time;
		buttonDoQuest.onButtonClick = OnCommissionClick;
		ownDrag = GetComponent<UIDragObject>();
	}

	private void OnCommissionClick()
	{
		if(canOpen)
		{
			Main.gUIManager.commissionInfoMenu.OpenCommission(missionID);
			// GetInt returns 0 for a missing key, so the instruction is shown on the first open
			// only and then flagged.
			if(PlayerPrefs.GetInt("rtp_Instruction_Commission") == 0)
			{
				Main.gUIManager.tutorial.Instruction(1);
				PlayerPrefs.SetInt("rtp_Instruction_Commission", 1);
				PlayerPrefs.Save();
			}
		}
	}

	public static Commission InitMenu(GameObject refObj, Vector3 refPos)
	{
		GameObject commissionPrefab = Resources.Load("Prefab/UI/Commission") as GameObject;
		
		GameObject newGO = (GameObject)GameObject.Instantiate(commissionPrefab, new Vector3(0,0,5), Quaternion.identity);
		
		// Setting transform.parent keeps the world transform, so local position and scale are set
		// explicitly afterwards.
		newGO.transform.parent = refObj.transform;
		newGO.transform.localPosition = refPos;
		newGO.transform.localScale = new Vector3(1,1,1);
		return newGO.GetComponent<Commission>();
	}	

	void OnEnable()
	{
		if(completeGO.activeSelf)
		{
			completeEffectGO.SetActive(false);
		}

		if(missionRecord != null && missionRecord.coldDownEndTime > 0)
		{
			PlayerMissionData playerData = Main.gLocalPlayer.GetRecord(missionRecord.targetId);
			if(playerData != null)
			{
				// SetCountDownTime only derives the countdown when it is zero, so it is cleared
				// first to force a recompute from player data.
				countDownTime = 0;
				SetCountDownTime(playerData.timeToMissionComplete);
			}
		}
	}
	
	public void setExecuteBG()
	{
	}
	
	public void RefreshGuildDoQuestButton()
	{
		bool isActive = CanDo();
		if(isActive)
		{	
			buttonDoQuest.enabled = true;
		}
		else
		{
			buttonDoQuest.enabled = false;
		}
	}

	public void ResetStoryQuest()
	{
		missionCompleted = false;
		completeGO.SetActive(false);
		completeEffectGO.SetActive(false);
		rewardGO.SetActive(true);
		slotGO.SetActive(false);
		slotWheel.Reset();
	}
	
	/// <summary>
	/// The completion instant is the Unix epoch plus time plus coldDownEndTime seconds. An
	/// Unspecified DateTime is treated as UTC by ToLocalTime. The remaining seconds until that
	/// instant become the countdown, capped at coldDownEndTime: with coldDownEndTime 600 and 900
	/// seconds remaining, the countdown is 600. An instant already in the past gives 0.
	/// </summary>
	public void SetCountDownTime(uint time)
	{
		if (missionRecord == null)
		{
			return;
		}
		if (missionRecord.coldDownEndTime == 0)
		{
			return;
		}
		DateTime completeTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		completeTime = completeTime.AddSeconds(time + missionRecord.coldDownEndTime).ToLocalTime();
		DateTime localTime = Main.CurrentDateTime();
		if (completeTime > localTime)
		{
			TimeSpan diff = completeTime.Subtract(localTime);
			if (countDownTime == 0)
			{
				countDownTime = (uint)diff.TotalSeconds;
			}
			if (countDownTime > missionRecord.coldDownEndTime)
			{
				countDownTime = missionRecord.coldDownEndTime;
			}
		}
		else
		{
			countDownTime = 0;
		}
		if (isGuildMission)
		{
			RefreshGuildDoQuestButton();
		}
		else
		{
			Main.gUIManager.commissionMenu.RefreshCanDoButton();
		}
	}

	public bool CanDo()
	{
		if(missionRecord == null)
		{
			return false;
		}
		
		if(countDownTime > 0)
		{
			return false;
		}
		
		// Types 2 and 3 stop being available once the player's count for the target reaches
		// requiredCount.
		if(missionRecord.commissionType >= 2 && missionRecord.commissionType < 4)
		{
			PlayerMissionData playerData = Main.gLocalPlayer.GetRecord(missionRecord.targetId);
			if(playerData != null && playerData.count >= missionRecord.requiredCount)
			{
				return false;
			}
		}
		else if(missionRecord.commissionType == 4)
		{
			// Type 4 stays unavailable while the country war end time is still ahead, or while the
			// war menu reports a war period.
			DateTime endTime = new DateTime(1970, 1, 1, 0, 0, 0 ,0).AddSeconds(Main.gLocalPlayer.countryWarInfo.endTime).ToLocalTime();
			TimeSpan diff = endTime.Subtract(Main.CurrentDateTime());
			if(diff.TotalSeconds > 0)
			{
				return false;
			}
			if(Main.gUIManager.countryWarMenu.IsCountryWarPeriod)
			{
				return false;
			}
		}
		
		// Type 3 also needs a country war boss whose level is at least the record's bossLevel.
		if(missionRecord.commissionType == 3)
		{
			if(Main.gLocalPlayer.countryWarBoss == null)
			{
				return false;
			}
			if(missionRecord.bossLevel > Main.gLocalPlayer.countryWarBoss.level)
			{
				return false;
			}
		}

        // Each nonzero material ID needs a player record. When the table record has the same kind,
        // the player's count must also reach that record's requiredCount. Zero IDs are skipped.
        for (int i = 0; i < missionRecord.dwMatIDList.Count; i++)
	    {
		    if(missionRecord.dwMatIDList[i] == 0)
		    {
			    continue;
		    }
		
		    PlayerMissionData playerItem = Main.gLocalPlayer.GetRecord(missionRecord.dwMatIDList[i]);
		    if(playerItem == null)
		    {
                return false;
		    }
		
		    MissionRecord itemRcd = Main.gGlobal.gameMD.missionTable.GetRecord(missionRecord.dwMatIDList[i]);
		    if(itemRcd != null && itemRcd.kind == missionRecord.kind && playerItem.count < itemRcd.requiredCount)
		    {
                return false;
		    }
	    }
		
		return true;
	}
	
	public void SetMissionEnable(bool isActive)
	{
		buttonDoQuest.enabled = isActive;
	}
}
