/*
 * Fills a player detail popup with a name, guild name, level, honor, time since last login and
 * avatar, and passes the player's id and name on to the mail, duel, PvP and delete buttons. It can
 * be filled from two record types: SetRaidInfo and SetGuildApplicantInfo take an options_t, and
 * InitPanel takes a RankingResponse.options_t_. Each fill method overwrites uid, isGuild and the
 * button fields, so the last one called decides what the panel and its buttons act on. SetMessage
 * then refreshes only the contest button, and only for the record InitPanel last stored.
 * CloseDetailPanel, hidePanel and buttonCloseTouched start the closing animations.
 */
using UnityEngine;
using System;

/// <summary>
/// 友达详细面板
/// </summary>
public partial class PanelFriendDetail : MonoBehaviour
{
    /// <summary>
    /// Record last passed to SetRaidInfo or SetGuildApplicantInfo. InitPanel does not clear it.
    /// </summary>
    options_t rankingData;

    /// <summary>
    /// Record stored by InitPanel and replaced by SetMessage. It stays null until InitPanel runs,
    /// which makes SetMessage return early.
    /// </summary>
    RankingResponse.options_t_ providedData;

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

    //买 或 请求
    public UIButton buttonContest;
    public UISprite spriteContestButton;

    public HidePopup hideScript;

    //判断是否是公会友达
    public bool isGuild;

    //友达ＩＤ
    public uint uid;

