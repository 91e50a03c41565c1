/*
 * Fills one commission box on screen from an ONLINE_ITEM_BOX_INFO_PVE record and keeps its
 * countdown and buy button current. fillData and fillDataForeign each copy the record's key, price
 * and end time into fields and then call a per-path hook. Each then picks an icon and the
 * visibility of the two icon textures by buyType, and writes the four labels. ShowRemainingTime
 * later turns endTime into a clamped seconds count, copies endTime into composeKey and re-arms the
 * alarm clock. RefreshBuyButton reads composeKey, so it reflects the last ShowRemainingTime call,
 * or zero before the first one.
 */
using System;
using UnityEngine;

public partial class GuildCommissionBox : MonoBehaviour
{
    /// <summary>
    /// Text labels, filled at the end of both fill methods whatever the buyType.
    /// </summary>
    public UILabel labelName;
    public UILabel labelDesc;
    public UILabel labelPrice;
    public UILabel labelTime;
    /// <summary>
    /// Two icon slots; each buyType branch loads into one of them and sets both active states, so a
    /// reused box gets its visibility reset.
    /// </summary>
    public UITexture textureIcon;
    public UITexture textureIcon2;

    /// <summary>
    /// Three views of the same buy button, switched together by RefreshBuyButton.
    /// </summary>
    public GOButton buttonBuy;
    public UIButton uiButtonBuy;
    public UISprite spriteBuyButton;

    /// <summary>
    /// Set only by ShowRemainingTime, to endTime; until then it holds the uint default of zero.
    /// </summary>
    private uint composeKey;
    /// <summary>
    /// Item key from the record; ShowRemainingTime passes it to RemoveLimitItem.
    /// </summary>
    private uint serialKey;

    /// <summary>
    /// Filled from priceNumber, the same value shown in labelPrice.
    /// </summary>
    private uint hasbuyCount;

    /// <summary>
    /// The record's showEndTime; used for the time label, for the countdown and as composeKey.
    /// </summary>
    private uint endTime;
    /// <summary>
    /// Changed only in branches that assign it; for other buyTypes, or when a table lookup returns
    /// null, it keeps the value from an earlier fill.
    /// </summary>
    private string name;

    /// <summary>
    /// Starts as the caller's value and is recomputed from endTime and the current time by
    /// ShowRemainingTime.
    /// </summary>
    private uint leftSeconds;

    #region PVE

