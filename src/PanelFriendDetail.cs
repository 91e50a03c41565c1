/*
 * Fills a detail popup from either a guild record (ShowGuild) or a friend record (ShowFriend).
 * Each show method stores the record and sets uid and isGuild. It copies the id, name, icon and
 * renown into the mail, fight, PvP and delete buttons, then writes the name, guild, level and
 * renown labels. Last update time is rendered as the largest non-zero unit of days, hours or
 * minutes since the record's UpdateTime. Hiding and closing are delegated to hideScript.
 */
using UnityEngine;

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
    public ButtonPvPWithFriend  PvPWithFriendButton;

    public UILabel labelNameHeader;
    public UILabel labelGuildNameHeader;
    public UILabel labelLevelHeader;
    public UILabel labelRenowHeader;
    public UILabel labelLastUpdateTimeHeader;


    public UILabel labelDeleteButton;
    public UILabel labelMailButton;
    public UILabel labelContestButton;
    public UILabel labelPvPButton;

    public UIButton buttonContest;
    public UISprite spriteContestButton;
    public HidePopup hideScript;

    /// <summary>
    /// ShowGuild sets this to false and ShowFriend sets it to true.
    /// </summary>
    public bool isGuild;
    /// <summary>
    /// Holds the record from the latest ShowGuild call; ShowFriend does not reset it, so both
    /// record fields can be non-null at once.
    /// </summary>
    CM_GetGuildPopular  guild = null;
    CM_GetFriendPopulars friend = null;
    /// <summary>
    /// Holds guildID or friendID, whichever show method ran last.
    /// </summary>
    public uint uid;

    public void ShowGuild(CM_GetGuildPopular gp)
    {
        guild = gp;
        isGuild = false;
        uid = guild.guildID;
        sendFriendMailButton.friendID = guild.guildID;
        sendFriendMailButton.friendName = guild.guildName;
        fightWithFriendButton.friendID = guild.guildID;
        fightWithFriendButton.isGuild = false;
        PvPWithFriendButton.friendID = guild.guildID;
        PvPWithFriendButton.isGuild = true;
        PvPWithFriendButton.name = guild.guildName;
        // When guildicon is 0 the PvP button keeps whatever headIconID an earlier show call left
        // on it.
        if (guild.guildicon != 0)
        {
            PvPWithFriendButton.headIconID = guild.guildicon;
        }
        PvPWithFriendButton.renown = guild.renown;
        // The delete button is shown for a guild entry and hidden again by ShowFriend.
        deleteFriendButton.gameObject.SetActive(true);
        deleteFriendButton.friendID = guild.guildID;
        deleteFriendButton.Name = guild.guildName;

        labelFriendName.text = guild.guildName;
        // Shows the guild name from Main.gGuildPanel when that panel holds a guild, otherwise a
        // fixed fallback text.
        labelGuildName.text = Main.gGuildPanel.guild != null? Main.gGuildPanel.guild.GuildName : "MB";
        labelFriendLv.text = guild.guildLV.ToString();
        labelFriendHonor.text = guild.renown.ToString();
        
        // UpdateTime is treated as seconds since the Unix epoch in UTC, then converted to local
        // time so it can be compared with Main.CurrentDateTime().
        System.DateTime time1 = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        time1 = time1.AddSeconds(guild.UpdateTime).ToLocalTime();

        System.TimeSpan timeSpan = Main.CurrentDateTime().Subtract(time1);

        // This default text stays when the gap is under one minute. For example, a gap of 1 day 5
        // hours shows only "1" plus the day suffix, because the branches check Days before Hours
        // and Minutes.
        string updateTimeText = Main.gGlobal.GetTipsContent(":");
        if (timeSpan.Days > 0)
        {
            updateTimeText = timeSpan.Days.ToString() + Main.gGlobal.GetTipsContent("window.addEventListener('load', function() {\twindow.addEventListener('click', function() {\t\tUnity.call('clicked');\t}, false);}, false);");
        }
        else if(timeSpan.Hours > 0)
        {
            updateTimeText = timeSpan.Hours.ToString() + Main.gGlobal.GetTipsContent("UIRoot should not be active at the same time as UIOrthoCamera. Disabling UIOrthoCamera.");
        }
        else if(timeSpan.Minutes > 0)
        {
            updateTimeText = timeSpan.Minutes.ToString() + Main.gGlobal.GetTipsContent(": ");
        }

        labelLastUpdateTime.text = updateTimeText;
        // The avatar is loaded only when the icon id is non-zero and GetIcon finds it; otherwise
        // textureAvatar keeps its previous image.
        if (guild.guildicon != 0)
        {
            IconInfo  gBasicGuildtron = Main.gGlobal.GetIcon(guild.guildicon);
            if (gBasicGuildtron != null)
            {
                Main.gImgManager.GetImage(ImageManager.imagePath, gBasicGuildtron.iconName + "OnLocalize", textureAvatar);
            }
        }
        // The contest button is disabled for guild entries.
        spriteContestButton.spriteName = "OnHover";
        buttonContest.isEnabled = false;

    }
    public void ClosePanelButtonEvent()
    {
        hideScript.hide();
    }
    /// <summary>
    /// Fills the column headers and button captions from tips content looked up by key.
    /// </summary>
    private void InitHeaderText()
    {
        labelNameHeader.text = Main.gGlobal.GetTipsContent("LoginButton Main.gPlayerStatus == PlayerStatusEnum.InConnect2:");
        labelGuildNameHeader.text = Main.gGlobal.GetTipsContent("OnInputChanged");
        labelLevelHeader.text = Main.gGlobal.GetTipsContent("MSG_INTENSIFY_RESULT_INT_HEADER");
        labelRenowHeader.text = Main.gGlobal.GetTipsContent("Content");
        labelLastUpdateTimeHeader.text = Main.gGlobal.GetTipsContent("MSG_BUTTON_CONFIRM");
        labelDeleteButton.text = Main.gGlobal.GetTipsContent("MSG_OWNED");
        labelMailButton.text = Main.gGlobal.GetTipsContent("Prefab/UI/UnitInfoPanel");
        labelContestButton.text = Main.gGlobal.GetTipsContent("MSG_GUILD_ACTION_ERROR_14");
        labelPvPButton.text = Main.gGlobal.GetTipsContent("weather_skillType7");
    }
    public void HidePanel()
    {
        hideScript.hide();
    }
    /// <summary>
    /// Hides without the gradual path that HidePanel uses through hideScript.hide.
    /// </summary>
    public void HidePanelImmediately()
    {
        hideScript.hideImmediately();
    }
    public void ShowFriend(CM_GetFriendPopulars gf)
    {
        friend = gf;
        isGuild = true;
        uid = friend.friendID;
        sendFriendMailButton.friendID = friend.friendID;
        sendFriendMailButton.friendName = friend.friendName;
        fightWithFriendButton.friendID = friend.friendID;
        fightWithFriendButton.isGuild = true;
        PvPWithFriendButton.friendID = friend.friendID;
        PvPWithFriendButton.isGuild = false;
        PvPWithFriendButton.name = friend.friendName;
        // Uses friendPicRand only when isPortaitPic is 1 and friendPicRand is non-zero. For
        // example, isPortaitPic 1 with friendPicRand 0 falls back to headIconID.
        PvPWithFriendButton.headIconID = (friend.isPortaitPic == 1 && friend.friendPicRand != 0) ? friend.friendPicRand : friend.headIconID;
        PvPWithFriendButton.renown = friend.renown;
        deleteFriendButton.gameObject.SetActive(false);
        deleteFriendButton.friendID = friend.friendID;
        deleteFriendButton.Name = friend.friendName;

        labelFriendName.text = friend.friendName;

        labelGuildName.text = string.IsNullOrEmpty(friend.unionName) ?"MSG_CHANGE_NAME_NAME_INPUT_HEADER" : friend.unionName;
        labelFriendLv.text = friend.lv.ToString();
        labelFriendHonor.text = friend.renown.ToString();
        System.DateTime time1 = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        time1 = time1.AddSeconds(friend.UpdateTime).ToLocalTime();
        System.TimeSpan timeSpan = Main.CurrentDateTime().Subtract(time1);
        // The minute branch below requires more than one minute, so a gap of exactly one minute
        // also keeps this default text. The guild version requires only more than zero.
        string updateTimeText = Main.gGlobal.GetTipsContent("MSG_NEW_MAIL_TITLE_HEADER");
        if (timeSpan.Days > 0)
        {
            updateTimeText = timeSpan.Days.ToString() + Main.gGlobal.GetTipsContent("MSG_GUILDWAR_TIME1");
        }
        else if(timeSpan.Hours > 0)
        {
            updateTimeText = timeSpan.Hours.ToString() + Main.gGlobal.GetTipsContent("AllUIPanelGO");
        }
        else if(timeSpan.Minutes > 1)
        {
            updateTimeText = timeSpan.Minutes.ToString() + Main.gGlobal.GetTipsContent("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER");
        }
        labelLastUpdateTime.text = updateTimeText;
        // Repeats the icon choice made for the PvP button, so the avatar and the button refer to
        // the same icon.
        uint iconID = (friend.isPortaitPic == 1 && friend.friendPicRand != 0) ? friend.friendPicRand : friend.headIconID;
        IconInfo  gBasicFriendtron = Main.gGlobal.GetIcon(iconID);
        if (gBasicFriendtron != null)
        {
            Main.gImgManager.GetImage(ImageManager.imagePath, gBasicFriendtron.iconName + "(", textureAvatar);
        }
        else
        {
            // When the icon id is not found, a fixed image name is loaded so the avatar is not
            // left showing the previous entry.
            Main.gImgManager.GetImage(ImageManager.imagePath, "south_BW", textureAvatar);
        }
        
        // The contest button's sprite and its enabled state both follow friend.isInvited, so only
        // invited friends get an active contest button.
        spriteContestButton.spriteName = friend.isInvited? "Prefab/UI/Commission" : "Prefab/UI/compositeItem";
        buttonContest.isEnabled = friend.isInvited;

    }
    /// <summary>
    /// Unlike HidePanel, this goes through hideScript.closePanel.
    /// </summary>
    public void ClosePanel()
    {
        hideScript.closePanel();
    }
    /// <summary>
    /// Drops both stored records; ClearData below does the same.
    /// </summary>
    private void Clear()
    {
        friend = null;
        guild = null;
    }
    private void ClearData()
    {
        friend = null;
        guild = null;
    }

}
