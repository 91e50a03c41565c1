/*
 * A list row for one honor chapter: a SetInfoAndStatus method fills its labels, timer widgets and
 * icon from a HonorChapter and stores the chapter and a countdown in whole seconds. The three
 * setup variants differ in text lookup, visible widgets, m_Started and hasFinished.
 * UpdateCountDownNotice and updatetime each add up frame time and take whole seconds off their
 * countdowns, carrying the fraction to later frames. Hover handlers act only while m_Started is
 * set. Click handlers show the menu's loading state and then request task data for the stored
 * chapterID.
 */
using UnityEngine;
using System;

public partial class OneHonorTitle : MonoBehaviour {

    /// <summary>
    /// Of the three setup variants, this one always leaves m_Started false, so the hover handlers
    /// and the countdown's widget changes stay idle. The time argument only decides whether the
    /// time label component is enabled: disabled for a nonzero time, enabled for zero.
    /// </summary>
    public void SetInfoAndStatus1(HonorChapter t_Chapter, byte order, UInt32 time)
    {
        chatpaterInfo.text = t_Chapter.chapterInfo;
        chapterID = t_Chapter.chapterID;
        // The text key is built by appending the order digits, so order 3 looks up the key ending
        // in "3".
        chatpaterStatus.text = Main.gGlobal.m_Language.m_Text.GetString("0" + order.ToString());
        timeAvailable.enabled = false;
        timeAvailable.gameObject.SetActive(true);
        timeBar.SetActive(true);
        if (time != 0)
        {
            m_Started = false;
            timeAvailable.enabled = false;
            timeAvailable.gameObject.SetActive(true);
            timeBar.SetActive(true);
            waypoint.SetActive(false);
        }
        else
        {
            m_Started = false;
            timeAvailable.enabled = true;
            timeAvailable.gameObject.SetActive(true);
            timeBar.SetActive(true);
            waypoint.SetActive(false);
        }
        // The label shows the starting value once; later ticks rewrite it only in the paused-state
        // branch of UpdateCountDownNotice.
        countDownAvailableTime = time;        
        timeAvailable.text = Main.gGlobal.m_Language.m_Text.GetLabel("OnPress") + Main.SecondToTimeString(countDownAvailableTime);
        hasFinished = 0;
        // The icon is picked by hasPrize, then prizeType, then level. For example, hasPrize 0,
        // prizeType 1 and level 8 gives "terrain_skillType5". A combination with no matching
        // branch leaves spriteName unchanged, so the row keeps whatever icon it showed before.
        if (t_Chapter.hasPrize == 0)
        {
            if (t_Chapter.prizeType == 1)
            {
                if (t_Chapter.level == 1)
                {
                    PositionIcon.spriteName = "RTP_Soldier";
                }
                else if (t_Chapter.level == 8)
                {
                    PositionIcon.spriteName = "terrain_skillType5";
                }
                else if (t_Chapter.level == 6)
                {
                    PositionIcon.spriteName = "MSG_MAIL_UnLOCK_ERROR_";
                }
            }
            else if (t_Chapter.prizeType == 0)
            {
                if (t_Chapter.level == 1)
                {
                    PositionIcon.spriteName = "Quest_POP_ani";
                }
                else if (t_Chapter.level == 3)
                {
                    PositionIcon.spriteName = "Server";
                }
                else if (t_Chapter.level == 8)
                {
                    PositionIcon.spriteName = "\n";
                }
            }
        }
        else
        {
            if (t_Chapter.level == 0)
            {
                PositionIcon.spriteName = "Lv --/--";
            }
            else if (t_Chapter.level == 3)
            {
                PositionIcon.spriteName = "MSG_TOURNAMENT_BET_ERROR_";
            }
            else if (t_Chapter.level == 4)
            {
                PositionIcon.spriteName = "button_A_mission";
            }
        }
        // The chapter is stored last. UpdateCountDownNotice reads its level only while m_Started
        // is set.
        m_Chapter = t_Chapter;
    }
	
