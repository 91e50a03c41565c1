/*
 * Fills a friend detail popup from one FriendData record and slides it in and out. Init copies the
 * friend's id, name, icon and renown into the action buttons, fills the labels, loads the avatar
 * and sets the contest button, so it should run before Show. Show and Hide play the panel's
 * position tween and the backdrop's alpha tween forward or backward, and Close hands off to
 * hideScript.
 */
using UnityEngine;
using System;

public class PanelFriendDetail : MonoBehaviour
{
	public UILabel labelFriendName;
	public UILabel labelGuildName;
	public UILabel labelFriendLv;
	public UILabel labelFriendHonor;
	public UILabel labelLastUpdateTime;
	public UITexture textureAvatar;
	public ButtonDeleteFriend deleteFriendButton;
	public ButtonSendFriendMail sendFriendMailButton;
	public ButtonFightWithFriend fightWithFriendButton;
	public ButtonPvPWithFriend PvPWithFriendButton;
	public GameObject tweenPanel;
	public GameObject blackPanel;
	public UIButton buttonContest;
	public UISprite spriteContestButton;
	public HidePopup hideScript;
	public bool isGuild;
	public uint uid;
	/// <summary>
	/// Set by Init; the three private reset methods null it together with guildMemberInfo.
	/// </summary>
	private FriendData friendData;
	private GuildMemberInfo guildMemberInfo;
	public void Init(FriendData data)
	{
		friendData = data;
		isGuild = false;
		uid = friendData.uid;
		sendFriendMailButton.friendID = friendData.uid;
		sendFriendMailButton.friendName = friendData.nickName;
		fightWithFriendButton.friendID = friendData.uid;
		fightWithFriendButton.isGuild = true;
		PvPWithFriendButton.friendID = friendData.uid;
		PvPWithFriendButton.isGuild = true;
		PvPWithFriendButton.name = friendData.nickName;
		// Leaders of a guild show the guild's icon: guildMemberLevel 1 with guildBaseId 7 gives 7,
		// while guildBaseId 0 falls back to headIconId.
		PvPWithFriendButton.headIconID = friendData.guildMemberLevel == 1 && friendData.guildBaseId != 0 ? friendData.guildBaseId : friendData.headIconId;
		PvPWithFriendButton.renown = friendData.renown;
		// Init turns the delete button on every time, whatever state it was left in.
		deleteFriendButton.gameObject.SetActive(true);
		deleteFriendButton.friendID = friendData.uid;
		deleteFriendButton.Name = friendData.nickName;
		labelFriendName.text = friendData.nickName;
		labelGuildName.text = string.IsNullOrEmpty(friendData.guildName) ? "1x/" : friendData.guildName;
		labelFriendLv.text = friendData.level.ToString();
		labelFriendHonor.text = friendData.renown.ToString();
		// lastUpdateTime counts seconds from the Unix epoch; ToLocalTime treats this
		// unspecified-kind date as UTC before the server-time comparison.
		DateTime lastUpdate = new DateTime (1970, 1, 1, 0, 0, 0, 0);
		lastUpdate = lastUpdate.AddSeconds (friendData.lastUpdateTime).ToLocalTime ();
		TimeSpan elapsed = Main.getServerTimeNow ().Subtract (lastUpdate);
		string timeText = Main.gGlobal.dataManager.textData.getMessage("MSG_PLAYER_DETAIL_STAMP_HEADER");
		// Only the largest nonzero unit is shown: 2 days 5 hours gives "2" plus the days text, and
		// under one minute leaves the header message.
		if(elapsed.Days > 0)
		{
			timeText = elapsed.Days.ToString() + Main.gGlobal.dataManager.textData.getDaysMessage("100%");
		}else if(elapsed.Hours > 0)
		{
			timeText = elapsed.Hours.ToString() + Main.gGlobal.dataManager.textData.getHoursMessage("Flares");
		}else if(elapsed.Minutes > 0)
		{
			timeText = elapsed.Minutes.ToString() + Main.gGlobal.dataManager.textData.getMinutesMessage("MSG_RESET_QUEST_BUY_BUTTON");
		}
		labelLastUpdateTime.text = timeText;
		// Same icon rule as the PvP button's headIconID.
		uint headId = friendData.guildMemberLevel == 1 && friendData.guildBaseId != 0 ? friendData.guildBaseId : friendData.headIconId;
		ACTIVE_INFO info = Main.gGlobal.dataManager.activeInfoData.getInfo(headId);
		// With no icon entry for headId, a default texture is loaded instead.
		if(info != null)
		{
			Main.gImgManager.loadTexture(ImageManager.imagePath, info.iconName + "MainMenuRoot", textureAvatar);
		} else {
			Main.gImgManager.loadDefaultTexture(ImageManager.imagePath, "E", textureAvatar);	
		}
		// Sprite and enabled state both follow canContest.
		spriteContestButton.spriteName = friendData.canContest ? "button_disable" : "MSG_OWNED";
		buttonContest.isEnabled = friendData.canContest;
	}

	private void ClearData()
	{
		friendData = null;
		guildMemberInfo = null;
	}

	private void Prepare()
	{
	}

	private void ReleaseData()
	{
		friendData = null;
		guildMemberInfo = null;
	}
	
	public void Show()
	{
		TweenPosition tweenPosition = tweenPanel.GetComponent<TweenPosition>();
		tweenPosition.Play(true);
		var tweenAlpha = blackPanel.GetComponent<TweenAlpha>();
		tweenAlpha.Play(true);
	}

	public void Hide()
	{
		TweenPosition tweenPosition = tweenPanel.GetComponent<TweenPosition>();
		tweenPosition.Play(false);
		var tweenAlpha = blackPanel.GetComponent<TweenAlpha>();
		tweenAlpha.Play(false);
	}
	private void ResetData()
	{
		friendData = null;
		guildMemberInfo = null;
	}

	public void Close()
	{
		hideScript.hide();
	}
}
