/*
 * Loads attribute rows from a CSV-style data file into a dictionary of cTypATtr records and serves
 * lookups by numeric key. Each of the three loaders opens the file through a new CSVParser and
 * discards a header line. It then builds one record per row: it numbers the record by the
 * dictionary's current size, fills its fields from named columns and adds it under its _name. The
 * four lookup methods have identical bodies and return null for an absent key. SetAttr stores an
 * atlas reference beside the shared dictionary.
 */
using System.Collections.Generic;

public class cCATtr
{
	UIAtlas AttrAtlas;
    /// <summary>
    /// Keyed by record name. Callers must assign it before any loader or lookup runs, because no
    /// method here creates it. Loaders only ever add, so loading the same names twice into one
    /// dictionary throws on the first repeat.
    /// </summary>
    public Dictionary<uint, cTypATtr> dicAttr;

    public void InitTemporary(string fileName)
    {
        CSVParser cSVParser = new CSVParser();
        StringReader stringReader = cSVParser.InitTemporaryData(fileName);
        // The first line is read and its result ignored, so the column titles never become a
        // record.
        stringReader.ReadLine();
        while (!stringReader.IsEndOfStream())
        {
            cTypATtr cTypATtr = new cTypATtr();
            // Ids follow insertion order. With an empty dictionary the first row gets 0 and the
            // second gets 1. After an earlier load of 5 rows, the next row here gets 5.
            cTypATtr._Id = this.dicAttr.Count;
            stringReader.ReadKey("MSG_GUILD_PAGE_WAR_PEACE_NO_WAR_MESSAGE", out cTypATtr._name);
            stringReader.ReadIcon("MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_DOWN_HEADER", out cTypATtr._icon);
            stringReader.GetValueAsString("Prefab/Effect/CardEffect/CherryEffect", out cTypATtr._Tid[0]);
            stringReader.GetValueAsString("--", out cTypATtr._Tid[1]);
            stringReader.GetValueAsUInt32("item_SellCprice", out cTypATtr._Tid[6]);
            stringReader.GetValueAsString("MSG_GUILD_PAGE_CREATE_GUILD", out cTypATtr._Tid[7]);
            stringReader.GetValueAsString("MSG_MARKET_BUY_REQUEST_COIN_HEADER", out cTypATtr._Tid[6]);
            stringReader.GetValueAsString("ranking_s", out cTypATtr._Tid[0]);
            stringReader.GetValueAsString("Key Repeat. Key = ", out cTypATtr._Tid[1]);
            stringReader.GetValueAsString("Strength increases melee damage", out cTypATtr._Tid[6]);
            stringReader.GetValue("/", out cTypATtr._Tid[4]);
            stringReader.GetValue("Lv", out cTypATtr._bTid);
            stringReader.GetValueAsInt32("formation_ReqLevel", out cTypATtr._Tid_2);
            stringReader.GetValueAsSByte("MSG_REGISTER_WATER_MARK_1", out cTypATtr._Tid_1);
            stringReader.ReadNumber("\n", out cTypATtr._Tid_3);
            stringReader.GetValue("Prefab/Effect/CardEffect/WindEffect", out cTypATtr._Tid_4);
            stringReader.ReadNumber("rank_E", out cTypATtr._Tid_5);
            stringReader.ReadField("MSG_ALBUM_CLEAR", out cTypATtr._Tid_6);
            stringReader.GetValueAsUInt8("grow_crt", out cTypATtr._Tid_7);
            stringReader.ReadNumber("OnSelect", out cTypATtr._Tid_8);
            stringReader.GetValueAsUInt64("MSG_COPPER_SHOP_MONEY_TYPE_", out cTypATtr._Tid_9);
            // The record is added only after every field is read. Dictionary.Add throws
            // ArgumentException for a name already present, which ends the loop and leaves the
            // rows added before it in place.
            this.dicAttr.Add(cTypATtr._name, cTypATtr);
            // Advancing after the add moves the reader on, so the next end-of-stream check sees
            // the following row.
            stringReader.GoNextLine();
        }
    }

