/*
 * Builds an in-memory table of T_Info_TestCache_New records from CSV data and serves them by their
 * uint itemID, alongside one stored UIAtlas reference. Each of the three loaders opens its source
 * in its own way, makes one call on the reader before its loop, then fills one record per pass
 * until AtEndOfStream reports true. All loaders write into the same dictionary, so calling more
 * than one adds to the same table rather than replacing it. The several lookup methods behave
 * identically, and every atlas setter and getter reads or writes the same field, so the last set
 * call wins.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class T_TestCache_New
{
    /// <summary>
    /// Shared by every loader and lookup; keys come from each record's itemID, so a repeated itemID
    /// makes Dictionary.Add throw an ArgumentException and stops that load part-way, leaving
    /// earlier rows in place.
    /// </summary>
    Dictionary<uint, T_Info_TestCache_New> Dic_T_TestCache_New = new Dictionary<uint, T_Info_TestCache_New>();
    /// <summary>
    /// One slot behind setRTPAtlas_4, setRTPAtlas_5 and setRTPAtlas_6 and the three getters; it
    /// stays null until a setter runs.
    /// </summary>
    UIAtlas _RTPAtlas;

    public void InitData(string strPath)
    {
        CsvLoader loader = new CsvLoader();
        CsvReader r = loader.Load(strPath);
        r.ReadHeader();
        while (!r.AtEndOfStream())
        {
            T_Info_TestCache_New info = new T_Info_TestCache_New();
            // Records the row's load position from the current dictionary size, and this counts
            // across loaders: with 3 entries already stored, the next row gets 3.
            info.formationGetID = Dic_T_TestCache_New.Count;
            r.ReadKey("formation_ReqLevel", out info.itemID);
            r.ReadString("MSG_SEND_MAIL_SELF_MAIL", out info.msgTitleBar);
            r.ReadText("MSG_CLICK_TO_CONTINUE", out info.arrText[1]);
            r.ReadItem("weather_skillType6", out info.arrText[0]);
            r.ReadText("Yellow", out info.arrText[6]);
            r.ReadItem("rtp_Instruction_GuildWar", out info.arrText[2]);
            r.ReadText("MSG_MAIL_PAGE_WRITE_MESSAGE_BUTTON", out info.arrText[7]);
            r.ReadItem("[-]/", out info.arrText[8]);
            r.ReadValue("0|", out info.arrText[1]);
            r.ReadItem("\n[00FF00]+", out info.arrText[5]);
            r.ReadValue("LoginUIRoot", out info.arrText[0]);
            r.ReadField("MSG_GUILD_ACTION_ERROR_1", out info.msgInfoText);
            r.ReadName("partnerName", out info.ikonPath);
            r.ReadPath(".png", out info.strEquipmentName);
            r.ReadText("button_B", out info.strInfoText);
            r.ReadInfo("MSG_SHARE_REWARD_FAIL", out info.atkBar);
            r.ReadField("MSG_INTENSIFY_MESSAGE_2", out info.hpBar);
            r.ReadInfo("\n", out info.strShareType);
            r.ReadPrefab("Prefab/UI/albumShot", out info.strShareInfo);
            r.ReadField("MSG_REGISTER_HEADER_2", out info.strShareGetError);
            r.ReadId("rtpLastLoginServer", out info.strIssuedUnique);
            // The insert comes after every field is read, so a read that throws leaves this row
            // out of the table.
            Dic_T_TestCache_New.Add(info.itemID, info);
            // Moves the reader on to the next row before AtEndOfStream is checked again.
            r.ReadLine();
         }
    }
    /// <summary>
    /// Checks ContainsKey first so a missing code returns null instead of raising
    /// KeyNotFoundException; callers must handle null.
    /// </summary>
    public T_Info_TestCache_New GetText(uint code)
    {
        if (Dic_T_TestCache_New.ContainsKey(code))
        {
            return Dic_T_TestCache_New[code];
        }
        return null;
    }
    /// <summary>
    /// Fills records the same way as InitData but opens the source through LoadText and calls
    /// SkipLine before the loop.
    /// </summary>
    public void InitData_2(string strPath)
    {
        CsvLoader loader = new CsvLoader();
        CsvReader r = loader.LoadText(strPath);
        r.SkipLine();
        while (!r.AtEndOfStream())
        {
            T_Info_TestCache_New info = new T_Info_TestCache_New();
            info.formationGetID = Dic_T_TestCache_New.Count;
            r.ReadId("RTP_Item", out info.itemID);
            r.ReadTitle("MSG_INTENSIFY_MESSAGE_8", out info.msgTitleBar);
            r.ReadItem("+", out info.arrText[0]);
            r.ReadItem("0", out info.arrText[1]);
            r.ReadItem("skill_effect", out info.arrText[8]);
            r.ReadText("/", out info.arrText[4]);
            r.ReadText("dulpucate key", out info.arrText[1]);
            r.ReadValue("MSG_YOU_GOT", out info.arrText[0]);
            r.ReadValue("MSG_NEW_MAIL_CONTENT_WATER_MARK", out info.arrText[7]);
            r.ReadValue("button_disable", out info.arrText[7]);
            r.ReadValue("publish_actions", out info.arrText[7]);
            r.ReadField("button_B", out info.msgInfoText);
            r.ReadLabel("button_B", out info.ikonPath);
            r.ReadLabel("[-]", out info.strEquipmentName);
            r.ReadInfo("WaitAnimationComplete", out info.strInfoText);
            r.ReadField("MSG_NEW_MAIL_SEND_MAIL_BUTTON", out info.atkBar);
            r.ReadText("MSG_COUNTRYWAR_BOSS_DETAIL_TIME_REMAINING", out info.hpBar);
            r.ReadText("MSG_GUILD_PAGE_EVENT_GUILD_TAG", out info.strShareType);
            r.ReadString("item_hp", out info.strShareInfo);
            r.ReadText("button_B", out info.strShareGetError);
            r.ReadNumber("OnKey", out info.strIssuedUnique);
            // Same duplicate-key rule as the other loaders: an itemID already stored by any
            // earlier load throws here.
            Dic_T_TestCache_New.Add(info.itemID, info);
            r.ReadLine();
         }
    }
    /// <summary>
    /// Same lookup as GetText over the same dictionary; returns null for an unknown code.
    /// </summary>
    public T_Info_TestCache_New Get_Text_4(uint code)
    {
        if (Dic_T_TestCache_New.ContainsKey(code))
        {
            return Dic_T_TestCache_New[code];
        }
        return null;
    }
    /// <summary>
    /// Overwrites the single shared atlas field that all three getters return.
    /// </summary>
    public void setRTPAtlas_4(UIAtlas RTPAtlas)
    {
        _RTPAtlas = RTPAtlas;
    }
    public UIAtlas getRTPAtlas_4()
    {
        return _RTPAtlas;
    }
    /// <summary>
    /// Opens the source through LoadFile, calls SkipHeader before the loop and advances rows with
    /// NextLine; otherwise it fills records into the same dictionary as the other loaders.
    /// </summary>
    public void InitData_5(string strPath)
    {
        CsvLoader loader = new CsvLoader();
        CsvReader r = loader.LoadFile(strPath);
        r.SkipHeader();
        while (!r.AtEndOfStream())
        {
            T_Info_TestCache_New info = new T_Info_TestCache_New();
            // Continues numbering from whatever earlier loads left in the dictionary, so an empty
            // table starts this loader at 0.
            info.formationGetID = Dic_T_TestCache_New.Count;
            r.ReadNumber("Lv ", out info.itemID);
            r.ReadTitle(":", out info.msgTitleBar);
            r.ReadItem("Mesh0 for ", out info.arrText[0]);
            r.ReadValue("RTP/onlineShopImg/", out info.arrText[1]);
            r.ReadItem("MSG_COMMISSION_SPEEDUP_CONTENT", out info.arrText[5]);
            r.ReadItem("MSG_REGISTER_HEADER_2", out info.arrText[4]);
            r.ReadItem("com.valradex.RTOCard", out info.arrText[1]);
            r.ReadItem("MSG_INTENSIFY_ITEM_DESC", out info.arrText[8]);
            r.ReadItem("Char_Type", out info.arrText[7]);
            r.ReadText("MSG_NOT_ENOUGH_ITEM_COUNT", out info.arrText[3]);
            r.ReadItem("Honor_Name", out info.arrText[0]);
            r.ReadInfo("rank_SS", out info.msgInfoText);
            r.ReadCell(".", out info.ikonPath);
            r.ReadEntry("%", out info.strEquipmentName);
            r.ReadField(".png", out info.strInfoText);
            r.ReadInfo(": ", out info.atkBar);
            r.ReadInfo("MSG_POPUP_ITEM_GET_WMONEY", out info.hpBar);
            r.ReadInfo("MSG_TRAIN_HOUSE_DOWNGRADE", out info.strShareType);
            r.ReadString("MSG_COUNTRYWAR_CHANGE_BASE_FAIL", out info.strShareInfo);
            r.ReadField("MSG_BATTLE_RESULT_REMAIN_ARMY_NUM_", out info.strShareGetError);
            r.ReadData("MSG_RANKING_RANK", out info.strIssuedUnique);
            // Adds into the shared table; if this itemID is already present from any load, Add
            // throws.
            Dic_T_TestCache_New.Add(info.itemID, info);
            // Advances to the next row so the loop reaches the end of the stream.
            r.NextLine();
         }
    }
    /// <summary>
    /// Reads the same table as GetText; returns null when the code is absent.
    /// </summary>
    public T_Info_TestCache_New Get_Text_5(uint code)
    {
        if (Dic_T_TestCache_New.ContainsKey(code))
        {
            return Dic_T_TestCache_New[code];
        }
        return null;
    }
    public void setRTPAtlas_5(UIAtlas RTPAtlas)
    {
        _RTPAtlas = RTPAtlas;
    }
    /// <summary>
    /// Same result as Get_Text_5 for any code.
    /// </summary>
    public T_Info_TestCache_New Get_Text_5_2(uint code)
    {
        if (Dic_T_TestCache_New.ContainsKey(code))
        {
            return Dic_T_TestCache_New[code];
        }
        return null;
    }
    /// <summary>
    /// Returns the value from whichever atlas setter ran last, or null if none has run.
    /// </summary>
    public UIAtlas get_RTPAtlas()
    {
        return _RTPAtlas;
    }
    /// <summary>
    /// Another lookup over the same dictionary; null means no record was loaded under this code.
    /// </summary>
    public T_Info_TestCache_New get_Text(uint code)
    {
        if (Dic_T_TestCache_New.ContainsKey(code))
        {
            return Dic_T_TestCache_New[code];
        }
        return null;
    }
    /// <summary>
    /// Same shared field as getRTPAtlas_4 and get_RTPAtlas.
    /// </summary>
    public UIAtlas getRTPAtlas()
    {
        return _RTPAtlas;
    }
    /// <summary>
    /// Replaces the atlas seen by every getter, including any value set through the _4 or _5
    /// setters.
    /// </summary>
    public void setRTPAtlas_6(UIAtlas RTPAtlas)
    {
        _RTPAtlas = RTPAtlas;
    }
}
