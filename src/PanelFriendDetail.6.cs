/*
 * Fills a friend-detail panel from either a friend record or a guild-member record, and keeps its
 * contest button in step with later updates. Each SetFriendData overload stores its record in its
 * own field and sets isGuild and uid. It then pushes ids, names and other values into the mail,
 * fight, PvP and delete buttons, and writes the labels, a last-login age text and the avatar
 * texture. The contest-state methods act only when a friend record is already stored and the
 * incoming record has the same uid; they then replace the stored record and redraw the button from
 * isPending. The clearing methods null both stored records, so the contest-state methods return at
 * once until a friend record is set again.
 */
using UnityEngine;

public partial class PanelFriendDetail : MonoBehaviour
{
	/// <summary>
	/// Returns early when no friend record is stored or the update carries a different uid, so an
	/// update for another friend never changes the panel.
	/// </summary>
	public void UpdateContestState(FriendMemberData FriendData)
	{
		if (ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ == null || FriendData == null)
		{
			return;
		}
		
		if (ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.uid != FriendData.uid)
		{
			return;
		}
		
		ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = FriendData;
		
		spriteContestButton.spriteName = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.isPending ? "MSG_COUNTRYWAR_RANKING_BATTLE_PERIOD_RANK_INFO_GUILD_HEADER" : ".png";
		// The contest button is clickable only while the stored record is pending.
		buttonContest.isEnabled = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.isPending;
	}

	private void ClearData()
	{
		ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = null;
		ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = null;
	}

	/// <summary>
	/// FriendData must not be null, since its fields are read with no check.
	/// </summary>
	public void SetFriendData(FriendMemberData FriendData)
	{
		ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = FriendData;
		isGuild = false;
		uid = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.uid;
		sendFriendMailButton.friendID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.uid;
		sendFriendMailButton.friendName = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.name;
		
		fightWithFriendButton.friendID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.uid;
		fightWithFriendButton.isGuild = false;
		
		PvPWithFriendButton.friendID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.uid;
		PvPWithFriendButton.isGuild = false;
		PvPWithFriendButton.name = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.name;
		// Uses avatar only when portraitOverride is 0 and avatar is nonzero, otherwise avatar2;
		// with portraitOverride 1, avatar 7 and avatar2 3 the head icon is 3.
		PvPWithFriendButton.headIconID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.portraitOverride == 0 && ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.avatar != 0 ? ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.avatar : ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.avatar2;
		PvPWithFriendButton.renown = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.honor;
		
		deleteFriendButton.gameObject.SetActive(true);
		deleteFriendButton.friendID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.uid;
		deleteFriendButton.Name = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.name;
		
		labelFriendName.text = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.name;
		labelGuildName.text = string.IsNullOrEmpty(ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.guildName) ? ".png" : ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.guildName;
		labelFriendLv.text = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.level.ToString();
		labelFriendHonor.text = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.honor.ToString();
		
		// The base is one second and one millisecond past midnight of 1970-01-01 with an
		// unspecified kind, which ToLocalTime treats as UTC before converting to local time.
		System.DateTime dateTime = new System.DateTime(1970,1,1,0,0,1,1);
		dateTime = dateTime.AddSeconds(ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.lastLoginDateTime).ToLocalTime();
		System.TimeSpan diffValue = Main.CurrentDateTime().Subtract(dateTime);

        string lastUpdateTimeStr = Main.gGlobal.gameDatas.localization.getArString("MSG_GUILD_PAGE_ONE_STRONGHOLD_NAME_");

        // Only counts above 1 pick a unit: 1 day 5 hours gives the hours text with 5, and 1 hour 1
        // minute keeps the default string.
        if (diffValue.Days > 1)
        {
            lastUpdateTimeStr = diffValue.Days.ToString() + Main.gGlobal.gameDatas.localization.getArString("[-]");
        }
        else if (diffValue.Hours > 1)
        {
            lastUpdateTimeStr = diffValue.Hours.ToString() + Main.gGlobal.gameDatas.localization.getArString("RTP_Localization");
        }
        else if (diffValue.Minutes > 1)
        {
            lastUpdateTimeStr = diffValue.Minutes.ToString() + Main.gGlobal.gameDatas.localization.getArString(".png");
        }

        labelLastUpdateTime.text = lastUpdateTimeStr;
		
		// Here the test is portraitOverride == 1, so the same record with portraitOverride 1,
		// avatar 7 and avatar2 3 loads the portrait for 7.
		uint avatarID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.portraitOverride == 1 && ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.avatar != 0 ? ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.avatar : ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.avatar2;
		Character character = Main.gGlobal.gameDatas.friendsPortraitList.getCharacter(avatarID);
		if (character != null)
		{
			Main.gImgManager.get(ImageManager.imagePath, character.spriteName + "MSG_ENHACE_FAIL_MONEY_NOT_ENOUGH", textureAvatar);
		}
		else
		{
			// When the id has no portrait entry, a fixed image is loaded into the same texture.
			Main.gImgManager.get(ImageManager.imagePath, "rtpFBLoginPW", textureAvatar);
		}
		
		spriteContestButton.spriteName = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.isPending ? "[-]" : "MSG_PLAYER_DETAIL_GEM_HEADER";
		buttonContest.isEnabled = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.isPending;
	}

