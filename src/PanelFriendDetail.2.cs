/*
 * Fills a friend detail panel from one FriendshipData record in three modes, which differ in the
 * isGuild flag, the guild flag passed to the fight and PvP buttons, and whether the delete button
 * shows. Each setter stores the record and copies the user id and name into the mail, fight and
 * PvP buttons. It then writes the name, level and renown labels, turns the last update timestamp
 * into an elapsed-time label, loads the avatar when a head icon id is set, and disables the
 * contest button. InitHeaderTexts fills fixed captions from the message table, ClearData drops the
 * stored references, and ClosePanel plays the panel's tweens backward.
 */
using System;
using UnityEngine;

public partial class PanelFriendDetail : MonoBehaviour
{
	/// <summary>
	/// Sets isGuild to true but passes false to both the fight and PvP buttons, and shows the
	/// delete button. SetGuildMemberData passes true to the buttons, while SetNonFriendData uses
	/// false throughout and hides the delete button.
	/// </summary>
	public void SetFriendData(FriendshipData data)
	{
		// The record stays in this field until ClearData nulls it. data is not checked for null,
		// so a null record throws at the next line.
		this.ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = data;
		this.isGuild = true;
		this.uid = this.ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.sendFriendMailButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.sendFriendMailButton.friendName = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userName;
		this.fightWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.fightWithFriendButton.isGuild = false;
		this.PvPWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.PvPWithFriendButton.isGuild = false;
		this.PvPWithFriendButton.name = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userName;
		// A zero head icon id leaves the PvP button's headIconID at whatever an earlier call set.
		if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID != 0u)
		{
			this.PvPWithFriendButton.headIconID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID;
		}
		this.PvPWithFriendButton.renown = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.renown;
		this.deleteFriendButton.gameObject.SetActive(true);
		this.labelFriendName.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userName;
		// Shows the local player's guild from Main.playerData, not the viewed user's. When the
		// player has no guild, the fixed literal is shown as is, without a message table lookup.
		this.labelGuildName.text = ((Main.playerData.guildInfo != null) ? Main.playerData.guildInfo.guildName : "MSG_PARTNER_CLASS_TITLE");
		this.labelFriendLv.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.level.ToString();
		this.labelFriendHonor.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.renown.ToString();
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		// lastUpdateTime counts seconds from the Unix epoch, so 3600 lands one hour after it. The
		// epoch value has unspecified kind, which ToLocalTime treats as UTC before shifting it to
		// local time.
		dateTime = dateTime.AddSeconds((double)ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.lastUpdateTime).ToLocalTime();
		// Days, Hours and Minutes below are components of this span, so a gap of 90,061 s gives
		// Days 1, Hours 1 and Minutes 1. If lastUpdateTime lies after Main.GetNow(), the span is
		// negative, no check passes and the default text stays.
		TimeSpan timeSpan = Main.GetNow().Subtract(dateTime);
		// Default text, kept when Days and Hours are 0 and Minutes is 0 or 1, so any gap under two
		// minutes shows it.
		string text = Main.gGlobal.dataManager.messageTable.GetMessage("MSG_NOT_ENOUGH_ITEM_COUNT");
		// Any whole day shows in days. Hours is only the 0–23 part, so it is checked only below
		// a day.
		if (timeSpan.Days > 0)
		{
			text = timeSpan.Days.ToString() + Main.gGlobal.dataManager.messageTable.GetText("MSG_TOURNAMENT_DO_BET_DONE");
		}
		else if (timeSpan.Hours > 0)
		{
			text = timeSpan.Hours.ToString() + Main.gGlobal.dataManager.messageTable.GetString("guestacct");
		}
		else if (timeSpan.Minutes > 1)
		{
			text = timeSpan.Minutes.ToString() + Main.gGlobal.dataManager.messageTable.GetText("MSG_WARRIOR_RATE");
		}
		this.labelLastUpdateTime.text = text;
		// Zero skips the lookup and leaves textureAvatar showing its previous image.
		if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID != 0u)
		{
			HeadIconData oneFriendData = Main.gGlobal.dataManager.headIconTable.GetHeadIcon(ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID);
			if (oneFriendData != null)
			{
                // The file name is the icon entry's imageName with a fixed suffix appended, loaded
                // from ImageManager.imagePath into textureAvatar. A null entry skips this and also
                // leaves the old image.
                Main.gImgManager.LoadTexture(ImageManager.imagePath, oneFriendData.imageName + "Char_SellCprice", this.textureAvatar);
			}
		}
		// Every mode sets a fixed sprite and disables the contest button; none of these setters
		// enables it.
		this.spriteContestButton.spriteName = "dulpucate key";
		this.buttonContest.isEnabled = false;
	}

	/// <summary>
	/// Fills column headers and button captions, one message table lookup each. It reads no friend
	/// data, so it does not depend on any setter having run.
	/// </summary>
	private void InitHeaderTexts()
	{
		this.labelNameHeader.text = Main.gGlobal.dataManager.messageTable.GetMessage("MSG_MENU_CARD_LIST_NULL_ENCHANT");
		this.labelGuildNameHeader.text = Main.gGlobal.dataManager.messageTable.GetLabel(": ");
		this.labelLevelHeader.text = Main.gGlobal.dataManager.messageTable.GetCaption("chapterName");
		this.labelRenowHeader.text = Main.gGlobal.dataManager.messageTable.GetString("MSG_CREATE_GUILD_NAME_INPUT_WATER_MARK");
		this.labelLastUpdateTimeHeader.text = Main.gGlobal.dataManager.messageTable.GetCaption("/");
		this.labelDeleteButton.text = Main.gGlobal.dataManager.messageTable.GetString("shopItem088.png");
		this.labelMailButton.text = Main.gGlobal.dataManager.messageTable.GetCaption("[00FFFF]");
		this.labelContestButton.text = Main.gGlobal.dataManager.messageTable.GetTitle("MSG_PK_ERROR_NOT_FRIEND");
		this.labelPvPButton.text = Main.gGlobal.dataManager.messageTable.GetEntry("window.addEventListener('load', function() {\twindow.Unity = {\t\tcall:function(msg) {\t\t\tvar iframe = document.createElement('IFRAME');\t\t\tiframe.setAttribute('src', 'unity:' + msg);\t\t\tdocument.documentElement.appendChild(iframe);\t\t\tiframe.parentNode.removeChild(iframe);\t\t\tiframe = null;\t\t}\t}}, false);");
	}

	/// <summary>
	/// Same steps as SetFriendData, with isGuild false for the panel and both buttons, and the
	/// delete button hidden. The default and suffix texts come from different message keys.
	/// </summary>
	public void SetNonFriendData(FriendshipData data)
	{
		this.ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = data;
		this.isGuild = false;
		this.uid = this.ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.sendFriendMailButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.sendFriendMailButton.friendName = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userName;
		this.fightWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.fightWithFriendButton.isGuild = false;
		this.PvPWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.PvPWithFriendButton.isGuild = false;
		this.PvPWithFriendButton.name = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userName;
		if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID != 0u)
		{
			this.PvPWithFriendButton.headIconID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID;
		}
		this.PvPWithFriendButton.renown = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.renown;
		this.deleteFriendButton.gameObject.SetActive(false);
		this.labelFriendName.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userName;
		this.labelGuildName.text = ((Main.playerData.guildInfo != null) ? Main.playerData.guildInfo.guildName : "item_frame_on");
		this.labelFriendLv.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.level.ToString();
		this.labelFriendHonor.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.renown.ToString();
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		dateTime = dateTime.AddSeconds((double)ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.lastUpdateTime).ToLocalTime();
		TimeSpan timeSpan = Main.GetNow().Subtract(dateTime);
		// With the same thresholds as SetFriendData, a gap below two minutes keeps this default.
		string text = Main.gGlobal.dataManager.messageTable.GetLocalized("description");
		// Any whole day shows in days here, and any whole hour shows in hours.
		if (timeSpan.Days > 0)
		{
			text = timeSpan.Days.ToString() + Main.gGlobal.dataManager.messageTable.GetLocalized("MSG_COPPER_BUY_CONFIRM_BUTTON");
		}
		else if (timeSpan.Hours > 0)
		{
			text = timeSpan.Hours.ToString() + Main.gGlobal.dataManager.messageTable.Translate("dulpucate key");
		}
		else if (timeSpan.Minutes > 1)
		{
			text = timeSpan.Minutes.ToString() + Main.gGlobal.dataManager.messageTable.GetEntry("MSG_CARD_PAGE_ITEM_TAG_HEADER");
		}
		this.labelLastUpdateTime.text = text;
		if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID != 0u)
		{
			// Uses FindHeadIcon rather than GetHeadIcon; a null result again leaves the avatar
			// unchanged.
			HeadIconData oneFriendData = Main.gGlobal.dataManager.headIconTable.FindHeadIcon(ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID);
			if (oneFriendData != null)
			{
                Main.gImgManager.LoadImage(ImageManager.imagePath, oneFriendData.imageName + "UIWidgets must fill the buffer with 4 vertices per quad. Found ", this.textureAvatar);
			}
		}
		this.spriteContestButton.spriteName = "Prefab/UI/DailyMissionShot";
		this.buttonContest.isEnabled = false;
	}

	/// <summary>
	/// The only mode that passes isGuild true to both the fight and PvP buttons, while still
	/// showing the delete button.
	/// </summary>
	public void SetGuildMemberData(FriendshipData data)
	{
		this.ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = data;
		this.isGuild = true;
		this.uid = this.ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.sendFriendMailButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.sendFriendMailButton.friendName = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userName;
		this.fightWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.fightWithFriendButton.isGuild = true;
		this.PvPWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userID;
		this.PvPWithFriendButton.isGuild = true;
		this.PvPWithFriendButton.name = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userName;
		if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID != 0u)
		{
			this.PvPWithFriendButton.headIconID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID;
		}
		this.PvPWithFriendButton.renown = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.renown;
		this.deleteFriendButton.gameObject.SetActive(true);
		this.labelFriendName.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.userName;
		this.labelGuildName.text = ((Main.playerData.guildInfo != null) ? Main.playerData.guildInfo.guildName : "MSG_ACCEPT_FRIEND_FAILURE_1");
		this.labelFriendLv.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.level.ToString();
		this.labelFriendHonor.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.renown.ToString();
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
		dateTime = dateTime.AddSeconds((double)ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.lastUpdateTime).ToLocalTime();
		// Reads the current time through Main.CurrentDateTime, whereas the other two setters use
		// Main.GetNow.
		TimeSpan timeSpan = Main.CurrentDateTime().Subtract(dateTime);
		// Thresholds here differ from the other setters: hours need Hours above 1 and minutes need
		// Minutes above 0. So 1 h 20 min shows 20 with the minute text, and 45 s keeps this
		// default.
		string text = Main.gGlobal.dataManager.messageTable.GetLocalized("list_barC");
		// Any whole day shows in days, so a gap of 1 day 0 h 5 min shows as 1 with the day text.
		if (timeSpan.Days > 0)
		{
			text = timeSpan.Days.ToString() + Main.gGlobal.dataManager.messageTable.GetMessage("/");
		}
		else if (timeSpan.Hours > 1)
		{
			text = timeSpan.Hours.ToString() + Main.gGlobal.dataManager.messageTable.GetLocalized("shopItem200.png");
		}
		else if (timeSpan.Minutes > 0)
		{
			text = timeSpan.Minutes.ToString() + Main.gGlobal.dataManager.messageTable.Lookup("---");
		}
		this.labelLastUpdateTime.text = text;
		if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID != 0u)
		{
			HeadIconData oneFriendData = Main.gGlobal.dataManager.headIconTable.FindHeadIcon(ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.headIconID);
			if (oneFriendData != null)
			{
                // Same avatar path as the other setters, with its own suffix appended to
                // imageName.
                Main.gImgManager.SetTexture(ImageManager.imagePath, oneFriendData.imageName + "\n", this.textureAvatar);
			}
		}
		this.spriteContestButton.spriteName = "+";
		this.buttonContest.isEnabled = false;
	}

	/// <summary>
	/// Drops both stored references. The record field is filled again by whichever setter runs
	/// next.
	/// </summary>
	private void ClearData()
	{
		this.ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = null;
		this.ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = null;
	}

	/// <summary>
	/// Plays the TweenPosition on tweenPanel and the TweenAlpha on blackPanel backward, as
	/// Play(false) does. Both objects must carry these components, or GetComponent returns null and
	/// the call throws.
	/// </summary>
	public void ClosePanel()
	{
        tweenPanel.GetComponent<TweenPosition>().Play(false);
        blackPanel.GetComponent<TweenAlpha>().Play(false);
	}

}
