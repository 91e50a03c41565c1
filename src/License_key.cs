/*
 * Builds an in-memory table of License_keys records keyed by Id from up to three data files. Each
 * file is read with its own ParserFactory reader and has its own field order and list encoding.
 * Load, LoadPatch and LoadExtra all fill the one shared records dictionary. The first record
 * stored for an Id wins, and later rows with that Id are only logged, so the order in which the
 * loaders are called decides which data is kept. GetById then answers lookups from that
 * dictionary.
 */
using System.Collections.Generic;

public class License_key
{
    /// <summary>
    /// Shared by all three loaders and never cleared, so each load adds to the existing entries
    /// rather than replacing them.
    /// </summary>
    private Dictionary<uint, License_keys> records = new Dictionary<uint, License_keys>();

    public void Load(string fileName)
    {
        ParserFactory factory = new ParserFactory();
        Parser parser = factory.CreateReader(fileName);
        parser.MoveFirst();
        while (!parser.IsEnd())
        {
            License_keys entry = new License_keys();
            parser.ReadField1("composite_ani", out entry.Id);
            parser.ReadField2("Battle_unit_Frame (1)", out entry.Kind);
            string text;
            parser.ReadField3("MSG_INTENSIFY_RESULT_LV_MAX_HEADER", out text);
            // A null or empty list cell adds nothing to Values, and the row is still stored.
            if (!string.IsNullOrEmpty(text))
            {
                string raw = text;
                char[] separators = new char[1];
                separators[0] = '|';
                string[] parts = raw.Split(separators);
                string part;
                string[] items = parts;
                // Starts at index 1, so the text before the first '|' is dropped. For example,
                // "a|3|7" adds 3 and 7, and text with no '|' adds nothing.
                for (int index = 1; index < items.Length; index++)
                {
                    part = items[index];
                    // Convert.ToUInt32 throws on a non-numeric, negative or empty part, as in
                    // "a|3||7". That exception ends the whole load, and rows stored before it stay
                    // in records.
                    entry.Values.Add(System.Convert.ToUInt32(part));
                }
            }
            parser.ReadField4("      > ", out entry.Param1);
            parser.ReadField5("MSG_ENEGRY_ITEM_COUNT", out entry.Param2);
            parser.ReadField3("(+", out entry.Param3);
            parser.ReadField3("OnSubmit", out entry.Param4);
            parser.ReadField1("MSG_CREATE_GUILD_GMONEY_CREATE_CONFIRM", out entry.Param5);
            parser.ReadField6(" %", out entry.Param6);
            parser.ReadField7("/Slides", out entry.Param7);
            parser.ReadField6("MSG_SELL_CARD_MESSAGE_4", out entry.Param8);
            parser.ReadField1("11111111", out entry.Param9);
            parser.ReadField4("bar1", out entry.Param10);
            parser.ReadField8("\n", out entry.Param11);
            parser.ReadField9("MainPopup", out entry.Param12);
            parser.ReadField3("level_2", out entry.Param13);
            parser.ReadField10("MSG_GUILDWAR_MAINPOPUP_TOWN_ITEM_HEADER", out entry.Param14);
            parser.ReadField11("MSG_BOSS_LIST_PAGE_TAG_PROCESSING", out entry.Param15);
            // A duplicate Id only produces a warning and discards this row. The check also covers
            // Ids stored by the other loaders.
            if (records.ContainsKey(entry.Id))
            {
                Logger.Warn("shopItem039" + entry.Id.ToString());
            }
            else
            {
                // Entries are added only here, so each Id maps to exactly one record.
                records.Add(entry.Id, entry);
            }
            parser.MoveNext();
        }
    }

