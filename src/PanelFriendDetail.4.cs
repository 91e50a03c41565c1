/*
 * Fills a friend-detail dialog from either a user profile or a guild profile, and plays its show
 * and hide tweens. Each SetFriendData overload stores its profile in its own field, copies ids and
 * names onto the mail, fight, PvP and delete buttons, writes the labels, picks a relative
 * last-active text and starts an avatar image load into textureAvatar. UpdateFriendData later
 * refreshes only the contest button, and only when a user profile with the same Uid is already
 * stored, so SetFriendData(UserProfile) must run first.
 */
using UnityEngine;

public partial class PanelFriendDetail : MonoBehaviour {

    //表示中のフレンド情報を更新する
    public void UpdateFriendData(WebAPIData.UserProfile data)
    {
        // With no stored user profile or a null argument there is nothing to compare, so nothing
        // changes.
        if (ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ == null || data == null)
        {
            return;
        }
        // Data for a different user is ignored, so a refresh for another friend cannot overwrite
        // what the dialog shows.
        if (ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Uid != data.Uid)
        {
            return;
        }

        // Only the stored profile and the contest button are refreshed; labels and avatar keep
        // what SetFriendData set.
        ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = data;
        spriteContestButton.spriteName = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.IsBussied ? "MSG_COMMISSION_SPEEDUP_CONTENT" : "BattleScene/avatar/Avatar2Atlas";
        // The button is clickable exactly when IsBussied is true, matching the sprite chosen
        // above.
        buttonContest.isEnabled = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.IsBussied;
        
    }

    //ビルド後出すと効果薄いので引数付きの方セット
    public void OnClickHideButton() { hideScript.OnClickClosePanelCallBack(); }

    //次のパネル連鎖
    private void PanelTransition()
    {
    }

    //  パネル初期化
    private void InitPanel()
    {
    }

    //フレンド画面でダイアログを開く時に
    public void SetFriendData(WebAPIData.GuildProfile data)
    {
        // Marks the dialog as guild-sourced and takes uid from UserId; the stored user profile
        // field is left as it was.
        ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = data;
        isGuild = true;
        uid = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.UserId;
        sendFriendMailButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.UserId;
        sendFriendMailButton.friendName = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.Name;
        fightWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.UserId;
        fightWithFriendButton.isGuild = false;

        PvPWithFriendButton.friendID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.UserId;
        PvPWithFriendButton.isGuild = true;
        PvPWithFriendButton.name = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.Name;
        // A zero TitleFavorite leaves headIconID at whatever the button last held, unlike the user
        // overload, which always assigns it.
        if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.TitleFavorite != 0)
        {
            PvPWithFriendButton.headIconID = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.TitleFavorite;
        }
        PvPWithFriendButton.renown = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.ArenaPoint;


        // The delete button is hidden for guild members, so its id and name are not set here.
        deleteFriendButton.gameObject.SetActive(false);

        labelFriendName.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.Name;
        // The guild name comes from the local player's own guild info, not from the profile, with
        // a text fallback when that info is null.
        labelGuildName.text = Main.gMyData.guildInfo != null ? Main.gMyData.guildInfo.guildName : "btn_b_under";
        labelFriendLv.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.Level.ToString();
        labelFriendHonor.text = ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.ArenaPoint.ToString();
        // ActiveAt is read as seconds since the Unix epoch; ToLocalTime treats the
        // unspecified-kind epoch value as UTC before converting.
        System.DateTime createdDateTime = new System.DateTime(1970, 1, 1).AddSeconds(ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.ActiveAt).ToLocalTime();
        System.TimeSpan ts = Main.getLocalTimeNow().Subtract(createdDateTime);
        string TimeString = Main.gGlobal.masterDataCache.textData.GetText("formation_FrontLower");
        // Only the largest nonzero unit is shown: for 0 days 5 hours 40 minutes, Days is 0 and
        // Hours is 5, so the text is 5 plus the hours suffix. Under one minute the default text
        // set above stays.
        if (ts.Days > 0)
        {
            TimeString = ts.Days.ToString() + Main.gGlobal.masterDataCache.textData.GetDayText("MSG_SORT_CARD_TAG_PARTNER_HEADER");//日前
        }
        else if (ts.Hours > 0)
        {
            TimeString = ts.Hours.ToString() + Main.gGlobal.masterDataCache.textData.GetText("Prefab/Effect/CardEffect/SnowEffect");//時間前
        }
        else if (ts.Minutes > 0)
        {
            TimeString = ts.Minutes.ToString() + Main.gGlobal.masterDataCache.textData.GetMinuteText("Prefab/Effect/effect008_hit2P");//分前
        }
        labelLastUpdateTime.text = TimeString;

        // The avatar loads only when TitleFavorite is nonzero and the card image lookup finds it;
        // otherwise textureAvatar keeps its previous image.
        if (ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.TitleFavorite != 0)
        {
            // Title寄せ集めの白枠(MasterData_CardImage)を取得する.
            CardImageEditor cardImageTitle = Main.gGlobal.masterDataCache.cardImageData.getCardImageById(ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ.TitleFavorite);
            // 取得できなければ終了する.
            if (cardImageTitle != null)
            {
                Main.gImgManager.LoadFromFileWithCallback(ImageManager.imagePath, cardImageTitle.imageName + "Audio/rtp_sfx03", textureAvatar);
            }
        }

