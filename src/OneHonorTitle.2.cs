/*
 * Drives one chapter entry in a tower list, built on Unity's MonoBehaviour. OneChatpaterSet fills
 * the labels, timer widgets and icon from a chapter record and stores that record; SetWaypoint and
 * Second_Fun later read its objGetT to compare against the tower scores and the active floor in
 * Main.SuperTowerTime, so OneChatpaterSet must run first. Three countdown methods add frame time
 * to an accumulator and settle whole seconds once a threshold is reached. The two RunFinished
 * methods do nothing until OneChatpaterSet has raised the shared flag.
 */
using UnityEngine;

public partial class OneHonorTitle : MonoBehaviour
{
	public void SetWaypoint()
	{
		// Reads the score at the stored chapter's objGetT and the score four slots later, then
		// adds the two to get the total used as the divisor.
		int playerNumber = (int)Main.gUIManager.tabTower.TowerVSScore[(int)ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.objGetT];
		int opponentNumber = playerNumber + (int)Main.gUIManager.tabTower.TowerVSScore[(int)ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.objGetT + 4];
		// The share starts at 1, so a player score with a zero total counts as winning. Two zero
		// scores give 0.5, the neutral case. For example, scores 3 and 1 give 3/4 = 0.75, which
		// picks the first sprite below.
		float percent = 1f;
		if (opponentNumber != 0)
		{
			percent = (float)playerNumber / (float)opponentNumber;
		}
		else
		{
			if (playerNumber == 0)
			{
				percent = 0.5f;
			}
		}
		// TowerVSFront is offset by one when indexing waypointBase, so waypointBase needs at least
		// one more slot than the largest front value.
		Flash.transform.position = waypointBase[Main.gUIManager.tabTower.TowerVSFront[(int)ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.objGetT]+1].position;
		Point.transform.position = waypointBase[Main.gUIManager.tabTower.TowerVSFront[(int)ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.objGetT]+1].position;
		// sprite color
		Point.spriteName = percent > 0.5f ? "light_g" : percent<0.5f?"light_r":"light_y";
		// These four guild-war states hide every timer widget and the waypoint, whatever the
		// SuperTowerTime state is.
		if (Main.gUIManager.tabTower.GuildWarState == PanelGuildWar.GUILDWAR_STATE_ENUM.GW_STATE_BUILD
		    || Main.gUIManager.tabTower.GuildWarState == PanelGuildWar.GUILDWAR_STATE_ENUM.GW_STATE_READY
		    || Main.gUIManager.tabTower.GuildWarState == PanelGuildWar.GUILDWAR_STATE_ENUM.GW_STATE_REST
		    || Main.gUIManager.tabTower.GuildWarState == PanelGuildWar.GUILDWAR_STATE_ENUM.GW_STATE_END)
		{
			timeBar.SetActive(false);
			timeAvailable.enabled = false;
			timeAvailable.gameObject.SetActive(false);
			waypoint.SetActive(false);
		}
		else if (Main.SuperTowerTime.actived == 0)
		{
			//未开始
			timeAvailable.enabled = false;
			timeAvailable.gameObject.SetActive(false);
			waypoint.SetActive(true);
		}
		else if (Main.SuperTowerTime.actived == 1 && Main.SuperTowerTime.actedFloor == ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.objGetT)

		{
			timeAvailable.enabled = true;
			timeAvailable.gameObject.SetActive(true);
			waypoint.SetActive(false);
		}
		else if (Main.SuperTowerTime.actived == 1 && Main.SuperTowerTime.actedFloor != ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.objGetT)
		{
			//本层关闭
			timeAvailable.enabled = false;
			timeAvailable.gameObject.SetActive(false);
			waypoint.SetActive(true);
		}
		// NextUpdateTime is taken as seconds since the Unix epoch and converted to local time
		// before the difference is taken. A time already in the past leaves countDownAvailableTime
		// unchanged.
		System.DateTime systime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gUIManager.tabTower.NextUpdateTime).ToLocalTime();
		System.TimeSpan cha = systime.Subtract(Main.CurrentDateTime());
		if (cha.TotalSeconds > 0)
        {
			countDownAvailableTime = (uint)cha.TotalSeconds;
		}
	}

	void RunFinishedChecks()
	{
		if (ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ)
		{
			CheckStatus();
			CheckIcon();
		}
	}

	/// <summary>
	/// Returns true when the chapter is missing, when guildTitle is 0, when guildTitle is 1 and
	/// sweep_count is 0, or when guildTitle is any other value. Otherwise it returns false. Each
	/// key is built by appending a number to a base string.
	/// </summary>
	public bool TitleStatusSet()
	{
		OneChapterInfo info = Main.gGlobal.gameData.bossTable.GetChapterInfo(chapterID);
		if (info != null && info.guildTitle == 0)
		{
			chatpaterStatus.text = Main.gGlobal.gameData.language.GetString("bar_bg" + info.guildTitle.ToString());
			return true;
		}
		if (info != null && info.guildTitle == 1)
		{
			if (info.sweep_count == 0)
			{
				chatpaterStatus.text = Main.gGlobal.gameData.language.GetString("label" + info.guildTitle.ToString());
				return true;
			}
			// The label is chosen for the floor that is currently active, or for the case where no
			// floor is active at all.
			if (info.objGetT == Main.SuperTowerTime.actedFloor || Main.SuperTowerTime.actived == 0)
			{
				chatpaterStatus.text = Main.gGlobal.gameData.language.GetString("item_SellKprice" + info.guildTitle.ToString());
				return false;
			}
			chatpaterStatus.text = Main.gGlobal.gameData.language.GetString("MSG_CARD_SORT_BUTTON_SELECT" + 0.ToString());
			ʌʌʋʍʌʌʍʊʌʊʊʌʍʌʋʋʊʍʌʌʋʌʊ = Main.gGlobal.gameData.language.GetString(">");
			return false;
		}
		return true;
	}

	/// <summary>
	/// Dividing by Time.timeScale removes game-speed scaling from the frame time. Whole seconds are
	/// settled in one step only after 663 have built up. With 663.4 accumulated and 1000 remaining,
	/// 337 remain and the 0.4 fraction is carried forward.
	/// </summary>
	void Base_Run()
	{	
		if (countDownResetTime > 0)
		{
			resetDeltaTime += Time.deltaTime/Time.timeScale;
			if (resetDeltaTime >= 663f)
			{
				// Clamps to zero rather than letting the unsigned subtraction wrap past zero.
				if (countDownResetTime > (uint)resetDeltaTime)
				{
					countDownResetTime -= (uint)resetDeltaTime;
				}
				else
				{
					countDownResetTime = 0;
				}
				
				if (countDownResetTime == 0)
				{
					
					Main.gUIManager.tabAttri.ResetPlayer();
				}
				else
				{
					
				}
				resetDeltaTime = resetDeltaTime - (int)resetDeltaTime;
			}
		}
	}
	
	/// <summary>
	/// Works the same way as Base_Run but uses a threshold of 614, and on reaching zero it calls
	/// AddAttriRefresh instead of ResetPlayer.
	/// </summary>
	void Second_Run()
	{	
		if (countDownResetTime > 0)
		{
			resetDeltaTime += Time.deltaTime/Time.timeScale;
			//deltaTime的单位是秒
			if (resetDeltaTime >= 614f)
			{
				if (countDownResetTime > (uint)resetDeltaTime)
				{
					countDownResetTime -= (uint)resetDeltaTime;
				}
				else
				{
					countDownResetTime = 0;
				}
				
				if (countDownResetTime == 0)
				{						
					Main.gUIManager.tabAttri.AddAttriRefresh();
				}
				else
				{
				}
				resetDeltaTime = resetDeltaTime - (int)resetDeltaTime;
			}
		}
	}
	
	
	public void OneChatpaterSet(OneChapterInfo chapterinfo, byte data, uint next_reset_time)
	{
	
		chatpaterInfo.text = chapterinfo.chapterName;
		chapterID = chapterinfo.chapterId;
		chatpaterStatus.text = Main.gGlobal.gameData.language.GetString("MSG_RANKING_PAGE_SELF_POINT_HEADER" + data.ToString());
		timeAvailable.enabled = false;
		timeAvailable.gameObject.SetActive(true);
		timeBar.SetActive(false);
		// A nonzero reset time hides the timer widgets and the waypoint, and zero shows them. Both
		// branches raise the flag that enables the RunFinished methods.
		if (next_reset_time != 0)
		{
			ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ = true;
			timeAvailable.enabled = false;
			timeAvailable.gameObject.SetActive(false);
			timeBar.SetActive(false);
			waypoint.SetActive(false);
		}
		else
		{
			ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ = true;
			timeAvailable.enabled = false;
			timeAvailable.gameObject.SetActive(true);
			timeBar.SetActive(true);
			waypoint.SetActive(true);
		}


		countDownAvailableTime = next_reset_time;

		timeAvailable.text = Main.gGlobal.gameData.language.GetString("Prefab/Effect/") + Main.SecondToTimeString(countDownAvailableTime);
		
		hasFinished = 1;
		// Which icon is used depends on sweep_count, attack_pWin and objGetT. A combination that
		// matches no branch leaves the previous sprite in place.
		if (chapterinfo.sweep_count == 0)
		{
			if (chapterinfo.attack_pWin == 0)
            {
				if (chapterinfo.objGetT == 1)
                {
					PositionIcon.spriteName = "MSG_CHAR_CREATE_ACCT_NICKNAME_INVALID";
				}
                else if (chapterinfo.objGetT == 3)
                {
					PositionIcon.spriteName = "/";
				}
                else if (chapterinfo.objGetT == 4)
                {
					PositionIcon.spriteName = "nid";
				}
			}
            else if(chapterinfo.attack_pWin == 0)
            {
				if (chapterinfo.objGetT == 0)
                {
					PositionIcon.spriteName = "/";
				}
                else if (chapterinfo.objGetT == 7)
                {
					PositionIcon.spriteName = "Reward_card";
				}
                else if (chapterinfo.objGetT == 7)
                {
					PositionIcon.spriteName = "MSG_INTENSIFY_PAGE_REQUEST";
				}
			}
		}
        else
        {
			if (chapterinfo.objGetT == 0)
			{
				PositionIcon.spriteName = "dulpucate key";
			}
			else if (chapterinfo.objGetT == 2)
			{
				PositionIcon.spriteName = "MSG_PVP_PREDICT_PVP_WON_CARD_GET_DESC";
			}
			else if (chapterinfo.objGetT == 1)
			{
				PositionIcon.spriteName = "item_UpHP";
			}
		}
		

		// The record is stored last; SetWaypoint and Second_Fun read objGetT from it.
		ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ = chapterinfo;
	}
	
	
	
	/// <summary>
	/// Mirrors TitleStatusSet but uses different keys and returns. It gives false for guildTitle 0
	/// and for the first two guildTitle 1 cases. It gives true for the remaining guildTitle 1 case,
	/// other titles and a missing chapter.
	/// </summary>
	public bool TitleTalkSet()
	{
		OneChapterInfo info = Main.gGlobal.gameData.bossTable.GetChapterInfo(chapterID);
		if (info != null)
		{
			if (info.guildTitle == 0)
			{
				chatpaterStatus.text = Main.gGlobal.gameData.language.GetString("MSG_REGISTER_HEADER_1" + info.guildTitle.ToString());
				return false;
			}
			else if (info.guildTitle == 1)
			{
				if (info.sweep_count == 0)
				{
					chatpaterStatus.text = Main.gGlobal.gameData.language.GetString("MSG_CARD_PAGE_CURRENT_SORT_CONDITION" + info.guildTitle.ToString());
					return false;
				}
				else if (info.objGetT == Main.SuperTowerTime.actedFloor || Main.SuperTowerTime.actived == 0)
				{
					chatpaterStatus.text = Main.gGlobal.gameData.language.GetString("town" + info.guildTitle.ToString());
					return false;
				}
				else
				{
					chatpaterStatus.text = Main.gGlobal.gameData.language.GetString("MSG_STOP_WAR_TIME_OVERFLOW" + 1.ToString());

					ʌʌʋʍʌʌʍʊʌʊʊʌʍʌʋʋʊʍʌʌʋʌʊ = Main.gGlobal.gameData.language.GetString("%");
					return true;
				}
			}
			else
			{
				return true;
			}
		}
		else
		{
			return true;
		}
	}
	
	
	
	/// <summary>
	/// Counts down countDownAvailableTime in steps of at least 1709 accumulated seconds, using the
	/// same clamping and fraction carry as Base_Run.
	/// </summary>
	void Second_Fun()
	{
		if (countDownAvailableTime > 0)
		{
			availableDeltaTime += Time.deltaTime/Time.timeScale;
			//deltaTime的单位是秒
			if (availableDeltaTime >= 1709f)
			{
				if (countDownAvailableTime > (uint)availableDeltaTime)
				{
					countDownAvailableTime -= (uint)availableDeltaTime;
				}
				else
				{
					countDownAvailableTime = 0;
				}
				
				// Once the countdown reaches zero the waypoint is shown again. Until then, if this
				// chapter's floor is the active one, the remaining time is redrawn.
				if (ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ && countDownAvailableTime == 0)
				{
					timeAvailable.enabled = false;
					timeAvailable.gameObject.SetActive(true);
					waypoint.SetActive(true);
				}
				else if (ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ && Main.SuperTowerTime.actived == 1 && Main.SuperTowerTime.actedFloor == ʋʋʋʋʌʋʊʌʋʌʋʋʋʌʍʍʍʊʋʋʋʋʌ.objGetT)
				{
					timeAvailable.enabled = true;
					timeAvailable.gameObject.SetActive(true);
					timeAvailable.text = Main.gGlobal.gameData.language.GetString("MSG_CARD_DETAIL_ADD_ATTRI_RESET") + Main.SecondToTimeString(countDownAvailableTime);
					waypoint.SetActive(false);
				}
				availableDeltaTime = availableDeltaTime - (int)availableDeltaTime;
			}
		}
	}

	/// <summary>
	/// CheckTime and CheckWaypoint run only after OneChatpaterSet has raised the flag.
	/// </summary>
	void RunFinishedTimers()
	{
		if (ʋʋʋʍʍʋʍʊʋʋʌʊʋʊʋʊʍʊʍʊʊʊʋ)
		{
			CheckTime();
			CheckWaypoint();
		}
	}
}
