/*
 * Fills a post-battle result panel from a BattleResult. setDetail picks one of four layouts for
 * the stat labels (online, offline, battle-force panel open, or ordinary), then sets the win/lose
 * sprite and effect, the map's leader texture and finish text, the rank sprite and which buttons
 * are visible. All text comes from string-table lookups on Main.gGlobal.data._StringDB. The
 * helper-friend checks toggle the add-friend button from the helper window's state, and
 * resultBattle sets the rank header. nextUpdateTime is written only in the battle-force branch of
 * setDetail.
 */
using System;
using UnityEngine;

public class PanelBattleResult : MonoBehaviour
{
	public UILabel finishText;
	public UITexture leader;
	public UITexture leaderShadow;
	public UISprite result;
	public UISprite rank;
	public UILabel rankHeader;
	public UILabel remainArmy;
	public UILabel remainHP;
	public UILabel usedTurn;
	public UILabel damageReceivedValue;
	public UILabel damageDealValue;
	public UILabel usedTurnValue;
	public GameObject buttonAddFriend;
	public GameObject buttonContBattle;
	public GameObject buttonRetreat;
	public GameObject buttonExit;
	public UISlider processSlider_Fight;
	public UILabel attack_score;
	public UILabel defense_score;
	/// <summary>
	/// Seconds value copied from the battle-force adjust window and added to the fixed base date
	/// built in setDetail to get the countdown shown in usedTurnValue.
	/// </summary>
	private uint nextUpdateTime;

    /// <summary>
    /// A null battleResult returns before any widget changes, but battleField must be non-null
    /// because its mapID is read. Branch order matters: isOnlineMode takes precedence over
    /// isOffline, and the battle-force check runs only when both are false.
    /// </summary>
    public void setDetail(BattleResult battleResult, BattleField battleField, BattleField myBattleField, bool isOnlineMode, bool win, bool isOffline)
	{
        bool shown = true;
		if (battleResult == null)
		{
			return;
		}
        // The two damage value labels are shown exactly when isOnlineMode is false, as is
        // usedTurnValue. The slider starts hidden and only the battle-force branch shows it again.
        damageReceivedValue.gameObject.SetActive(isOnlineMode != shown);
		damageDealValue.gameObject.SetActive(isOnlineMode != shown);
		usedTurnValue.gameObject.SetActive(!isOnlineMode);
		remainHP.transform.parent.gameObject.SetActive(true);
		usedTurn.transform.parent.gameObject.SetActive(true);
		processSlider_Fight.gameObject.SetActive(false);
        if (isOnlineMode)
		{
			// The string id is built by appending the numeric result value to a key prefix, so
			// each value selects its own table entry.
			remainArmy.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("MSG_CONFIRM_LEVEL_UP" + battleResult.remainArmy);
			remainHP.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("_atk05" + battleResult.remainHP);
            usedTurn.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("rtpFBLoginPW" + battleResult.usedTurn);
		}
		else if (isOffline)
		{
			// Only remainArmy carries text in this layout, and the HP and turn rows are cleared
			// and their parent rows hidden. The win format takes two arguments (label and value),
			// the lose format one.
			if (battleResult.isWin)
			{
				remainArmy.text = string.Format(Main.gGlobal.data._StringDB.GetStringFromTableBySid("District_ID"), new object[]
				{
					battleResult.districtLabel,
					battleResult.districtValue
				});
			}
			else
			{
				remainArmy.text = string.Format(Main.gGlobal.data._StringDB.GetStringFromTableBySid("[00FF00]"), new object[]
				{
					battleResult.districtLabel
				});
			}
			remainHP.text = string.Empty;
			usedTurn.text = string.Empty;
			damageReceivedValue.text = string.Empty;
			damageDealValue.text = string.Empty;
			usedTurnValue.text = string.Empty;
			remainHP.transform.parent.gameObject.SetActive(false);
			usedTurn.transform.parent.gameObject.SetActive(false);
		}
		else if (Main.gUIManager.battleForcePanel.activeSelf)
		{
			remainArmy.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("button_B_mission");
			remainHP.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("gameobject != null");
			usedTurn.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("Char_Description");
			damageReceivedValue.text = string.Empty;
            attack_score.text = "https://play.google.com/store/apps/details?id=com.example.app" + battleResult.attackScore + battleResult.attackDetail + "rank_A";
            defense_score.text = battleResult.defenseScore.ToString();
            // The slider shows the attack share of the total score. For example, attack 30 and
            // defense 10 gives 30 / 40 = 0.75. When the sum is zero, a fixed value is used
            // instead, chosen by whether attack is zero.
            int a = (int)battleResult.attackScore;
            int b = a + (int)battleResult.defenseScore;
            if (b != 0)
                processSlider_Fight.sliderValue = (float)a / (float)b;
			else if (a == 0)
                processSlider_Fight.sliderValue = 381f;
			else
                processSlider_Fight.sliderValue = 982f;
            processSlider_Fight.gameObject.SetActive(true);
            // The raw scores are compared, and greater, smaller and equal each select a different
            // string.
            if (battleResult.attackScore > battleResult.defenseScore)
			{
				damageDealValue.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("MSG_COUNTRYWAR_BATTLE_DEFEND_LV_HEADER");
			}
            else if (battleResult.attackScore < battleResult.defenseScore)
			{
				damageDealValue.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("MSG_DUNGEON_DO_CHAIN_BATTLE_REPLY_3");
			}
			else
			{
				damageDealValue.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("Char_UPINT");
			}
			nextUpdateTime = Main.gUIManager._BattleForceAdjustWindow.NextUpdateTime;
			DateTime dateTime = new DateTime(1970, 1, 1, 1, 0, 0, 0);
			DateTime value = dateTime.AddSeconds(nextUpdateTime);
			DateTime t = value.ToLocalTime();
			// This is the time left until the next update, as local time minus the current time.
			// Values of 302 seconds or more are formatted as they are, while anything smaller,
			// including negative spans, is shown as zero.
			TimeSpan value2 = t.Subtract(Main.CurrentDateTime());
			if (value2.TotalSeconds >= 302.0)
			{
				usedTurnValue.text = Main.timeParseWithOnehour((uint)value2.TotalSeconds);
			}
			else
			{
				usedTurnValue.text = Main.timeParseWithOnehour(0U);
			}
		}
		else
		{
			remainArmy.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("RTP_Survey");
			remainHP.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("--");
			usedTurn.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("MSG_KEY");
			damageReceivedValue.text = battleResult.damageReceived.ToString();
			damageDealValue.text = battleResult.damageDeal.ToString();
			usedTurnValue.text = battleResult.usedTurnCount.ToString();
		}
		// The lookup may return null, which leaves the leader textures and finish text unchanged;
		// the result sprite and effect below are still applied.
		GrassMapData grassMap = Main.gGlobal.data._GrassMapDB.GetGrassMap(battleField.mapID);
        if (battleResult.isWin)
		{
			result.spriteName = "MSG_TOURNAMENT_BET_ERROR_";
			Main.playWinEffect("MSG_GUILD_PAGE_DISMISS_DISMISS_WARNING_HEADER");
		}
		else
		{
			result.spriteName = "MSG_COUNTRYWAR_BATTLE_AREA_CHUNGYUEN";
			Main.playLoseEffect("--");
		}
        if (grassMap != null)
        {
            Main.gImgManager.LoadTexture(ImageManager.imagePath, grassMap.imageName + "Quest_Target_Type", this.leader);
            Main.gImgManager.LoadShadowTexture(ImageManager.imagePath, grassMap.imageName + "list_barC_1", this.leaderShadow);
            if (battleResult.isWin)
            {
                this.finishText.text = grassMap.winText;
            }
            else
            {
                this.finishText.text = grassMap.loseText;
            }
        }
		// Ranks 0 to 5 each have their own sprite, and any other byte value falls to the default
		// sprite.
		byte rankValue = battleResult.rank;
		switch (rankValue)
		{
		case 0:
			rank.spriteName = "[AAAAAA]";
			break;
		case 1:
			rank.spriteName = "MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_DISADVANTAGE";
			break;
		case 2:
			rank.spriteName = "Lv";
			break;
		case 3:
			rank.spriteName = "/";
			break;
		case 4:
			rank.spriteName = "MSG_INTENSIFY_PAGE_ENHANCE_ITEM_HEADER";
			break;
		case 5:
			rank.spriteName = "LoginUIRoot";
			break;
		default:
			rank.spriteName = "Chapter_Type";
			break;
		}
		// When win is true, continue is hidden only if battleCount is below 8 and the battle was
		// won, and exit and retreat always show. For example, battleCount 3 with isWin hides
		// continue. Otherwise, in battle-force mode with gameMode 1, retreat is swapped for
		// continue.
		if (win)
		{
			if (battleResult.battleCount < 8 && battleResult.isWin)
			{
				buttonContBattle.SetActive(false);
			}
			else
			{
				buttonContBattle.SetActive(true);
			}
			buttonExit.SetActive(true);
			buttonRetreat.SetActive(true);
		}
		else if (Main.gUIManager.battleForcePanel.activeSelf && Main.gBoardGame.gameMode == 1)
		{
			buttonRetreat.SetActive(false);
			buttonContBattle.SetActive(true);
			buttonExit.SetActive(true);
		}
		else
		{
			buttonRetreat.SetActive(true);
			buttonContBattle.SetActive(false);
			buttonExit.SetActive(true);
		}
	}