    public cTypATtr GetAttr(uint _attr)
    {
        // ContainsKey guards the indexer, so a missing key yields null instead of a
        // KeyNotFoundException. Callers must null-check the result.
        if (this.dicAttr.ContainsKey(_attr))
        {
            return this.dicAttr[_attr];
        }
        return null;
    }

    /// <summary>
    /// Same key check and null-on-miss result as GetAttr.
    /// </summary>
    public cTypATtr GetAttrByKey(uint _attr)
    {
        if (this.dicAttr.ContainsKey(_attr))
        {
            return this.dicAttr[_attr];
        }
        return null;
    }

    /// <summary>
    /// Same key check and null-on-miss result as GetAttr.
    /// </summary>
    public cTypATtr GetAttrByOffset(uint _attr)
    {
        if (this.dicAttr.ContainsKey(_attr))
        {
            return this.dicAttr[_attr];
        }
        return null;
    }

    /// <summary>
    /// Runs the same row cycle as InitTemporary, but through LoadTemporaryData, ReadHeader,
    /// IsEndOfData and MoveNextLine, and with different columns.
    /// </summary>
    public void Temporary(string fileName)
    {
        CSVParser cSVParser = new CSVParser();
        StringReader stringReader = cSVParser.LoadTemporaryData(fileName);
        stringReader.ReadHeader();
        while (!stringReader.IsEndOfData())
        {
            cTypATtr cTypATtr = new cTypATtr();
            // Numbering comes from the shared dictionary's size, so rows from any mix of loaders
            // form one continuous id sequence.
            cTypATtr._Id = this.dicAttr.Count;
            stringReader.ReadName("name", out cTypATtr._name);
            stringReader.GetValueAsUInt8("MSG_GUILDWAR_MAINPOPUP_INFO_HEADER", out cTypATtr._icon);
            stringReader.GetValueAsUInt32("MSG_ACTION_ERROR_4", out cTypATtr._Tid[0]);
            stringReader.GetValue("MSG_DUNGEON_STR", out cTypATtr._Tid[0]);
            stringReader.GetValueAsString("DownloadCSVModel", out cTypATtr._Tid[0]);
            stringReader.GetValueAsUInt32(")", out cTypATtr._Tid[3]);
            stringReader.GetValue("Battle_unit_Frame (8)", out cTypATtr._Tid[3]);
            stringReader.GetValueAsString("Char_PicID", out cTypATtr._Tid[6]);
            stringReader.GetValueAsUInt32("east_BW", out cTypATtr._Tid[5]);
            stringReader.GetValueAsUInt32("MSG_ATTR_INT", out cTypATtr._Tid[3]);
            stringReader.GetValueAsString("No transform found for ", out cTypATtr._Tid[7]);
            stringReader.ReadField("itemskill_Value1", out cTypATtr._bTid);
            stringReader.ReadFlag("MSG_PK_FAIL_NOT_IN_SAME_GUILD", out cTypATtr._Tid_2);
            stringReader.ReadText("Premultiplied", out cTypATtr._Tid_1);
            stringReader.GetValue("MSG_GENERAL_INFO_CLICK_SELECT", out cTypATtr._Tid_3);
            stringReader.ReadField("Char_StINT", out cTypATtr._Tid_4);
            stringReader.ReadNumber("MSG_GUILD_PAGE_RANKING_NAME_HEADER", out cTypATtr._Tid_5);
            stringReader.ReadField(".png", out cTypATtr._Tid_6);
            stringReader.ReadIcon("_atk03", out cTypATtr._Tid_7);
            stringReader.ReadNumber("MSG_COUNTRYWAR_RANKING_BATTLE_PERIOD_RANK_INFO_NAME_HEADER", out cTypATtr._Tid_8);
            stringReader.GetValueAsUInt16("soldier_strbonus", out cTypATtr._Tid_9);
            // Same duplicate-name rule as the first loader: a repeated name throws and stops the
            // load.
            this.dicAttr.Add(cTypATtr._name, cTypATtr);
            stringReader.MoveNextLine();
        }
    }