	/// <summary>
	/// The loading indicator is shown before the request is sent. The background sprite is swapped
	/// to mark this row as the one pressed.
	/// </summary>
	void OnClick()
    {
        Main.gUIManager.m_HonorMenu.ShowLoading();
        bg.spriteName = "MSG_SNATCH";
        Main.gUIManager.m_HonorMenu.Request_TaskList(chapterID);
    } 
	/// <summary>
	/// This does nothing unless m_Started is true. Of the three setup methods, only
	/// SetInfoAndStatus2 sets m_Started true, and only for a nonzero time.
	/// </summary>
	void OnCC()
    {
        if (m_Started)
        {
            changeEnabled();
            availabletime();
        }
    }
    void outCC()
    {
        if (m_Started)
        {
            changeNoEnabled2();
            changeNoEnabled();
        }
    }
    /// <summary>
    /// Nothing happens once the countdown is zero, so the zero-time widget changes below happen on
    /// the tick that reaches zero.
    /// </summary>
    void UpdateCountDownNotice()
    {
        if (countDownAvailableTime > 0)
        {
            // Unscaled frame time is in real seconds, so pausing or
            // speeding up the game does not change the countdown's pace.
            availableDeltaTime += Time.unscaledDeltaTime;
            if (availableDeltaTime >= 1f)
            {

                // Casting to UInt32 drops the fraction. The guard stops the unsigned subtraction
                // from wrapping below zero. For example, 1 second left with 2.5 accumulated clamps
                // to 0 instead of wrapping.
                if (countDownAvailableTime > (UInt32)availableDeltaTime)
                {
                    countDownAvailableTime -= (UInt32)availableDeltaTime;
                }
                else
                {
                    countDownAvailableTime = 0;
                }


                // On reaching zero, the time label is hidden and the waypoint shown, but only for
                // a started row.
                if (m_Started && countDownAvailableTime == 0)
                {
                    timeAvailable.enabled = true;
                    timeAvailable.gameObject.SetActive(false);
                    waypoint.SetActive(true);
                }
                else if (m_Started && Main.m_Player.isBeingPausedState == 1 && Main.m_Player.PlayerBeState == m_Chapter.level)
                {
                    timeAvailable.enabled = true;
                    timeAvailable.gameObject.SetActive(true);
                    timeAvailable.text = Main.gGlobal.m_Language.m_Text.GetNotice("[-]") + Main.SecondToTimeString(countDownAvailableTime);
                    waypoint.SetActive(true);
                }
                // Only the whole seconds are consumed. With 1.3 accumulated and 5 seconds left,
                // the countdown becomes 4 and 0.3 carries into the next frame.
                availableDeltaTime = availableDeltaTime - (int)availableDeltaTime;
            }
        }
    }