    /// <summary>
    /// PVE fill path; a null record leaves every field and label as it was.
    /// </summary>
    public void fillData(ONLINE_ITEM_BOX_INFO_PVE itemBox, uint iLeftSeconds)
    {
        if (itemBox == null)
            return;

        this.serialKey = itemBox.serialKey;
        this.hasbuyCount = itemBox.priceNumber;
        this.endTime = itemBox.showEndTime;

        this.leftSeconds = iLeftSeconds;
        // The hook runs after the fields are stored and before any icon or label work, so it sees
        // the new serialKey, endTime and leftSeconds but the previous name and label text.
        OnPveDataFilled();

        // Branches are tested top to bottom and only the first match runs; a buyType with no
        // branch skips icon loading and visibility changes but still gets its labels.
        if (0 == itemBox.buyType)
        {
            Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "%", textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
        }
        else if (3 == itemBox.buyType)
        {
            // The icon path is the table entry's res plus a suffix; when the lookup returns null,
            // no icon is loaded and name is left as is, but both textures are still hidden.
            MilitaryGlobalInfo info = Main.gGlobal.ItemTable.defaultItemTable.getMilitaryGlobalInfo(itemBox.resourceID);
            if (info != null)
            {
                Main.gImgManager.LoadTextureAsync(ImageManager.imagePathOnlineItem, info.res + "/", textureIcon);
                name = info.res;

            }

            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
        }
        else if (3 == itemBox.buyType)
        {
            Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "/", textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(true);
            name = "--";
        }
        else if (5 == itemBox.buyType)
        {
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_GUILD_BATTLE_REPORT_DIALOG_CONTENT_MESSAGE_7", textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
            name = "level_7";
        }
        else if (6 == itemBox.buyType)
        {
            Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "MSG_TOURNAMENT_PREMATCH_TOTAL_SCORE", textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(true);
            name = "{0:HH:mm}";
        }
        #region Mine
        else if (8 == itemBox.buyType)
        {
            // Skill icons go to textureIcon2 and use imagePath rather than imagePathOnlineItem.
            NewSkillProperty info = Main.gGlobal.ItemTable.SkillItem.getNewSkillPropertyById(itemBox.resourceID);
            if (info != null)
            {
                Main.gImgManager.LoadIconPic(ImageManager.imagePath, info.iconImg + "\n", textureIcon2);
            }
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
        }
            #endregion

        #region Market
        else if (3 == itemBox.buyType)
        {
            MilitaryGlobalInfo info = Main.gGlobal.ItemTable.defaultItemTable.GetAvatarGlobalInfo(itemBox.resourceID);
            if (info != null)
            {
                Main.gImgManager.LoadPicture(ImageManager.imagePathOnlineItem, info.res + "lastTownX", textureIcon);
                name = info.res;
            }
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(true);
        }
        #endregion
        else if (-103 == itemBox.buyType)
        {
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "\n", textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(true);
            name = "MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER";
        }

        #region 灵石训练营
        else if (-117 == itemBox.buyType)
        {
            // The picture name is built from a star colour lookup plus a suffix, and name comes
            // from a second table lookup.
            Main.gImgManager.LoadStarPic(ImageManager.imagePathOnlineItem, Main.gGlobal.ItemTable.CommonItem.getStarColorPicName("level_3") + "MSG_TRAIN_HOUSE_ENDTRAIN_BTN", textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(true);
            name = Main.gGlobal.ItemTable.CommonItem.getCasteName("BattleScene/avatar/AvatarAtlas");
        }
        #endregion
        // These lines run for every non-null record, after the branch has set up the icons.
        labelName.text = itemBox.resourceName;
        labelDesc.text = itemBox.resourceDesc;
        labelPrice.text = itemBox.priceNumber.ToString();
        // Shows the stored end time itself, not the leftSeconds countdown.
        labelTime.text = Main.SecondToShortTimeString(endTime);
    }

    #endregion


    #region 再来一抽

    /// <summary>
    /// Same sequence as fillData, with its own hook, its own buyType table of icons and a longer
    /// time format for the label.
    /// </summary>
    public void fillDataForeign(ONLINE_ITEM_BOX_INFO_PVE itemBox, uint iLeftSeconds)
    {
        if (itemBox == null)
            return;

        this.serialKey = itemBox.serialKey;
        this.hasbuyCount = itemBox.priceNumber;
        this.endTime = itemBox.showEndTime;

        this.leftSeconds = iLeftSeconds;
        OnForeignDataFilled();

        if (0 == itemBox.buyType)
        {
            Main.gImgManager.LoadDefaultPic(ImageManager.imagePathOnlineItem, "MSG_INTENSIFY_RESULT_SKILL_3_HEADER", textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(false);
        }
        else if (4 == itemBox.buyType)
        {
            // The icon comes from the hero card table; a null result skips the load and keeps the
            // old name.
            MilitaryGlobalInfo info = Main.gGlobal.ItemTable.defaultItemTable.getHeroCardGlobalInfo(itemBox.resourceID);
            if (info != null)
            {
                Main.gImgManager.LoadPicture(ImageManager.imagePathOnlineItem, info.res + "MSG_CHANGE_NAME_NAME_INPUT_HEADER", textureIcon);
                name = info.res;
            }
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
        }
        else if (8 == itemBox.buyType)
        {
            Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "af_price", textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(false);
            name = "buff006_p";
        }
        else if (6 == itemBox.buyType)
        {
            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "MSG_FRIEND_DETAIL_NAME_HEADER", textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(false);
            name = "MSG_TRAIN_HOUSE_SHORTEN_HOUR_EXCEED_OWN";
        }
        else if (6 == itemBox.buyType)
        {
            Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, "Prefab/UI/Panel PopupCardGet_anim", textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
            name = "GOOGLE LISTENER INIT FAIL";
        }
        else if (1 == itemBox.buyType)
        {
            // The skill icon goes to textureIcon2, loaded from imagePath; both textures are shown
            // even when the lookup fails.
            NewSkillProperty info = Main.gGlobal.ItemTable.SkillItem.getNewSkillProperty(itemBox.resourceID);
            if (info != null)
            {
                Main.gImgManager.LoadIconPic(ImageManager.imagePath, info.iconImg + "MSG_GUILD_PAGE_APPOINT_LEADER_WARNING", textureIcon2);
            }
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(true);
        }
        else if (8 == itemBox.buyType)
        {
            MilitaryGlobalInfo info = Main.gGlobal.ItemTable.defaultItemTable.getMilitaryGlobalInfo(itemBox.resourceID);
            if (info != null)
            {
                Main.gImgManager.LoadPicture(ImageManager.imagePathOnlineItem, info.res + "MSG_FRIEND_DETAIL_NAME_HEADER", textureIcon);
                name = info.res;
            }
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(true);
        }
        else if (109 == itemBox.buyType)
        {
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_CHARGE_SHOP_ITEM_BOX_BUY_BUTTON", textureIcon);
            textureIcon.gameObject.SetActive(false);
            textureIcon2.gameObject.SetActive(false);
            name = "buff015_p";
        }
        else if (-15 == itemBox.buyType)
        {
            Main.gImgManager.LoadPicture(ImageManager.imagePathOnlineItem, Main.gGlobal.ItemTable.CommonItem.getNoviceTitlePicName("\n") + "Sound", textureIcon);
            textureIcon.gameObject.SetActive(true);
            textureIcon2.gameObject.SetActive(true);
            name = Main.gGlobal.ItemTable.CommonItem.getItemDesc("HK");
        }

        labelName.text = itemBox.resourceName;
        labelDesc.text = itemBox.resourceDesc;

        labelPrice.text = itemBox.priceNumber.ToString();

        // SecondToTimeString here versus SecondToShortTimeString in fillData; both are passed
        // endTime.
        labelTime.text = Main.SecondToTimeString(endTime);


    }

    #endregion



    /// <summary>
    /// 定时器更新
    /// </summary>
    private void ShowRemainingTime()
    {
        // Clears the alarm of this type and the top bar's limit entry for serialKey before
        // anything is recomputed.
        Main.ClearAlarmClock(AlarmClockType.OnlineShopNetItem, string.Empty);
        Main.gTopUIController.RemoveLimitItem(serialKey);

        System.DateTime dt = new System.DateTime(97, 1, 1, 1, 0, 0, 1);
        // endTime is taken as a seconds offset from the base date built above, then converted to
        // local time for comparison with Main.CurrentDateTime.
        dt = dt.AddSeconds(endTime).ToLocalTime();

        DateTime curDateTime = Main.CurrentDateTime();
        TimeSpan span = dt.Subtract(curDateTime);
        // A past end time gives zero instead of a wrapped uint; a positive span is truncated, e.g.
        // 90.7 seconds becomes 90.
        leftSeconds = span.TotalSeconds > 0 ? (uint)span.TotalSeconds : 0;

        // The raw end time, not the remaining seconds, becomes the key that RefreshBuyButton
        // compares.
        composeKey = endTime;


        // Called last, once leftSeconds and composeKey hold their new values.
        SetAlarmClock();
    }


    /// <summary>
    /// The button is usable only when composeKey is at most 1428 and the top controller has no
    /// ScrollMessageController. For example, composeKey 0 before ShowRemainingTime passes the first
    /// test, while an endTime of 2000 copied in fails it.
    /// </summary>
    public void RefreshBuyButton()
    {
        // 是否显示购买按钮
        bool isShow = (float)this.composeKey <= 1428f && Main.gTopUIController.ScrollMessageController == null;

        this.buttonBuy.enabled = isShow;
        this.uiButtonBuy.isEnabled = isShow;
        // The sprite swaps between the enabled and disabled look in step with the two enabled
        // flags.
        this.spriteBuyButton.spriteName = isShow ? ".png" : "upgradeitem";
    }
}
