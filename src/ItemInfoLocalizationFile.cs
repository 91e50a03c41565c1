/*
 * Fills the shared _LocalizationInfoCollection from four kinds of tables, one method per kind, and
 * every method follows the same pattern. Each method asks ItemInfoLocalizationFileManager to open
 * its file and starts the reader. It then loops until the reader reports the end, building one
 * ItemInfoLocalization per record from labelled reads and turning one delimited string into the
 * numbers kept in _itemPartArray. Records are keyed by spriteName, and a key already present is
 * logged while the new record is dropped. The dictionary is never cleared, so calls add to each
 * other's results and a key loaded by an earlier call blocks the same key in a later one.
 */
using System.Collections.Generic;
using System;

public partial class ItemInfoLocalizationFile
{
    /// <summary>
    /// Holds the records from every method on this instance, one per spriteName; the first record
    /// read for a key is the one kept.
    /// </summary>
    public Dictionary<string, ItemInfoLocalization> _LocalizationInfoCollection = new Dictionary<string, ItemInfoLocalization>();

    /// <summary>
    /// 保存道具本地化表
    /// </summary>
    /// <param name="LocalizationFile">本地化表的路径</param>
    public void SaveItemInfoLocalizationFile(string LocalizationFile)
    {
        ItemInfoLocalization new_item;
        ItemInfoLocalizationFileManager manager = new ItemInfoLocalizationFileManager();
        ItemInfoLocalizationFileManager.ItemInfoLocalizationRead reader = manager.OpenItemFile(LocalizationFile);
        // Called once before the first end check, so the reader is started before
        // LoadLocalizationInfoFinish is asked anything.
        reader.LocalizationInfo();
        while (!reader.LoadLocalizationInfoFinish())
        {
            // A new instance on each pass keeps values from the previous record from carrying over
            // into this one.
            new_item = new ItemInfoLocalization();
            // spriteName becomes the dictionary key below, so it must not be null, because
            // Dictionary.ContainsKey throws ArgumentNullException on a null key.
            reader.ReadEntry("icon_file", out new_item.spriteName);
            reader.ReadNumber("Lv", out new_item.lv);

            string msg;
            reader.GetLocalizationText("DoProcess Error", out msg);
            // An empty or null string leaves _itemPartArray untouched. Without this check, Split
            // would turn an empty string into one empty segment and Convert.ToUInt32 would throw
            // on it.
            if (!string.IsNullOrEmpty(msg))
            {
                string[] msgs = msg.Split('\uFFD4');
                foreach (string msg_part in msgs)
                {
                    // Each segment must be a non-negative whole number, or Convert.ToUInt32 throws
                    // and the load stops with earlier records already stored. Integer division
                    // drops any remainder, so "76" gives 2 and "100" also gives 2.
                    new_item._itemPartArray.Add(Convert.ToUInt32(msg_part) / 38);
                }
            }
            reader.ReadValue("--:--:--", out new_item.localizedMessageID);
            reader.ReadField("MSG_REFRESH_TIME", out new_item.ToTitleTextID);
            reader.ReadColumn("MSG_INTENSIFY_PAGE_CLICK_SELECT", out new_item.descriptionMessageID);
            reader.ReadIndex("MSG_ATTR_INT", out new_item.resourceIndex);
            reader.ReadValue("buff_ADDEF", out new_item.unknownBytes2);
            reader.LocalizationInfo_GetInfo(".png", out new_item.ResourceMD5);
            reader.ReadType("MSG_WARRIOR_TIME_OPEN", out new_item.type);
            reader.ReadLimit("Chapter_ReqMinLevel", out new_item.unknownInt);
            reader.LocalizationInfo_GetInfo("RTP_Training", out new_item.unknownBytes4);
            reader.ReadField("Commission_HPBonus_Rate", out new_item.storedSell);
            reader.ReadEntry("EnemyChar_PicID", out new_item.overlayUse);
            reader.ReadNumber("MSG_LAST_UPDATE_TIME_3", out new_item.TransType);
            reader.ReadCell("Item UID", out new_item.SellPrice);
            reader.ReadColumn("msgTitle_3", out new_item.ChangeColor);
            reader.ReadCell("MSG_LOGIN_PAGE_REGISTER_ACCOUNT", out new_item.messageCounter);

            // ContainsKey is checked first because Dictionary.Add throws on a repeated key. The
            // later duplicate is only logged with its key and then discarded.
            if (_LocalizationInfoCollection.ContainsKey(new_item.spriteName))
            {
                Logger.LogWarning(".png" + new_item.spriteName.ToString());
            }
            else
            {
                _LocalizationInfoCollection.Add(new_item.spriteName, new_item);
            }
            // Runs at the end of every pass, after the record is stored or skipped, so a duplicate
            // still reaches it before the next end check.
            reader.ClearLocalizationInfo();
        }
    }