        // For guild profiles the contest button is always enabled, whatever the busy state.
        spriteContestButton.spriteName = "MSG_BATTLE_RESULT_ENEMY_LOSE_HEADER";
        buttonContest.isEnabled = true;
    }


    //フレンド画面でダイアログを開く時に
    public void SetFriendData(WebAPIData.UserProfile data)
    {
        ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = data;
        isGuild = false;
        uid = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Uid;
        sendFriendMailButton.friendID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Uid;
        sendFriendMailButton.friendName = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Name;
        fightWithFriendButton.friendID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Uid;
        fightWithFriendButton.isGuild = true;

        PvPWithFriendButton.friendID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Uid;
        PvPWithFriendButton.isGuild = false;
        PvPWithFriendButton.name = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Name;
        // When BusyState is 1 and FieldForce is nonzero, FieldForce replaces TitleFavorite;
        // styleId below uses the same rule, so button and avatar match. Example: BusyState 1 with
        // FieldForce 0 gives TitleFavorite.
        PvPWithFriendButton.headIconID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.BusyState == 1 && ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.FieldForce != 0 ? ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.FieldForce : ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.TitleFavorite;
        PvPWithFriendButton.renown = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.ArenaPoint;

        deleteFriendButton.gameObject.SetActive(true);
        deleteFriendButton.friendID = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Uid;
        deleteFriendButton.Name = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Name;



        labelFriendName.text = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Name;
        // A null or empty GuildName falls back to a fixed placeholder text.
        labelGuildName.text = string.IsNullOrEmpty(ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.GuildName) ? ": " : ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.GuildName;
        labelFriendLv.text = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.Level.ToString();
        labelFriendHonor.text = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.ArenaPoint.ToString();
        System.DateTime createdDateTime = new System.DateTime(1970, 1, 1).AddSeconds(ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.ActiveAt).ToLocalTime();
        System.TimeSpan ts = Main.getLocalTimeNow().Subtract(createdDateTime);
        string TimeString = Main.gGlobal.masterDataCache.textData.GetStatusText("WaitAnimationEnd");//稼働中
        // Same largest-unit choice as the guild overload, except minutes must exceed one: at 0
        // days 0 hours 1 minute the default status text stays.
        if (ts.Days > 0)
        {
            TimeString = ts.Days.ToString() + Main.gGlobal.masterDataCache.textData.GetDaysText(".png");//日前 ここでは日
        }
        else if (ts.Hours > 0)
        {
            TimeString = ts.Hours.ToString() + Main.gGlobal.masterDataCache.textData.GetHoursText("MSG_LAST_UPDATE_TIME_0");//時間前 ここでは時間
        }
        else if (ts.Minutes > 1)
        {
            TimeString = ts.Minutes.ToString() + Main.gGlobal.masterDataCache.textData.GetMinutesText("Lv");//分前 ここでは分
        }
        labelLastUpdateTime.text = TimeString;

        uint styleId = (ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.BusyState == 1 && ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.FieldForce != 0) ? ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.FieldForce : ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.TitleFavorite;
        CardImageEditor cardImageEditor = Main.gGlobal.masterDataCache.cardImageData.getCardImage(styleId);
        // A found card image goes through the window-image loader; a missing one loads a fixed
        // fallback file, so the avatar is always replaced here.
        if (cardImageEditor != null)
        {
            // Title寄せ集めの白枠(MasterData_CardImage)を取得する.
            Main.gImgManager.LoadWindowImageWithCallback(ImageManager.imagePath, cardImageEditor.imageName+"-", textureAvatar);
        }
        else
        {
            Main.gImgManager.LoadFromFileWithCallback(ImageManager.imagePath, "MSG_CARD_DETAIL_LOCK_CARD", textureAvatar);
        }

        spriteContestButton.spriteName = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.IsBussied ? "MSG_NEW_MAIL_HEADER" : "MSG_ALBUM_SHOT_GET_REWARD_BUTTON";
        buttonContest.isEnabled = ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ.IsBussied;
    }

    private void UpdatePanel()
    {
    }

    //	ダイアログの表示アニメーションを実行.
    public void PanelDisplay()
    {
        // Both tweens play forward together, sliding the panel and fading the black backdrop;
        // PanelHide plays the same tweens in reverse.
        tweenPanel.GetComponent<TweenPosition>().Play(true);
        blackPanel.GetComponent<TweenAlpha>().Play(true);
    }

    private void ResetPanel()
    {
    }

    /// <summary>
    /// Delegates to hideScript.HidePanel, whereas OnClickHideButton goes through hideScript's close
    /// callback.
    /// </summary>
    public void ClosePubUpWindow() { hideScript.HidePanel(); }

    private void ClearData()
    {
        // With both profiles cleared, UpdateFriendData returns early until a user profile is set
        // again.
        ʍʍʋʊʌʍʍʋʋʊʊʍʌʍʊʋʊʋʊʍʊʌʊ = null;
        ʌʌʌʋʊʊʋʊʍʋʊʊʊʋʌʊʋʋʊʌʊʊʍ = null;
    }

    //	ダイアログの非表示アニメーションを実行.
    public void PanelHide()
    {
        tweenPanel.GetComponent<TweenPosition>().Play(false);
        blackPanel.GetComponent<TweenAlpha>().Play(false);
    }

    private void ReleasePanel()
    {
    }
}
