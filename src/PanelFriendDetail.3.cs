/*
 * Fills a friend detail popup from either a player-friend record or a guild-member record. It
 * copies the friend's id, name, head icon and contest points into the child buttons, then writes
 * the labels, a relative "last seen" text and the avatar texture. setFriendDetail stores the
 * record in curInfo. The three refresh methods later only restyle the contest button, and only
 * when curInfo is set and the incoming record has the same playerID. The guild path hides the
 * delete button and always disables the contest button. ShowPanel plays the opening tweens, and
 * hideScript handles closing.
 */
using UnityEngine;

public class PanelFriendDetail : MonoBehaviour {
	
	public UILabel labelFriendName;
	public UILabel labelGuildName;
	public UILabel labelFriendLv;
	public UILabel labelFriendHonor;
	public UILabel labelLastUpdateTime;
	public UITexture textureAvatar;	
	
	public ButtonDeleteFriend  deleteFriendButton;
	public ButtonSendFriendMail sendFriendMailButton;
	
	public ButtonFightWithFriend fightWithFriendButton;
	public ButtonPvPWithFriend	PvPWithFriendButton;
	public GameObject tweenPanel;
	public GameObject blackPanel;
	
	public UIButton	 buttonContest;
	public UISprite spriteContestButton;
	
	public HidePopup hideScript;
	
	/// <summary>
	/// Records which fill path ran last, and uid holds the shown player's id for either path.
	/// </summary>
	public bool isGuild = false;
	public uint uid;

	/// <summary>
	/// Set by setFriendDetail and replaced by the refresh methods; each refresh does nothing while
	/// this is null.
	/// </summary>
	private PlayerFriendInfo curInfo;
	private GuildFriendInfo curGuildInfo;

	public void setFriendDetail(PlayerFriendInfo info)
	{
		this.curInfo = info;
		this.isGuild = false;
		this.uid = info.playerID;
        sendFriendMailButton.friendID = info.playerID;
        sendFriendMailButton.friendName = info.friendName;

        fightWithFriendButton.friendID = info.playerID;
        fightWithFriendButton.isGuild = false;
		PvPWithFriendButton.friendID = info.playerID;
		PvPWithFriendButton.isGuild = false;
		PvPWithFriendButton.name = info.friendName;
		// Uses the frame id only when mAvatar is 0 and mAvatarFrame is nonzero; otherwise it uses
		// avatar. For example, mAvatar=0, frame=7, avatar=3 gives 7, while mAvatar=2 gives 3.
		PvPWithFriendButton.headIconID = info.mAvatar == 0 && info.mAvatarFrame !=0 ? info.mAvatarFrame :info.avatar;
		PvPWithFriendButton.renown = info.contestPoint;
		deleteFriendButton.gameObject.SetActive(true);
        deleteFriendButton.friendID = info.playerID;
        deleteFriendButton.Name = info.friendName;

        labelFriendName.text = info.friendName;
        // An empty or null partner name shows a placeholder instead of a blank label.
        labelGuildName.text = string.IsNullOrEmpty(info.partnerName) ? "[-]" : info.partnerName;
		labelFriendLv.text = info.friendLvStr.ToString();
		labelFriendHonor.text = info.contestPoint.ToString();
		
		System.DateTime baseDateTime = new System.DateTime(1970,1,1,1,0,1);
		// dateTime is taken as a count of seconds added to the base time, then converted to local
		// time before the elapsed span is measured.
		baseDateTime = baseDateTime.AddSeconds(info.dateTime).ToLocalTime();

		System.TimeSpan ts = System.DateTime.Now.Subtract(baseDateTime);
		string sRet = Main.gGlobal.mLang.GetOneString("MSG_GOT");

		// Picks one unit for the elapsed text: Days>1 first, then Hours>0, then Minutes>1;
		// otherwise the default string stays. For example, 1 day 5 hours has Days=1, which fails
		// the first test, so it shows the hour text "5…". 30 seconds keeps the default.
		if(ts.Days > 1)
		{
			sRet = ts.Days.ToString() + Main.gGlobal.mLang.GetOneString("0");
		}
		else if(ts.Hours > 0)
		{
			sRet = ts.Hours.ToString() + Main.gGlobal.mLang.GetOneString("MSG_PARTNER_FORCE_");
		}
		else if(ts.Minutes > 1)
		{
			sRet = ts.Minutes.ToString() + Main.gGlobal.mLang.GetOneString("MSG_CHARGE_SHOP_TIME_LIMIT");
		} 
		labelLastUpdateTime.text = sRet;

		uint headIconID = info.mAvatar == 0 && info.mAvatarFrame !=0 ? info.mAvatarFrame :info.avatar;		
		AvatarInfo avatar = Main.gGlobal.mAvatarInfo.GetAvatarById(headIconID);

		// An unknown avatar id falls back to a fixed resource image, so the texture is always
		// reloaded on this path.
		if(avatar != null)
		{
			Main.gImgManager.LoadImageFromAtlas(ImageManager.imagePath,avatar.atlasFilename + "image return",textureAvatar);
		}
		else
		{
			Main.gImgManager.LoadFromResources(ImageManager.imagePath,"rtp_Instruction_Commission",textureAvatar);
		}
		// Both the sprite and the clickable state follow CanPKThisRonew.
		spriteContestButton.spriteName = info.CanPKThisRonew?"rank_A":"Lv ";
		buttonContest.isEnabled = info.CanPKThisRonew;
	}
	