    /// <summary>
    /// 保存抗体本地化表
    /// </summary>
    /// <param name="LocalizationFile">本地化表的路径</param>
    public void SaveAntibodyLocalizationFile(string LocalizationFile)
    {
        ItemInfoLocalization new_item;
        ItemInfoLocalizationFileManager manager = new ItemInfoLocalizationFileManager();
        ItemInfoLocalizationFileManager.ItemInfoLocalizationRead reader = manager.OpenAntibodyFile(LocalizationFile);
        // This table starts with BeginRead and is tested with IsReadFinished, where the item table
        // uses LocalizationInfo and LoadLocalizationInfoFinish.
        reader.BeginRead();
        while (!reader.IsReadFinished())
        {
            new_item = new ItemInfoLocalization();
            reader.ReadName("MSG_ARMY_TYPE_LONG_", out new_item.spriteName);
            reader.LocalizationInfo_GetInfo("MSG_TRAIN_HOUSE_SHORTENTRAIN_BTN", out new_item.lv);

            string msg;
            reader.ReadCell("MSG_NEW_MAIL_TITLE_WATER_MARK", out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                string[] msgs = msg.Split('a');
                foreach (string msg_part in msgs)
                {
                    // Segments split on 'a' are divided by 78, so "156a234" yields 2 and 3; a
                    // segment such as "abc" splits into empty parts and makes Convert.ToUInt32
                    // throw.
                    new_item._itemPartArray.Add(Convert.ToUInt32(msg_part) / 78);
                }
            }
            reader.ReadEntry("[FFFFFF]", out new_item.localizedMessageID);
            reader.ReadTitle("dailymission_type", out new_item.ToTitleTextID);
            reader.LocalizationInfo_GetInfo("MSG_TRAIN_HOUSE_STOPTRAIN_BTN", out new_item.descriptionMessageID);
            reader.ReadColumn("{0} / {1}", out new_item.resourceIndex);
            reader.ReadValue("MSG_GUILDWAR_TOWN_MAIN_ENEMY", out new_item.unknownBytes2);
            reader.LocalizationInfo_GetInfo("Prefab/UI/OneHelperInfo", out new_item.ResourceMD5);
            reader.ReadType("MSG_PARTNER_FORCE_TITLE", out new_item.type);
            reader.ReadType("Error:maxShift > AH_CODE_MAX_LEN", out new_item.unknownInt);
            reader.ReadEntry("light_y", out new_item.unknownBytes4);
            reader.ReadPrice("Prefab/UI/OneTournamentMatchDetail", out new_item.storedSell);
            reader.ReadEntry("--", out new_item.overlayUse);
            reader.ReadColumn("MSG_NOT_ENOUGH_ITEM_CON", out new_item.TransType);
            reader.ReadCell("EnemyChar_BGID", out new_item.SellPrice);
            reader.GetLocalizationText("MSG_GUILD_PAGE_ONE_STRONGHOLD_NAME_", out new_item.ChangeColor);
            reader.ReadColumn("|", out new_item.messageCounter);

            // Uses the same first-wins rule as the item table, but a duplicate here is reported
            // through Logger.LogError.
            if (_LocalizationInfoCollection.ContainsKey(new_item.spriteName))
            {
                Logger.LogError("MSG_INTENSIFY_RESULT_STR_HEADER" + new_item.spriteName.ToString());
            }
            else
            {
                _LocalizationInfoCollection.Add(new_item.spriteName, new_item);
            }
            // Reached on every pass, whether the record was stored or rejected as a duplicate.
            reader.MoveNext();
        }
    }

    /// <summary>
    /// 保存卡牌本地化表
    /// </summary>
    /// <param name="LocalizationFile">本地化表的路径</param>
    public void SaveCardLocalizationFile(string LocalizationFile)
    {
        ItemInfoLocalization new_item;
        ItemInfoLocalizationFileManager manager = new ItemInfoLocalizationFileManager();
        ItemInfoLocalizationFileManager.ItemInfoLocalizationRead reader = manager.OpenCardFile(LocalizationFile);
        // This table shares the item table's start call but uses IsEndOfFile as its loop test.
        reader.LocalizationInfo();
        while (!reader.IsEndOfFile())
        {
            new_item = new ItemInfoLocalization();
            reader.ReadValue("Item_coin.png", out new_item.spriteName);
            reader.ReadIndex("lastTownY", out new_item.lv);

            string msg;
            reader.ReadColumn("MSG_YOU_GOT", out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                string[] msgs = msg.Split('9');
                // The loop starts at index 1, so the text before the first '9' is never converted.
                // For example, "1509300" splits into "150" and "300" and adds only 300 / 75 = 4. A
                // string with no '9' gives one segment and adds nothing.
                for (int i = 1; i < msgs.Length; i++)
                {
                    new_item._itemPartArray.Add(Convert.ToUInt32(msgs[i]) / 75);
                }
            }
            reader.ReadEntry("Audio/rtp_sfx17", out new_item.localizedMessageID);
            reader.ReadName("MSG_GUILDWAR_MAINPOPUP_TOWN_", out new_item.ToTitleTextID);
            reader.GetLocalizationText("/", out new_item.descriptionMessageID);
            reader.ReadIndex("south_BW", out new_item.resourceIndex);
            reader.ReadSprite("button_B", out new_item.unknownBytes2);
            reader.ReadLimit("MSG_SYSTEM_CONFIRM_ITEM", out new_item.ResourceMD5);
            reader.LocalizationInfo_GetInfo("//", out new_item.type);
            reader.ReadType("MSG_MAIL_CONTENT_DELETE_MAIL_BUTTON", out new_item.unknownInt);
            reader.ReadEntry("ride03", out new_item.unknownBytes4);
            reader.ReadField("--", out new_item.storedSell);
            reader.ReadEntry("rank_D", out new_item.overlayUse);
            reader.LocalizationInfo_GetInfo("window.addEventListener('load', function() {\twindow.addEventListener('click', function() {\t\tUnity.call('clicked');\t}, false);}, false);", out new_item.TransType);
            reader.ReadNumber("MSG_MENU_CARD_LIST_NULL", out new_item.SellPrice);
            reader.GetLocalizationText("  ", out new_item.ChangeColor);
            reader.LocalizationInfo_GetInfo("Current List At ", out new_item.messageCounter);

            // A duplicate key here is only reported through Logger.LogInfo, and the first record
            // stays in place.
            if (_LocalizationInfoCollection.ContainsKey(new_item.spriteName))
            {
                Logger.LogInfo("MSG_ENHACE_FAIL_MAIN_CARD_NULL" + new_item.spriteName.ToString());
            }
            else
            {
                _LocalizationInfoCollection.Add(new_item.spriteName, new_item);
            }
            // Runs once per pass after the store-or-skip decision, before IsEndOfFile is checked
            // again.
            reader.NextRecord();
        }
    }

