/*
 * Fills the rows table of Test2 with _Test2 records read from one of four P31XmlData sources, each
 * opened by name through a fresh NGUIHMACCode using a different opening method. Every loader
 * follows the same order. It opens the source, resets its cursor, and then handles each row in
 * turn: it creates a _Test2, reads the fields by fixed keys, splits one string field into
 * FlyWingDataList numbers, adds the record under its id unless that id is already present, and
 * moves on. The loaders differ in their cursor calls, the read call and key for each field, the
 * list separator, whether list numbers are divided, and the log level for duplicates. All four add
 * to the same rows dictionary.
 */
using System;
using UnityEngine;

using System.Collections.Generic;

public partial class Test2 {
    /// <summary>
    /// Records keyed by id and shared by all four loaders. None of them clear it, so loading a
    /// source twice finds every id already present and keeps the records from the first load.
    /// </summary>
    public Dictionary<uint, _Test2> rows = new Dictionary<uint, _Test2>();


    /// <summary>
    /// Uses MoveToFirst and IsAtEnd as its cursor pair. UnlockDataSource is the only call made at
    /// the end of each pass, and the loop stops only when IsAtEnd reports true.
    /// </summary>
    public void RestKitWithXML(string name)
    {
        NGUIHMACCode _HMAC = new NGUIHMACCode();
        P31XmlData _pdArea = _HMAC.FindPinForUniqueColor(name);
        _pdArea.MoveToFirst();
        while (!_pdArea.IsAtEnd())
        {
            _Test2 _test2 = new _Test2();
            // The id read here becomes the dictionary key below, so ids from every loader share
            // one key space in rows.
            _pdArea.NextSubItem("MSG_GUILD_PAGE_WAR_PEACE_REMAIN_HEADER", out _test2.id);
            _pdArea.ReadColumn("UISlider expected to find a foreground object or a box collider to work with", out _test2.RightBtnAction);
            string str;
            _pdArea.Trim(".png", out str);
            // A null or empty field skips the list entirely, leaving FlyWingDataList as _Test2
            // created it.
            if (string.IsNullOrEmpty(str) == false)
            {
                // Each piece must parse as an unsigned 32-bit number. An empty piece, as from a
                // doubled or trailing separator, throws FormatException, and a negative or
                // too-large one throws OverflowException. Either ends the load, and only rows
                // added before that point stay in rows.
                string[] fList = str.Split('}');
                // Integer division by 87 truncates, so "174" gives 2 and "200" also gives 2.
                foreach(string iStr in fList)
                    _test2.FlyWingDataList.Add(Convert.ToUInt32(iStr) / 87);
            }
            _pdArea.FormatString(".png", out _test2._isOpen);
            _pdArea.NextSubItem("CL_LimitType3", out _test2.Gro_concurrent);
            _pdArea.ReadCell("OnInput", out _test2.TopTypeName);
            _pdArea.Trim("MSG_REGISTER_MESSAGE_1", out _test2._loaded);
            _pdArea.FormatString(".png", out _test2._SKIN);
            _pdArea.GetField("rank_B", out _test2.CharacterScaleText);
            _pdArea.GetField("MSG_FRIEND_PAGE_INPUT_SEARCH_NAME", out _test2.dataStr);
            _pdArea.GetCell("intensify_ani_step2", out _test2.ScrollTween);
            _pdArea.GetField("--", out _test2.tagCount);
            _pdArea.FormatString("MSG_KEY", out _test2._evt);
            _pdArea.ReadEntry("MSG_GUILD_PAGE_ONE_APPLICANT_RENOW_HEADER", out _test2.leftTimeHeader);
            _pdArea.Trim("rtpFBLoginAC", out _test2.GuideTowerTitle);
            _pdArea.GetField("Challenge_PartnerDescription", out _test2.DLC_NotDownload);
            _pdArea.GetEntry("MSG_ARMY_TYPE_LONG_", out _test2._transform);
            _pdArea.ReadItem("OnSubmit", out _test2._CurronBattleDate);
            // When an id repeats, the first record stays, and this one is logged with its id and
            // dropped.
            if (rows.ContainsKey(_test2.id))
            {
                Logger.Error("WaitAnimationEnd" + _test2.id.ToString());
            }
            else
            {
                rows.Add(_test2.id, _test2);
            }
            _pdArea.UnlockDataSource();
        }
    }
    /// <summary>
    /// Same flow over the source from ToCwithXML, reset by Rewind and advanced by MoveNextRow. List
    /// numbers are stored as parsed, without division, so "174" stays 174.
    /// </summary>
    public void RestKitWithXMLToC(string name)
    {
        NGUIHMACCode _HMAC = new NGUIHMACCode();
        P31XmlData _pdArea = _HMAC.ToCwithXML(name);
        _pdArea.Rewind();
        while (!_pdArea.ReachedEnd())
        {
            _Test2 _test2 = new _Test2();
            _pdArea.GetField("buff016_p", out _test2.id);
            _pdArea.Trim("rtpPwd", out _test2.RightBtnAction);
            string str;
            _pdArea.GetEntry("Button_confirm_agreement", out str);
            if (string.IsNullOrEmpty(str) == false)
            {
                string[] fList = str.Split('\uFFC1');
                foreach(string iStr in fList)
                    _test2.FlyWingDataList.Add(Convert.ToUInt32(iStr));
            }
            _pdArea.GetItem("af_content_id", out _test2._isOpen);
            _pdArea.ReadValue("MSG_DUNGEON_REMAIN_NUM", out _test2.Gro_concurrent);
            _pdArea.GetEntry("MSG_COMPOSITE_PAGE_COMPOSITE_BUTTON", out _test2.TopTypeName);
            _pdArea.GetField("publish_actions", out _test2._loaded);
            _pdArea.GetField("MSG_SYSTEM_CONVERT_BUTTON", out _test2._SKIN);
            _pdArea.GetField(".png", out _test2.CharacterScaleText);
            _pdArea.GetCell(", but resource tables don't exist.", out _test2.dataStr);
            _pdArea.GetField("MSG_POPUP_ITEM_GET_HMONEY", out _test2.ScrollTween);
            _pdArea.GetValue("MSG_GUILD_PAGE_LM_DISMISS_TAG", out _test2.tagCount);
            _pdArea.GetField("MSG_INTENSIFY_PAGE_TO_SECOND_AWAKE_INTRODUCTION", out _test2._evt);
            _pdArea.FormatString("MSG_PVP_RESULT_8", out _test2.leftTimeHeader);
            _pdArea.GetEntry("MSG_ENHACE_FAIL_MAIN_CARD_NULL", out _test2.GuideTowerTitle);
            _pdArea.ReadColumn("Too many vertices on one panel: ", out _test2.DLC_NotDownload);
            _pdArea.ReadItem("button_B", out _test2._transform);
            _pdArea.ReadColumn("attri_type", out _test2._CurronBattleDate);
            // Duplicates here are logged only at Debug level, whereas the other loaders use Error
            // or Warning.
            if (rows.ContainsKey(_test2.id))
            {
                Logger.Debug("MSG_TOURNAMENT_BTN_RANK" + _test2.id.ToString());
            }
            else
            {
                rows.Add(_test2.id, _test2);
            }
            _pdArea.MoveNextRow();
        }
    }
    /// <summary>
    /// Same flow over the source from FineToCwithXML, with SeekStart, IsFinished and AdvanceRow as
    /// the cursor calls.
    /// </summary>
    public void RestKitWithFineXMLToC(string name)
    {
        NGUIHMACCode _HMAC = new NGUIHMACCode();
        P31XmlData _pdArea = _HMAC.FineToCwithXML(name);
        _pdArea.SeekStart();
        while (!_pdArea.IsFinished())
        {
            _Test2 _test2 = new _Test2();
            _pdArea.ReadEntry("MSG_COUNTRYWAR_COMMON_TOWN_OCCUPYING_GUILD_HEADER", out _test2.id);
            _pdArea.ReadCell("MSG_INTENSIFY_PAGE_CLICK_SELECT", out _test2.RightBtnAction);
            string str;
            _pdArea.ReadColumn("MSG_GUILD_PAGE_RANKING_RANK_HEADER", out str);
            if (string.IsNullOrEmpty(str) == false)
            {
                string[] fList = str.Split('\uFF92');
                // Division here is by 119 rather than 87, so "238" gives 2 and "300" also gives 2
                // after truncation.
                foreach(string iStr in fList)
                    _test2.FlyWingDataList.Add(Convert.ToUInt32(iStr) / 119);
            }
            _pdArea.NextSubItem("MSG_TRAIN_HOUSE_EVOLUTION_ERROR_", out _test2._isOpen);
            _pdArea.NextSubItem("msgTitle_2", out _test2.Gro_concurrent);
            _pdArea.ReadItem("bar2", out _test2.TopTypeName);
            _pdArea.Trim("level_2", out _test2._loaded);
            _pdArea.NextSubItem("Prefab/UI/Panel PopupBoxMessage(2B)", out _test2._SKIN);
            _pdArea.ReadData(".png", out _test2.CharacterScaleText);
            _pdArea.GetField("MSG_INTENSIFY_RESULT_SKILL_3_HEADER", out _test2.dataStr);
            _pdArea.GetField("DisConnect - MissionDetial Update() Line 85", out _test2.ScrollTween);
            _pdArea.ReadValue("MSG_GENERAL_INFO_ITEM_DEF_HEADER", out _test2.tagCount);
            _pdArea.ReadValue("formation_mod_mp", out _test2._evt);
            _pdArea.ReadValue("buff_Effect_S", out _test2.leftTimeHeader);
            _pdArea.ReadItem("MSG_COUNTRYWAR_RANKING_BEST_INDIVIDUAL_HEADER", out _test2.GuideTowerTitle);
            _pdArea.ReadColumn("OnSelect", out _test2.DLC_NotDownload);
            _pdArea.ReadItem("[-]", out _test2._transform);
            _pdArea.ReadColumn("MSG_TOURNAMENT_MAIN_MATCH_AREA_NUM_", out _test2._CurronBattleDate);
            if (rows.ContainsKey(_test2.id))
            {
                Logger.Error("MSG_ATTR_INT" + _test2.id.ToString());
            }
            else
            {
                rows.Add(_test2.id, _test2);
            }
            _pdArea.AdvanceRow();
        }
    }
    /// <summary>
    /// Same flow over the source from OpenWithXML, prepared with PrepareRead and advanced with
    /// StepForward. List numbers are stored undivided, and duplicates are logged as warnings.
    /// </summary>
    public void RestKitOpenWithXML(string name)
    {
        NGUIHMACCode _HMAC = new NGUIHMACCode();
        P31XmlData _pdArea = _HMAC.OpenWithXML(name);
        _pdArea.PrepareRead();
        while (!_pdArea.ReachedEnd())
        {
            _Test2 _test2 = new _Test2();
            _pdArea.GetField("MSG_WARRIOR_LOSE", out _test2.id);
            _pdArea.ReadColumn("BattleScene/avatar/Avatar2Atlas", out _test2.RightBtnAction);
            string str;
            _pdArea.Trim("MSG_ENCHANT_CONFIRM_MESSAGE_IDENTIFICATION", out str);
            if (string.IsNullOrEmpty(str) == false)
            {
                string[] fList = str.Split('\u000E');
                foreach(string iStr in fList)
                    _test2.FlyWingDataList.Add(Convert.ToUInt32(iStr));
            }
            _pdArea.ReadValue("MSG_TRAIN_HOUSE_SHORTEN_HOUR3", out _test2._isOpen);
            _pdArea.FormatString("--", out _test2.Gro_concurrent);
            _pdArea.ReadItem("MSG_PVP_PREDICT_FIGHT_WON_CARD_GET_DESC", out _test2.TopTypeName);
            _pdArea.GetField("| objId =", out _test2._loaded);
            _pdArea.FormatString("--------", out _test2._SKIN);
            _pdArea.GetField("MSG_NOT_ENOUGH_ITEM_COUNT", out _test2.CharacterScaleText);
            _pdArea.GetCell("Battle_unit_Frame (7)", out _test2.dataStr);
            _pdArea.GetField("OnPress", out _test2.ScrollTween);
            _pdArea.GetItem(".png", out _test2.tagCount);
            _pdArea.NextSubItem("MSG_SHARE_REWARD_FAIL", out _test2._evt);
            _pdArea.FormatString("Strength increases melee damage", out _test2.leftTimeHeader);
            _pdArea.GetEntry("item_eva", out _test2.GuideTowerTitle);
            _pdArea.GetField("MSG_MARKET_PAGE_GENERAL_TAG_HEADER", out _test2.DLC_NotDownload);
            _pdArea.GetEntry("MSG_GUILD_ACTION_ERROR_1", out _test2._transform);
            _pdArea.ReadColumn(".png", out _test2._CurronBattleDate);
            if (rows.ContainsKey(_test2.id))
            {
                Logger.Warning("MSG_ACTION_ERROR_8" + _test2.id.ToString());
            }
            else
            {
                rows.Add(_test2.id, _test2);
            }
            // Runs for dropped duplicates as well as stored records, so a repeated id does not
            // stop the rest of the rows from being read.
            _pdArea.StepForward();
        }
    }
}