	public void closeSelf()
	{
		hideScript.StartHide();
	}

	public void helpClickEvent()
	{
		hideScript.helpHideEvent();
	}
	
	void Start () {
		
	}

	/// <summary>
	/// Ignores null input and updates for a different player, so a late reply cannot restyle
	/// another friend's panel.
	/// </summary>
	public void setBeFightOutFriendDetail(PlayerFriendInfo info)
	{
		if(curInfo == null || info == null)
		{
			return;
		}

		if(curInfo.playerID != info.playerID)
		{
			return;
		}

		curInfo = info;
		spriteContestButton.spriteName = info.CanPKThisRonew?"|":"ranking_e";
		buttonContest.isEnabled = info.CanPKThisRonew;
	}

	public void reInitFriendDetail(PlayerFriendInfo info)
	{
		if(curInfo == null || info == null)
		{
			return;
		}
		
		if(curInfo.playerID != info.playerID)
		{
			return;
		}
		
		curInfo = info;
		spriteContestButton.spriteName = info.CanPKThisRonew?"--":"--";
		buttonContest.isEnabled = info.CanPKThisRonew;
	}

	public void setGuildFriendDetail(GuildFriendInfo info)
	{

		curGuildInfo = info;
		isGuild = true;
		this.uid = info.friendID;
		sendFriendMailButton.friendID = info.friendID;
		sendFriendMailButton.friendName = info.friendName;
		fightWithFriendButton.friendID = info.friendID;
		fightWithFriendButton.isGuild = true;
		
		PvPWithFriendButton.friendID = info.friendID;
		PvPWithFriendButton.isGuild = true;
		PvPWithFriendButton.name = info.friendName;
		// A zero avatar leaves headIconID as it was set by the previous fill.
		if(info.avatar != 0)
		{
			PvPWithFriendButton.headIconID = info.avatar;
		}
		PvPWithFriendButton.renown = info.contestPoint;
		
		
		// Guild members cannot be deleted from this panel.
		deleteFriendButton.gameObject.SetActive(false);
		
		labelFriendName.text = info.friendName;
		// The guild name comes from the global guild info, not from the member record.
		labelGuildName.text = Main.gGlobal.mGuildInfo.commonInfo !=null? Main.gGlobal.mGuildInfo.commonInfo.guildName:"Lv ";
		labelFriendLv.text = info.friendLvStr.ToString();
		labelFriendHonor.text = info.contestPoint.ToString();
		
		System.DateTime baseDateTime = new System.DateTime(1970,1,1,1,0,1);
		baseDateTime = baseDateTime.AddSeconds(info.dateTime).ToLocalTime();
		
		System.TimeSpan ts = System.DateTime.Now.Subtract(baseDateTime);
		string sRet = Main.gGlobal.mLang.GetOneString("MSG_NEW_MAIL_CONTENT_WATER_MARK");
		
		if(ts.Days > 1)
		{
			sRet = ts.Days.ToString() + Main.gGlobal.mLang.GetOneString("BattleScene/avatar/AvatarAtlas");
		}
		else if(ts.Hours > 0)
		{
			sRet = ts.Hours.ToString() + Main.gGlobal.mLang.GetOneString("_atk03");
		}
		else if(ts.Minutes > 1)
		{
			sRet = ts.Minutes.ToString() + Main.gGlobal.mLang.GetOneString("formation_ReqLevel");
		} 
		labelLastUpdateTime.text = sRet;
		
		// When avatar is 0 or the lookup fails, no image is loaded and the previous texture stays
		// visible.
		if(info.avatar != 0)
		{		
			AvatarInfo avatar = Main.gGlobal.mAvatarInfo.GetAvatarById(info.avatar);
			
			if(avatar != null)
			{
				Main.gImgManager.LoadImageFromAtlas(ImageManager.imagePath,avatar.atlasFilename + "MSG_CARD_PAGE_SORT_CONDITION",textureAvatar);
			}
		}
		// Contest is always disabled for guild members, whatever their data says.
		spriteContestButton.spriteName = ".png";
		buttonContest.isEnabled = false;

	}

	public void ShowPanel() { PlayOpenTween(); }

	/// <summary>
	/// Plays the panel's position tween forward and the backdrop's alpha tween in reverse.
	/// </summary>
	public void PlayOpenTween()
	{
		tweenPanel.GetComponent<TweenPosition>().Play(true);
		blackPanel.GetComponent<TweenAlpha>().Play(false);
	}

	/// <summary>
	/// Same guard as the other refresh methods: a matching playerID and non-null records are
	/// required.
	/// </summary>
	public void refreshContestFriendDetail(PlayerFriendInfo info)
	{
		if(curInfo == null || info == null)
		{
			return;
		}
		
		if(curInfo.playerID != info.playerID)
		{
			return;
		}
		
		curInfo = info;
		spriteContestButton.spriteName = info.CanPKThisRonew?"MSG_GUILDWAR_MAINPOPUP_SHOP_HEADER":".png";
		buttonContest.isEnabled = info.CanPKThisRonew;
	}

	void Update () 
	{
	
	}

	void LateUpdate () 
	{
	
	}
}