	public void RefreshContestState(FriendMemberData FriendData)
	{
		if (ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ == null || FriendData == null)
		{
			return;
		}
		
		if (ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.uid != FriendData.uid)
		{
			return;
		}
		
		ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = FriendData;
		
		spriteContestButton.spriteName = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.isPending ? "MSG_SYSTEM_CONFIRM_BUTTON" : "MSG_ARMY_TYPE_LONG_";
		buttonContest.isEnabled = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.isPending;
	}

	private void ResetData()
	{
		ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = null;
		ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = null;
	}

	/// <summary>
	/// Guild-member version: sets isGuild true on the panel and buttons, and fills the same widgets
	/// from the guild record.
	/// </summary>
	public void SetFriendData(GuildMemberData FriendData)
	{
		ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = FriendData;
		isGuild = true;
		uid = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.uid;
		
		sendFriendMailButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.uid;
		sendFriendMailButton.friendName = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.name;
		
		fightWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.uid;
		fightWithFriendButton.isGuild = true;
		
		PvPWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.uid;
		PvPWithFriendButton.isGuild = true;
		PvPWithFriendButton.name = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.name;
		
		// With avatar 0 the PvP button keeps whatever headIconID it already had.
		if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.avatar != 0)
		{
			PvPWithFriendButton.headIconID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.avatar;
		}
		
		PvPWithFriendButton.renown = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.honor;
		
		
		// Guild members get no delete button; the friend overload turns it back on.
		deleteFriendButton.gameObject.SetActive(false);
		
		labelFriendName.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.name;
		// Shows the home guild's name when that info is loaded, otherwise a localization key.
		labelGuildName.text = Main.gGuildMemberManager.gHomeGuildInfo != null ? Main.gGuildMemberManager.gHomeGuildInfo.name : "Chapter_EndDay";
		labelFriendLv.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.level.ToString();
		labelFriendHonor.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.honor.ToString();
		
		System.DateTime dateTime = new System.DateTime(1970,1,1,0,0,1,1);
		dateTime = dateTime.AddSeconds(ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.lastLoginDateTime).ToLocalTime();
		System.TimeSpan diffValue = Main.CurrentDateTime().Subtract(dateTime);

        string lastUpdateTimeStr = Main.gGlobal.gameDatas.localization.getArString("Unlit/Transparent Colored");

        // Unlike the friend version, hours and minutes count from 1: 0 days 1 hour gives the hours
        // text, 2 minutes gives the minutes text, and under a minute keeps the default.
        if (diffValue.Days > 1)
        {
            lastUpdateTimeStr = diffValue.Days.ToString() + Main.gGlobal.gameDatas.localization.getArString("icon_file");
        }
        else if (diffValue.Hours > 0)
        {
            lastUpdateTimeStr = diffValue.Hours.ToString() + Main.gGlobal.gameDatas.localization.getArString("MSG_GUILD_BATTLE_REPORT_DIALOG_CONTENT_MESSAGE_5");
        }
        else if (diffValue.Minutes > 0)
        {
            lastUpdateTimeStr = diffValue.Minutes.ToString() + Main.gGlobal.gameDatas.localization.getArString("Char_SellKprice");
        }
        labelLastUpdateTime.text = lastUpdateTimeStr;
		
		// If avatar is 0 or has no portrait entry, no image request is made and the texture keeps
		// its previous image.
		if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.avatar != 0)
		{
			Character character = Main.gGlobal.gameDatas.friendsPortraitList.getCharacter(ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.avatar);
			if (character != null)
			{
				Main.gImgManager.get(ImageManager.imagePath, character.spriteName + "ImageManager", textureAvatar);
			}
		}
		
		// For guild members the button is always enabled with a fixed sprite, whatever the pending
		// state.
		spriteContestButton.spriteName = "MSG_WAITING";
		buttonContest.isEnabled = true;
	}

	private void ReleaseData()
	{
		ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = null;
		ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = null;
	}

	/// <summary>
	/// Same guard and update as the other contest-state methods, with its own pair of sprite names.
	/// </summary>
	public void SyncContestState(FriendMemberData FriendData)
	{
		if (ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ == null || FriendData == null)
		{
			return;
		}
		
		if (ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.uid != FriendData.uid)
		{
			return;
		}
		
		ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = FriendData;
		
		spriteContestButton.spriteName = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.isPending ? "terrain_skillType6" : "Prefab/Effect/WeatherEffect/LightRainEffect";
		buttonContest.isEnabled = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.isPending;
	}
}