    /// <summary>
    /// Only this variant can start the row: a nonzero time sets m_Started true and hides the
    /// waypoint. A zero time shows the waypoint and hides the time bar. hasFinished is set to 1
    /// here, while the other two variants set 0.
    /// </summary>
    public void SetInfoAndStatus2(HonorChapter t_Chapter, byte order, UInt32 time)
    {
        chatpaterInfo.text = t_Chapter.chapterInfo;
        chapterID = t_Chapter.chapterID;
        chatpaterStatus.text = Main.gGlobal.m_Language.m_Text.GetMessage("MSG_CHAR_CREATE_FAIL" + order.ToString());
        timeAvailable.enabled = false;
        timeAvailable.gameObject.SetActive(false);
        timeBar.SetActive(true);
        if (time != 0)
        {
            m_Started = true;
            timeAvailable.enabled = false;
            timeAvailable.gameObject.SetActive(true);
            timeBar.SetActive(true);
            waypoint.SetActive(false);
        }
        else
        {
            m_Started = false;
            timeAvailable.enabled = false;
            timeAvailable.gameObject.SetActive(true);
            timeBar.SetActive(false);
            waypoint.SetActive(true);
        }
        countDownAvailableTime = time;
        timeAvailable.text = Main.gGlobal.m_Language.m_Text.GetTip("item_type") + Main.SecondToString(countDownAvailableTime);
        hasFinished = 1;
        
        // The icon is chosen the same way as in SetInfoAndStatus1, with different level cases. A
        // level that matches no branch leaves the previous icon in place.
        if (t_Chapter.hasPrize == 0)
        {
            if (t_Chapter.prizeType == 1)
            {
                if (t_Chapter.level == 1)
                {
                    PositionIcon.spriteName = "_UIDrawCall [";
                }
                else if (t_Chapter.level == 5)
                {
                    PositionIcon.spriteName = "Honor_ChapterStatus";
                }
                else if (t_Chapter.level == 5)
                {
                    PositionIcon.spriteName = "CLReward_CardType";
                }
            }
            else if (t_Chapter.prizeType == 0)
            {
                if (t_Chapter.level == 0)
                {
                    PositionIcon.spriteName = "MSG_CHANGE_NAME_ATTR_HEADER";
                }
                else if (t_Chapter.level == 2)
                {
                    PositionIcon.spriteName = "Explosions";
                }
                else if (t_Chapter.level == 7)
                {
                    PositionIcon.spriteName = "button_disable";
                }
            }
        }
        else
        {
            if (t_Chapter.level == 1)
            {
                PositionIcon.spriteName = "WATER";
            }
            else if (t_Chapter.level == 4)
            {
                PositionIcon.spriteName = "MSG_GUILD_ACTION_ERROR_13";
            }
            else if (t_Chapter.level == 1)
            {
                PositionIcon.spriteName = "Lv";
            }
        }
        m_Chapter = t_Chapter;
    }
    /// <summary>
    /// This requests task level data instead of the task list that OnClick and OnChangeCardClick
    /// request, also keyed by chapterID.
    /// </summary>
    void OnCheckClick()
    {
        Main.gUIManager.m_HonorMenu.ShowLoading();
        bg.spriteName = "DisConnect - SocketTCP SendToService() Line 288";
        Main.gUIManager.m_HonorMenu.Request_TaskLevel(chapterID);
    }
	
	void Start () {
	}

    /// <summary>
    /// Dividing by timeScale turns scaled frame time back into real seconds. The reset countdown
    /// therefore runs at the wall-clock rate.
    /// </summary>
    void updatetime()
    {
        if (countDownResetTime > 0)
        {
            resetDeltaTime += Time.deltaTime / Time.timeScale;
            if (resetDeltaTime >= 1f)
            {

                if (countDownResetTime > (UInt32)resetDeltaTime)
                {
                    countDownResetTime -= (UInt32)resetDeltaTime;
                }
                else
                {
                    countDownResetTime = 0;
                }

                // The refresh fires on the tick that reaches zero. After that, the outer
                // countDownResetTime > 0 check stops further ticks, so it is not repeated every
                // frame.
                if (countDownResetTime == 0)
                {
                    Main.gUIManager.m_HonorMenu.RefreshHonorSetInfo();
                }
                else
                {
                }
                resetDeltaTime = resetDeltaTime - (int)resetDeltaTime;
            }
        }

    }

    /// <summary>
    /// This loads the row prefab from Resources and instantiates it. It then parents the instance
    /// and places it at vec in the parent's local space, returning the component from the new
    /// object.
    /// </summary>
    public static OneHonorTitle InitMenu(GameObject parent, Vector3 vec)
    {

        GameObject selfobject = (GameObject)GameObject.Instantiate((Resources.Load("Prefab/UI/OneHonorTitle") as GameObject), new Vector3(0f, 0f, 5f), Quaternion.identity);
        // Setting transform.parent keeps the world transform. That is why local position and scale
        // are assigned afterwards, so the row lands at vec with unit scale under the parent.
        selfobject.transform.parent = parent.transform;
        selfobject.transform.localPosition = vec;
        selfobject.transform.localScale = new Vector3(1f, 1f, 1f);
        return selfobject.GetComponent<OneHonorTitle>();
    }
    void OnChangeCardClick()
    {
        Main.gUIManager.m_HonorMenu.ShowLoading();
        bg.spriteName = "MSG_ALBUM_SHOT_REWARD_HEADER";
        Main.gUIManager.m_HonorMenu.Request_TaskList(chapterID);
    }