    /// <summary>
    /// 设置显示公会玩家角色信息
    /// </summary>
    /// <param name="friend">玩家角色信息</param>	
    public void SetRaidInfo(options_t friend)
    {
        rankingData = friend;

        // The panel flag is set to true here, while the duel and PvP buttons get false below.
        // SetGuildApplicantInfo sets the two the other way round.
        isGuild = true;

        uid = rankingData.id;

        sendFriendMailButton.friendID = rankingData.id;

        sendFriendMailButton.friendName = rankingData.nickname;

        fightWithFriendButton.friendID = rankingData.id;

        fightWithFriendButton.isGuild = false;

        PvPWithFriendButton.friendID = rankingData.id;

        PvPWithFriendButton.isGuild = false;

        PvPWithFriendButton.name = rankingData.nickname;

        // When array is 0 the PvP button's head icon is left unchanged, so it keeps the value from
        // whichever fill ran before.
        if (rankingData.array != 0)
        {
            PvPWithFriendButton.headIconID = rankingData.array;
        }

        PvPWithFriendButton.renown = rankingData.bonus;

        //删除好友按钮隐藏
        deleteFriendButton.gameObject.SetActive(false);

        //好友名字
        labelFriendName.text = rankingData.nickname;

        //公会名称
        labelGuildName.text = Main.instance.myGuild != null ? Main.instance.myGuild.name : "(+";

        labelFriendLv.text = rankingData.level.ToString();

        labelFriendHonor.text = rankingData.bonus.ToString();

        // last_logged_utime is read as seconds since 1970-01-01. The DateTime built here has no
        // kind, so ToLocalTime treats it as UTC and converts it to the device's time zone before
        // it is compared with Main.CurrentDateTime().
        DateTime dtStartTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        dtStartTime = dtStartTime.AddSeconds(rankingData.last_logged_utime).ToLocalTime();

        TimeSpan dtDiffTime = Main.CurrentDateTime().Subtract(dtStartTime);

        string text = Main.gGlobal.GetLocalizeText("Lv");

        // Only the largest whole unit is shown: days if at least one, else hours, else minutes.
        // Minutes must be above 1, so for an elapsed time of 90 seconds Minutes is 1 and the
        // default text from the line above is kept. For 3 h 20 min, Days is 0 and Hours is 3, so
        // the hours text is used.
        if (dtDiffTime.Days > 0)
        {
            text = dtDiffTime.Days.ToString() + Main.gGlobal.GetLocalizeText("RTP_Enemy");
        }
        else if (dtDiffTime.Hours > 0)
        {
            text = dtDiffTime.Hours.ToString() + Main.gGlobal.GetLocalizeText("MSG_POPUP_ITEM_GET_HP_STONE");
        }
        else if (dtDiffTime.Minutes > 1)
        {
            text = dtDiffTime.Minutes.ToString() + Main.gGlobal.GetLocalizeText("Intelligence increases mana");
        }

        labelLastUpdateTime.text = text;

        // The avatar only loads when there is an icon id and GetImageStruct finds it. Otherwise
        // textureAvatar keeps whatever image it already had.
        if (rankingData.array != 0)
        {
            HeadIconData data = Main.gGlobal.GetImageStruct(rankingData.array);

            if (data != null)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePath, data.rootPath + "MSG_GUILD_CONFIRM_WAR_DIALOG_ATK_HEADER", textureAvatar);
            }
        }

        //设置交友按钮文字及显示
        spriteContestButton.spriteName = "MSG_RECONNECT_CONTENT";
        // The contest button is always enabled for this record type. InitPanel makes it depend on
        // blockflg instead.
        buttonContest.isEnabled = true;
    }

    /// <summary>
    /// 设置显示公会申请玩家角色信息
    /// </summary>
    /// <param name="friend">玩家角色信息</param>
    public void SetGuildApplicantInfo(options_t friend)
    {
        // Same steps as SetRaidInfo, but with the guild flags reversed and different text keys and
        // sprite names.
        rankingData = friend;

        isGuild = false;

        uid = rankingData.id;

        sendFriendMailButton.friendID = rankingData.id;

        sendFriendMailButton.friendName = rankingData.nickname;

        fightWithFriendButton.friendID = rankingData.id;

        fightWithFriendButton.isGuild = true;

        PvPWithFriendButton.friendID = rankingData.id;

        PvPWithFriendButton.isGuild = true;

        PvPWithFriendButton.name = rankingData.nickname;

        if (rankingData.array != 0)
        {
            PvPWithFriendButton.headIconID = rankingData.array;
        }

        PvPWithFriendButton.renown = rankingData.bonus;

        //删除好友按钮隐藏
        deleteFriendButton.gameObject.SetActive(false);

        //好友名字
        labelFriendName.text = rankingData.nickname;

        //公会名称
        labelGuildName.text = Main.instance.myGuild != null ? Main.instance.myGuild.name : "MSG_GUILD_ACTION_ERROR_16";

        labelFriendLv.text = rankingData.level.ToString();

        labelFriendHonor.text = rankingData.bonus.ToString();

        // Same conversion and unit choice as in SetRaidInfo: whole days, then hours, then only
        // more than one minute, else the default text.
        DateTime dtStartTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        dtStartTime = dtStartTime.AddSeconds(rankingData.last_logged_utime).ToLocalTime();

        TimeSpan dtDiffTime = Main.CurrentDateTime().Subtract(dtStartTime);

        string text = Main.gGlobal.GetLocalizeText("0");

        if (dtDiffTime.Days > 0)
        {
            text = dtDiffTime.Days.ToString() + Main.gGlobal.GetLocalizeText("rank_A");
        }
        else if (dtDiffTime.Hours > 0)
        {
            text = dtDiffTime.Hours.ToString() + Main.gGlobal.GetLocalizeText("  ");
        }
        else if (dtDiffTime.Minutes > 1)
        {
            text = dtDiffTime.Minutes.ToString() + Main.gGlobal.GetLocalizeText("MSG_LAST_UPDATE_TIME_1");
        }

        labelLastUpdateTime.text = text;

        if (rankingData.array != 0)
        {
            HeadIconData data = Main.gGlobal.GetImageStruct(rankingData.array);

            if (data != null)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePath, data.rootPath + "_MainTex", textureAvatar);
            }
        }

        //设置同意按钮文字及显示
        spriteContestButton.spriteName = "MSG_GUILDWAR_MAINPOPUP_INFO_BUILD_ITEM_STATE";
        buttonContest.isEnabled = true;
    }

    /// <summary>
    /// Plays the slide tween backwards and the black panel's fade forwards. hidePanel plays both
    /// backwards.
    /// </summary>
    public void CloseDetailPanel()
    {
        this.tweenPanel.GetComponent<TweenPosition>().Play(false);
        this.blackPanel.GetComponent<TweenAlpha>().Play(true);
    }

    /// <summary>
    /// 好友列表
    /// </summary>
    public void InitPanel(RankingResponse.options_t_ rankData)
    {
        // This is the only method besides SetMessage that assigns providedData, so later
        // SetMessage calls match against this record's uid.
        providedData = rankData;

        isGuild = false;

        uid = providedData.uid;

        //发邮件好友信息
        sendFriendMailButton.friendID = providedData.uid;

        //邮件发送名字
        sendFriendMailButton.friendName = providedData.nickname;

        //决斗玩家信息
        fightWithFriendButton.friendID = providedData.uid;
        fightWithFriendButton.isGuild = false;

        //挑战玩家信息
        PvPWithFriendButton.friendID = providedData.uid;
        PvPWithFriendButton.isGuild = false;
        PvPWithFriendButton.name = providedData.nickname;
        // The alternate icon devarr is used only when dev is 1 and devarr is non-zero. For
        // example, dev = 1 with devarr = 0 falls back to array.
        PvPWithFriendButton.headIconID = (providedData.dev == 1 && providedData.devarr != 0 ?
            providedData.devarr : providedData.array);
        PvPWithFriendButton.renown = providedData.honor;

        // 废弃按钮隐藏
        deleteFriendButton.gameObject.SetActive(false);
        // The delete button is hidden but still gets the id and name, so it has them if something
        // else shows it.
        deleteFriendButton.friendID = providedData.uid;
        deleteFriendButton.Name = providedData.nickname;

        //好友名字
        labelFriendName.text = providedData.nickname;

        //公会名称
        labelGuildName.text = (string.IsNullOrEmpty(providedData.gname) ? "MSG_CHATPER_FAIL_NOT_FINISH_PRE" :
            providedData.gname);

        labelFriendLv.text = providedData.level.ToString();

        labelFriendHonor.text = providedData.honor.ToString();

        DateTime dtStartTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        dtStartTime = dtStartTime.AddSeconds(providedData.last_ut).ToLocalTime();

        TimeSpan dtDiffTime = Main.CurrentDateTime().Subtract(dtStartTime);

        string text = Main.gGlobal.GetLocalizeText("af_price");

        if (dtDiffTime.Days > 0)
        {
            text = dtDiffTime.Days.ToString() + Main.gGlobal.GetLocalizeText("MSG_TRAIN_HOUSE_SHORTEN_HOUR4");
        }
        else if (dtDiffTime.Hours > 0)
        {
            text = dtDiffTime.Hours.ToString() + Main.gGlobal.GetLocalizeText("MSG_ENCHANT_HAVE");
        }
        else if (dtDiffTime.Minutes > 1)
        {
            text = dtDiffTime.Minutes.ToString() + Main.gGlobal.GetLocalizeText("MSG_CHAPTERSTATUS_");
        }

        labelLastUpdateTime.text = text;

        // Same choice of icon as for the PvP button above. Unlike the options_t path, the avatar
        // is always reloaded, using a fixed image path when the icon lookup fails.
        uint pic = (providedData.dev == 1 && providedData.devarr != 0 ?
            providedData.devarr : providedData.array);

        HeadIconData data = Main.gGlobal.GetImageStruct(pic);

        if (data != null)
        {
            Main.gImgManager.LoadImage(ImageManager.imagePath, data.rootPath + "MSG_COMMISSION_SPEEDUP", textureAvatar);
        }
        else
        {
            Main.gImgManager.LoadImage(ImageManager.imagePath, "MSG_GUILDWAR_TOWNITEM_HEADER", textureAvatar);
        }

        spriteContestButton.spriteName = (providedData.blockflg ?
            "MSG_REGISTER_HEADER_2" : "Key Repeat. Key = ");
        // The button is clickable only when blockflg is true, and the sprite follows the same
        // flag.
        buttonContest.isEnabled = providedData.blockflg;
    }

    /// <summary>
    /// 设置按钮状态
    /// </summary>
    /// <param name="rankData">Rank data.</param>
    public void SetMessage(RankingResponse.options_t_ rankData)
    {
        // Leaves the panel untouched if InitPanel has not run yet or no record was passed.
        if (providedData == null || rankData == null)
        {
            return;
        }

        // Updates arriving for any other player are ignored, so a refresh cannot change the button
        // of a player who is no longer shown.
        if (providedData.uid != rankData.uid)
        {
            return;
        }

        // Stores the newer record so that later updates compare against it, then reapplies the
        // blockflg rule used by InitPanel.
        providedData = rankData;
        spriteContestButton.spriteName = (rankData.blockflg ? "/" :
            "MSG_DUNGEON_CURRENT_STEP");
        buttonContest.isEnabled = rankData.blockflg;
    }

    public void hidePanel()
    {
        // Unlike CloseDetailPanel, the black panel's fade is also played backwards here.
        this.tweenPanel.GetComponent<TweenPosition>().Play(false);
        this.blackPanel.GetComponent<TweenAlpha>().Play(false);
    }

    //close button
    public void buttonCloseTouched()
    {
        // Closing from the close button is left to the HidePopup component rather than to the
        // tween methods above.
        hideScript.BeginHidePopup();
    }
}