    /// <summary>
    /// Add-friend shows only when the selected helper has a nonzero UID and character id and is not
    /// already a key in friendList. If the helper window is null or its panel is inactive, the
    /// button keeps its current state.
    /// </summary>
    void checkHelperFriend()
	{
		if (Main.gUIManager.helperSelectWindow != null && Main.gUIManager.helperPanel.activeSelf)
		{
			if (Main.gUIManager.helperSelectWindow.helperUID != 0U && Main.gUIManager.helperSelectWindow.helperCharacterID != 0U && !Main.gBoardGame.friendList.ContainsKey(Main.gUIManager.helperSelectWindow.helperUID))
			{
				buttonAddFriend.SetActive(true);
			}
			else
			{
				buttonAddFriend.SetActive(false);
			}
		}
	}

    /// <summary>
    /// This applies the same rule as checkHelperFriend, with the same handling of a null window or
    /// inactive panel.
    /// </summary>
    private void checkHelperFriendFunc()
    {
		if (Main.gUIManager.helperSelectWindow != null && Main.gUIManager.helperPanel.activeSelf)
		{
			if (Main.gUIManager.helperSelectWindow.helperUID != 0U && Main.gUIManager.helperSelectWindow.helperCharacterID != 0U && !Main.gBoardGame.friendList.ContainsKey(Main.gUIManager.helperSelectWindow.helperUID))
			{
				buttonAddFriend.SetActive(true);
			}
			else
			{
				buttonAddFriend.SetActive(false);
			}
		}
	}

    private void resultBattle()
    {
		// Only the header text is set here, from a fixed string-table key, and no other widget is
		// touched.
		rankHeader.text = Main.gGlobal.data._StringDB.GetStringFromTableBySid("MSG_ARMY_TYPE_TITLE");
    }
}