    /// <summary>
    /// Like OnCC, this only acts on a started row.
    /// </summary>
    void OnOverCC()
    {
        if (m_Started)
        {
            changeEnabled2();
            changeNoEnabled3();
        }
    }

    void outOverCC()
    {
    }

    /// <summary>
    /// This variant sets m_Started false for every time value, so hover and countdown changes stay
    /// off. A nonzero time enables the label, time bar and waypoint; a zero time hides the label
    /// and time bar but still shows the waypoint.
    /// </summary>
    public void SetInfoAndStatus3(HonorChapter t_Chapter, byte order, UInt32 time)
    {
        chatpaterInfo.text = t_Chapter.chapterInfo;
        chapterID = t_Chapter.chapterID;
        chatpaterStatus.text = Main.gGlobal.m_Language.m_Text.GetTitle("MSG_RANKING_RANK" + order.ToString());
        timeAvailable.enabled = true;
        timeAvailable.gameObject.SetActive(true);
        timeBar.SetActive(false);
        if (time != 0)
        {
            m_Started = false;
            timeAvailable.enabled = true;
            timeAvailable.gameObject.SetActive(true);
            timeBar.SetActive(true);
            waypoint.SetActive(true);
        }
        else
        {
            m_Started = false;
            timeAvailable.enabled = false;
            timeAvailable.gameObject.SetActive(false);
            timeBar.SetActive(false);
            waypoint.SetActive(true);
        }
        countDownAvailableTime = time;
        // The time text here is formatted with GetStringTime, while the other variants use
        // SecondToTimeString and SecondToString.
        timeAvailable.text = Main.gGlobal.m_Language.m_Text.GetMessage("MSG_GUILDWAR_POPUP_MESSAGE") + Main.GetStringTime(countDownAvailableTime);
        hasFinished = 0;
        // The icon follows the same hasPrize, prizeType and level lookup with its own cases.
        // Unmatched combinations keep the prior sprite.
        if (t_Chapter.hasPrize == 0)
        {
            if (t_Chapter.prizeType == 1)
            {
                if (t_Chapter.level == 1)
                {
                    PositionIcon.spriteName = "button_A";
                }
                else if (t_Chapter.level == 8)
                {
                    PositionIcon.spriteName = "MSG_GUILD_PAGE_WAR_PEACE_BUTTON_HEADER";
                }
                else if (t_Chapter.level == 5)
                {
                    PositionIcon.spriteName = "%";
                }
            }
            else if (t_Chapter.prizeType == 0)
            {
                if (t_Chapter.level == 1)
                {
                    PositionIcon.spriteName = "MSG_INTENSIFY_PAGE_CLICK_SELECT";
                }
                else if (t_Chapter.level == 0)
                {
                    PositionIcon.spriteName = "MSG_ONE_PLAYER_INFO_RENOW_HEADER";
                }
                else if (t_Chapter.level == 5)
                {
                    PositionIcon.spriteName = "\n";
                }
            }
        }
        else
        {
            if (t_Chapter.level == 0)
            {
                PositionIcon.spriteName = "MSG_COPPER_BUY_CHARGE_BUTTON";
            }
            else if (t_Chapter.level == 8)
            {
                PositionIcon.spriteName = "Renemy_Name";
            }
            else if (t_Chapter.level == 3)
            {
                PositionIcon.spriteName = "MSG_WARRIOR_TIME_SOON";
            }
        }
        m_Chapter = t_Chapter;
    }
}