    public void LoadPatch(string fileName)
    {
        ParserFactory factory = new ParserFactory();
        Parser parser = factory.CreateReader2(fileName);
        parser.Rewind();
        while (!parser.IsEnd())
        {
            License_keys entry = new License_keys();
            parser.ReadField12("[", out entry.Id);
            parser.ReadField9("MSG_BOSS_LIST_PAGE_REFRESH_BUTTON", out entry.Kind);
            string text;
            parser.ReadField2("MSG_ARMY_SIZE", out text);
            if (!string.IsNullOrEmpty(text))
            {
                // Splits on 'H', a different separator from Load.
                string[] parts = text.Split(new char[]{'H'});
                string part;
                string[] items = parts;
                // Unlike Load, this loop starts at index 0 and keeps every part, so "3H7" adds 3
                // and 7. An empty or non-numeric part throws just as in Load.
                for (int index = 0; index < items.Length; index++)
                {
                    part = items[index];
                    entry.Values.Add(System.Convert.ToUInt32(part));
                }
            }
            parser.ReadField13("MSG_DUNGEON_COMPLETE_HIGHEST_POINT", out entry.Param1);
            parser.ReadField5("MSG_INTENSIFY_PAGE_REBORN_INDUCTION", out entry.Param2);
            parser.ReadField11("com.noodlecake.unityplugins.NoodlePermissionGranter", out entry.Param3);
            parser.ReadField10("weather_id", out entry.Param4);
            parser.ReadField14("formation_learn_type", out entry.Param5);
            parser.ReadField6("/", out entry.Param6);
            parser.ReadField6("ButtonType3", out entry.Param7);
            parser.ReadField4("buff013_p", out entry.Param8);
            parser.ReadField13("MSG_DELETE_FRIEND_FAILURE", out entry.Param9);
            parser.ReadField5("Item UID", out entry.Param10);
            parser.ReadField13("MSG_CHARGE_SHOP_MESSAGE_1", out entry.Param11);
            parser.ReadField3("DisConnect - SocketTCP AcceptMsg() Line 91", out entry.Param12);
            parser.ReadField9("MSG_NO_FOOD_PRICE_HEADER", out entry.Param13);
            parser.ReadField2("MSG_RESET_STORY_MESSAGE", out entry.Param14);
            parser.ReadField11(" %", out entry.Param15);
            // Applies the same first-wins rule as Load, but reports the duplicate through
            // Logger.Error.
            if (records.ContainsKey(entry.Id))
            {
                Logger.Error("af_currency" + entry.Id.ToString());
            }
            else
            {
                records.Add(entry.Id, entry);
            }
            parser.NextRow();
        }
    }

    /// <summary>
    /// Returns null rather than throwing when the Id was never loaded, so callers must check the
    /// result before using it.
    /// </summary>
    public License_keys GetById(uint id)
    {
        if (records.ContainsKey(id))
        {
            return records[id];
        }
        return null;
    }

    public void LoadExtra(string fileName)
    {
        ParserFactory factory = new ParserFactory();
        Parser parser = factory.CreateReader3(fileName);
        parser.MoveFirst();
        // This loop stops on IsEof rather than IsEnd, and it advances with NextRow at the end of
        // each pass.
        while (!parser.IsEof())
        {
            License_keys entry = new License_keys();
            parser.ReadField14("MSG_GUILD_BATTLE_REPORT_DIALOG_CONTENT_MESSAGE_3", out entry.Id);
            parser.ReadField10("Item Index", out entry.Kind);
            string text;
            parser.ReadField11("item_StINT", out text);
            if (!string.IsNullOrEmpty(text))
            {
                // Parts are separated by the U+0006 control character, and the foreach keeps every
                // part, including the first.
                string[] parts = text.Split(new char[]{'\u0006'});
                foreach (string part in parts)
                {
                    // Integer division by 6 truncates, so "13" and "12" both become 2 and "5"
                    // becomes 0. A non-numeric part throws before the division.
                    entry.Values.Add(System.Convert.ToUInt32(part) / 6u);
                }
            }
            parser.ReadField8("MSG_GUILD_PAGE_WAR_DEF_TAG", out entry.Param1);
            parser.ReadField8("MSG_GUILD_PAGE_BBS_TAG", out entry.Param2);
            parser.ReadField4(": ", out entry.Param3);
            parser.ReadField2("east", out entry.Param4);
            parser.ReadField1("Char_Name", out entry.Param5);
            parser.ReadField7("Audio/rtp_sfx26", out entry.Param6);
            parser.ReadField7("MSG_SORT_CARD_HEADER", out entry.Param7);
            parser.ReadField6("rank_SS", out entry.Param8);
            parser.ReadField1("--", out entry.Param9);
            parser.ReadField15("MSG_INSTRUSTION_PAGE_HEADER", out entry.Param10);
            parser.ReadField8("MSG_REWARD_GOT_FAIL", out entry.Param11);
            parser.ReadField9("MSG_MAIL_FRIEND_MAIL_PREVIEW", out entry.Param12);
            parser.ReadField2("MSG_CLICK_TO_CONTINUE", out entry.Param13);
            parser.ReadField2("  ", out entry.Param14);
            parser.ReadField4("rank_A", out entry.Param15);
            // A duplicate Id is only passed to Logger.Log, and the earlier record is kept.
            if (records.ContainsKey(entry.Id))
            {
                Logger.Log("Mouse ScrollWheel" + entry.Id.ToString());
            }
            else
            {
                // A new Id is stored with the already-divided Values.
                records.Add(entry.Id, entry);
            }
            parser.NextRow();
        }
    }
}