    /// <summary>
    /// 保存卡组本地化表
    /// </summary>
    /// <param name="LocalizationFile">本地化表的路径</param>
    public void SaveCardPackageLocalizationFile(string LocalizationFile)
    {
        ItemInfoLocalization new_item;
        ItemInfoLocalizationFileManager manager = new ItemInfoLocalizationFileManager();
        ItemInfoLocalizationFileManager.ItemInfoLocalizationRead reader = manager.OpenCardPackageFile(LocalizationFile);
        // This table is started with StartRead and is tested with IsEndOfTable.
        reader.StartRead();
        while (!reader.IsEndOfTable())
        {
            new_item = new ItemInfoLocalization();
            reader.ReadSprite("Prefab/UI/CardPerviousPage", out new_item.spriteName);
            reader.ReadCell("Honor_ChapterType", out new_item.lv);

            string msg;
            reader.LocalizationInfo_GetInfo("XML TEXT = ", out msg);
            if (!string.IsNullOrEmpty(msg))
            {
                string[] msgs = msg.Split('{');
                foreach (string msg_part in msgs)
                {
                    // Unlike the other three tables, these values are not divided: each segment is
                    // stored as parsed, so "5{7" adds 5 and 7. An empty segment, as in "5{{7",
                    // makes Convert.ToUInt32 throw.
                    new_item._itemPartArray.Add(Convert.ToUInt32(msg_part));
                }
            }
            reader.ReadField("--/--", out new_item.localizedMessageID);
            reader.LocalizationInfo_GetInfo("list_barC", out new_item.ToTitleTextID);
            reader.GetLocalizationText("P", out new_item.descriptionMessageID);
            reader.ReadCell("TW", out new_item.resourceIndex);
            reader.ReadName("MSG_ENCHANT_IDENTIFICATION_ORG", out new_item.unknownBytes2);
            reader.LocalizationInfo_GetInfo("lastTownY", out new_item.ResourceMD5);
            reader.ReadType("Prefab/Effect/CardEffect/HolyLightEffect", out new_item.type);
            reader.ReadType("MSG_COUNTRYWAR_BATTLE_DEFEND_LV_HEADER", out new_item.unknownInt);
            reader.LocalizationInfo_GetInfo("MSG_DAILYMISSION_LABELHEADER", out new_item.unknownBytes4);
            reader.ReadEntry("item_SellWprice", out new_item.storedSell);
            reader.LocalizationInfo_GetInfo("grow_atk", out new_item.overlayUse);
            reader.ReadColumn("button_A", out new_item.TransType);
            reader.LocalizationInfo_GetInfo("MSG_GUILD_ACTION_ERROR_16", out new_item.SellPrice);
            reader.LocalizationInfo_GetInfo("granted permissions: ", out new_item.ChangeColor);
            reader.ReadNumber("00", out new_item.messageCounter);

            // Uses the same first-wins rule as the other tables, with the duplicate reported
            // through Logger.LogMessage.
            if (_LocalizationInfoCollection.ContainsKey(new_item.spriteName))
            {
                Logger.LogMessage("MSG_GUILD_PAGE_ONE_APPLICANT_NAME_HEADER" + new_item.spriteName.ToString());
            }
            else
            {
                _LocalizationInfoCollection.Add(new_item.spriteName, new_item);
            }
            // Called once per record as the last step of the pass, after the record is stored or
            // skipped.
            reader.AdvanceRow();
        }
    }
}
