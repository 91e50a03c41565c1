/*
 * Parses one text resource into ExportedFile records and indexes them two ways. LoadFile passes
 * the text to ExportedFileSplitter, which returns a CipherText cursor. Each pass of the loop reads
 * one record's fields in a fixed order of delimiter-bounded reads, then registers the record by
 * FILEID and by CATEGORY. Both dictionaries must be non-null before LoadFile runs, and
 * GetFileCount and GetFileFromId read what it built.
 */
using System.Collections.Generic;
using System;


public class ExportedFileReader
{
    /// <summary>
    /// Keyed by FILEID. When an id repeats, the first record stays here and the later one is only
    /// logged.
    /// </summary>
    public Dictionary<uint, ExportedFile> FileIDToFile;
    /// <summary>
    /// Keyed by CATEGORY rather than a name field, with one record per category: the one with the
    /// lowest FILETYPE seen so far.
    /// </summary>
    public Dictionary<string, ExportedFile> FileNameToFile;

    public void LoadFile(string ResourceDataText )
    {
        ExportedFileSplitter _Reader = new ExportedFileSplitter();
        CipherText CReader = _Reader.ProccessRTPFile(ResourceDataText);
        // Rewinds the cursor before the loop so the first record is read from the start of the
        // text.
        CReader.ResetToBegin();
        while (!CReader.IsEndOfText())
        {
            ExportedFile _newfile = new ExportedFile();
            // The reads are positional, and each call consumes text up to its delimiter. The call
            // order must match the field order in the data, because adding, removing or swapping
            // one call shifts every field read after it.
            CReader.GetNextTextAfterTag("rtpFBLoginAC", out _newfile.FILEID);
            CReader.GetNextKeyBefore("2|{0}|{1}|{2}", out _newfile.CATEGORY);
            CReader.GetNextIntBefore("MSG_GUILD_TARGET_LIST_DIALOG_NAME_HEADER", out _newfile.NAME);
            string FileIds_Text;
            CReader.GetNextTextBefore("MSG_FRIEND_PAGE_SEARCH_LEVEL_BUTTON", out FileIds_Text);
            if( !string.IsNullOrEmpty( FileIds_Text) )
            {
                string[] FileIdsArray = FileIds_Text.Split('\uFF94');
                foreach (string FileId in FileIdsArray )
                {
                    _newfile.relatedFileIDs.Add( (Convert.ToUInt32(FileId ) / 119) );
                }
            }
            CReader.GetNextBoolBefore("EnemyChar_TalkWinSingled", out _newfile.CATEGARG_ID);
            CReader.GetNextLongBefore("rank_SR", out _newfile.OfficialName);
            CReader.GetNextTextBefore("MSG_INTENSIFY_RESULT_SKILL_3_HEADER", out _newfile.GAMEFORM);
            CReader.GetNextShortBefore("MSG_COUNTRYWAR_CHANGE_BASE_SUCCESS", out _newfile.BACK);
            CReader.GetNextCountBefore("bar2", out _newfile.FILETYPE);
            CReader.GetNextFloatBefore("RTP_DailyMission", out _newfile.NAME2);
            CReader.GetNextShortBefore("/", out _newfile.MEDAIDCATEGORY);
            CReader.GetNextByteBefore("%", out _newfile.FILENAME);
            CReader.GetNextKeyBefore("\n", out _newfile.TYPE);
            CReader.GetNextIntBefore(".png", out _newfile.SUBTYPE);
            string FileIds_Text_1;
            CReader.GetNextTextBefore("formation_ReqChapterID", out FileIds_Text_1);
            if( !string.IsNullOrEmpty( FileIds_Text_1) )
            {
                // Pieces are split on newline, and each must parse within ushort's 0 to 65535
                // range. Otherwise Convert.ToUInt16 throws an OverflowException or
                // FormatException.
                string[] FileIdsArray = FileIds_Text_1.Split((char)0xA);
                foreach (string FileId in FileIdsArray )
                {
                    _newfile.relatedFileIDs_ReqChapterID.Add( Convert.ToUInt16(FileId) );
                }
            }
            CReader.GetNextTextBefore(".png", out _newfile.VARIATION );
            CReader.GetNextTextBefore("DoProcess Error", out _newfile.RestKitDoProccessErrorID );
            CReader.GetNextIdListBefore("ChainTeamEnemy_PicID", out _newfile.RelatedIDs );
            CReader.GetNextIdListBefore("MSG_GUILD_TARGET_LIST_DIALOG_RANK_HEADER", out _newfile.DATAINDEX );
            CReader.GetNextShortBefore("MSG_GUILD_TARGET_LIST_DIALOG_NAME_HEADER", out _newfile.parentDATAINDEX );
            CReader.GetNextTextBefore("MSG_RANKING_PAGE_GUILD_WAR_HEADER", out _newfile.IMAGE_PATH );
            CReader.GetNextTextBefore("partner_grow", out _newfile.backgroundFileID );
            CReader.GetNextUIntBefore("HKD", out _newfile.ToFileID );
            CReader.GetNextFloatBefore("rtpLogin", out _newfile.RESOURCE_PATH );
            CReader.GetNextUIntBefore("MSG_ENCHANT_IDENTIFICATION_FINISH", out _newfile.LINK_WEB_PATH );
            CReader.GetNextUIntBefore("E_", out _newfile.start_chapter_name );
            CReader.GetNextFloatBefore("map", out _newfile.OFFSET );
            CReader.GetNextDoubleBefore("Prefab/Effect/effect007_healP", out _newfile.CreateScene );
            CReader.GetNextUShortBefore(".png", out _newfile.variationNumber);
            CReader.GetNextUShortBefore("MSG_BOSS_DETAIL_REMAIN_TIME_HEADER", out _newfile.ParentOfficialName);
            CReader.GetNextUShortBefore("UISlider expected to find a foreground object or a box collider to work with", out _newfile.ExtraData);
            CReader.GetNextDoubleBefore("MSG_CHAR_LOGIN_FAIL", out _newfile.ExtraData_1);
            CReader.GetNextKeyBefore("CL_LimitType1", out _newfile.lastupdatetimedata );
            CReader.GetNextKeyBefore("button_disable", out _newfile.PARENT);
            CReader.GetNextIntBefore("rtpAutoLogin", out _newfile.PARENTFILETYPE);
            CReader.GetNextByteBefore("MSG_GUILD_PAGE_STORE_TAG", out _newfile.PARENTMEDIACATEGORY);
            CReader.GetNextLongBefore("MSG_RANKING_RANK", out _newfile.PARENTNAME);
            CReader.GetNextUIntBefore("button_B", out _newfile.PARENTMEDIASUBTYPE);
            CReader.GetNextBoolBefore("button_B", out _newfile.PARENTOFFICIALNAME);
            CReader.GetNextUIntBefore("MSG_LAST_UPDATE_TIME_0", out _newfile.Imageid);
            CReader.GetNextTextBefore("formation_learn_value", out _newfile.LinkedTables);
            CReader.GetNextTextBefore(" RegisterobjId:", out _newfile.RegisteredTables);
            CReader.GetNextTextBefore("enemy_Name", out _newfile.LayerName);
            CReader.GetNextTextBefore("rank_SR", out _newfile.AlchemyChartFile);
            CReader.GetNextDoubleBefore("--", out _newfile.AlchemyPageFileID);
            CReader.GetNextSByteBefore("[00DD00]", out _newfile.GuildID);
            CReader.GetNextTextBefore("MSG_SURVEY_CLOSE", out _newfile.SurveyID);
            CReader.GetNextUShortBefore("[-]/", out _newfile.ourgs);
            CReader.GetNextDoubleBefore("Char_Groups", out _newfile.TempData);
            // A duplicate id is logged and skipped here, but the record still goes through
            // category indexing below and can win its category.
            if (FileIDToFile.ContainsKey(_newfile.FILEID))
            {
                Logger.LogError("bar2" + _newfile.FILEID.ToString());
            }
            else
            {
                FileIDToFile.Add(_newfile.FILEID, _newfile);
            }
            if (FileNameToFile.ContainsKey(_newfile.CATEGORY))
            {
                ExportedFile _CElement = FileNameToFile[_newfile.CATEGORY];
                // Uses strict greater-than, so a tie keeps the earlier record. If the stored
                // FILETYPE is 3, a new record with 1 replaces it, while a new record with 3 does
                // not.
                if (_CElement.FILETYPE > _newfile.FILETYPE)
                {
                    FileNameToFile[_newfile.CATEGORY] = _newfile;
                }
            }
            else
            {
                FileNameToFile[_newfile.CATEGORY] = _newfile;
            }
            // Moves the cursor on to the next record before the loop tests for end of text.
            CReader.ContinueHeadSearch();
        }
    }

    /// <summary>
    /// Counts distinct categories, which can be fewer than the entries in FileIDToFile when records
    /// share a category.
    /// </summary>
    public int GetFileCount()
    {
        return FileNameToFile.Count;
    }

    /// <summary>
    /// Returns null for an unknown id instead of letting the dictionary indexer throw
    /// KeyNotFoundException.
    /// </summary>
    public ExportedFile GetFileFromId(uint in_fileid)
    {
        if (FileIDToFile.ContainsKey(in_fileid))
        {
            return FileIDToFile[in_fileid];
        }
        return null;
    }

}