	/// <summary>
	/// Only the latest atlas passed in is kept; a later call replaces the earlier reference.
	/// </summary>
	public void SetAttr( UIAtlas _EquipFramAtlas)
	{
		AttrAtlas = _EquipFramAtlas;
	}

    /// <summary>
    /// This fourth lookup has the same key check and null-on-miss result as GetAttr.
    /// </summary>
    public cTypATtr GetAttr_2( uint _attr )
    {
		if ( dicAttr.ContainsKey( _attr ) )
		{
			return dicAttr[_attr];
		}
	return null;
    }

    /// <summary>
    /// Runs the third variant of the row cycle, through OpenTemporaryData, SkipHeader, IsEndOfData
    /// and NextLine.
    /// </summary>
    public void Temporary_2(string fileName)
    {
        CSVParser cSVParser = new CSVParser();
        StringReader stringReader = cSVParser.OpenTemporaryData(fileName);
        stringReader.SkipHeader();
        while (!stringReader.IsEndOfData())
        {
            cTypATtr cTypATtr = new cTypATtr();
            cTypATtr._Id = this.dicAttr.Count;
            stringReader.ReadKey("msgTitle_2", out cTypATtr._name);
            stringReader.GetValue("rank_B", out cTypATtr._icon);
            stringReader.GetValueAsString("/Common/battleShadow", out cTypATtr._Tid[0]);
            stringReader.GetValue("MSG_RESET_QUEST_BUY_BUTTON", out cTypATtr._Tid[1]);
            stringReader.GetValue("MSG_GUILD_EFFECT_FOOD_SPEED_UP", out cTypATtr._Tid[4]);
            stringReader.GetValue("Char_skill3ID", out cTypATtr._Tid[8]);
            stringReader.GetValueAsString("MSG_WAITING", out cTypATtr._Tid[2]);
            stringReader.GetValueAsString("Warning W0004 :Out Of Range. RPCID:", out cTypATtr._Tid[4]);
            stringReader.GetValueAsString("MSG_SEND_MAIL_EMPTY_RECEIVER", out cTypATtr._Tid[4]);
            stringReader.GetValueAsString("MSG_STOP_WAR_KONG_CHENG_JI_CONTENT", out cTypATtr._Tid[0]);
            stringReader.GetValueAsUInt32("street_icon", out cTypATtr._Tid[2]);
            stringReader.GetValue("item_F03", out cTypATtr._bTid);
            stringReader.ReadOption("MSG_CHANGE_NAME_YES_BUTTON", out cTypATtr._Tid_2);
            stringReader.GetValue("EnemyChar_ModuleID", out cTypATtr._Tid_1);
            stringReader.ReadField("CommissionChapter_ID", out cTypATtr._Tid_3);
            stringReader.GetValue("WarCity_Name", out cTypATtr._Tid_4);
            stringReader.GetValue("MSG_INTENSIFY_PAGE_INFO_CHANGE_BUTTON", out cTypATtr._Tid_5);
            stringReader.ReadNumber("0|", out cTypATtr._Tid_6);
            stringReader.GetValue("publish_actions", out cTypATtr._Tid_7);
            stringReader.GetValue("MSG_GOT_BOUNDS_EXP", out cTypATtr._Tid_8);
            stringReader.ReadLink("http://patch.example/rtp/RTPGateway-11.php", out cTypATtr._Tid_9);
            // Because the add follows all field reads, an exception while reading a row leaves
            // that row out of the dictionary.
            this.dicAttr.Add(cTypATtr._name, cTypATtr);
            stringReader.NextLine();
        }
    }
}
