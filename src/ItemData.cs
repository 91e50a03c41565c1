/*
 * Keeps a table of ItemDataEntry records keyed by a 16-bit id and filled from table files, along
 * with one UIAtlas reference and an icon name. Each Load method opens a reader from
 * TableReaderFactory, walks its rows and reads an id first. A known id gets one more row appended
 * to its four parallel lists. An unknown id becomes a new entry only if its next column reads 0;
 * otherwise the row is skipped. Loads only add to Entries and never clear it, so the table holds
 * whatever every load run on the instance has produced. GetEntry methods return null on a miss,
 * all atlas getters and setters share one private field, and GetItem and getThiefItem fetch from
 * Main.gGlobal instead.
 */
using System.Collections.Generic;
using RO;

/// <summary>
/// An instance made by GetItem carries only icon. Its Entries stays the empty dictionary from the
/// field initializer and its atlas stays null, so every GetEntry call on it returns null until a
/// load runs.
/// </summary>
public class ItemData
{
    /// <summary>
    /// The only storage behind every GetAtlas and SetAtlas method, so a value stored by any setter
    /// is what any getter returns next. It is null until the first set, and no load reads or writes
    /// it.
    /// </summary>
    private UIAtlas atlas;

    /// <summary>
    /// Probes with ContainsKey before indexing, because the Dictionary indexer throws
    /// KeyNotFoundException for a missing key. A miss therefore returns null, and callers must test
    /// for it. A hit returns the stored reference itself, so changes made through it are seen by
    /// later lookups and by later loads that append to the same entry.
    /// </summary>
    public ItemDataEntry GetEntry1(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    /// <summary>
    /// Returns the shared atlas, which is null when no setter has run yet.
    /// </summary>
    public UIAtlas GetAtlas1()
    {
        return atlas;
    }

    /// <summary>
    /// Same body as GetEntry1. Keys added by the loads all come from ushort ids, so an id above
    /// 65535 only finds something if other code put that key into the public Entries directly.
    /// </summary>
    public ItemDataEntry GetEntry2(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    /// <summary>
    /// Reads the same field as GetAtlas1, so the two can never return different atlases.
    /// </summary>
    public UIAtlas GetAtlas2()
    {
        return atlas;
    }

    /// <summary>
    /// Replaces the atlas that every getter returns; passing null clears it.
    /// </summary>
    public void SetAtlas1(UIAtlas value)
    {
        atlas = value;
    }

    public void SetAtlas2(UIAtlas value)
    {
        atlas = value;
    }

    /// <summary>
    /// Reads the file at path through OpenReader1. It starts with Begin1 and steps with Next1 until
    /// IsEnd1 is true, so a table that is already at its end adds nothing. Each row is an id
    /// followed either by value, flag and text when the id is known, or by gate, code, value, flag
    /// and text when it is not. No row ever removes or replaces an entry.
    /// </summary>
    public void Load1(string path)
    {
        // A fresh factory and reader are made on each call and neither is stored in a field, so
        // nothing from this load outlives it except the rows added to Entries.
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader1(path);
        reader.Begin1();
        while (!reader.IsEnd1())
        {
            // The starting 1 never survives: Read1 must assign its out argument before it returns
            // normally, so id always holds what was read.
            ushort id = 1;
            reader.Read1("MSG_GUILD_PAGE_LEVEL_UP_MEMBER_NUM_HEADER", out id);
            ItemDataEntry entry = null;
            // The ushort id is widened to uint for the key, so id 300 is looked up as 300. The
            // test also sees entries made by earlier loads on this instance, which is how rows
            // from several files end up in one entry.
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                // The row's index is not read but taken from the list's current size, so an entry
                // already holding 3 rows gets 3. The cast through ushort keeps only the low 16
                // bits, so a count of 65536 would be stored as 0.
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                // Value, flag and text are each appended once after the index. The four lists
                // therefore grow together, and row k sits at position k in each of them.
                reader.Read2("MSG_ASSET_BUNDLE_LOCATION_3", out value);
                entry.Values.Add((uint)value);
                reader.Read2("Chapter_ReSetSkip", out value);
                // value is reused for the flag only after its earlier reading was copied into
                // Values, so the overwrite loses nothing.
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read4("south_BW", out text);
                entry.Texts.Add(text);
            }
            else
            {
                // Read only for unknown ids, where it acts as a gate. A row for new id 12 that
                // reads 0 here creates entry 12. A row that reads 3 is dropped whole with its
                // remaining columns unread, and id 12 stays absent until a later row reads 0.
                ushort index = 1;
                reader.Read2("button_disable", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    // Code can take an out argument only because it is a field. It is set from the
                    // creating row alone, and later rows for this id never change it.
                    reader.Read1("MSG_LAST_UPDATE_TIME_1", out entry.Code);
                    // index is 0 at this point, so the first row sits at index 0, and appended
                    // rows continue 1, 2 and so on from Indices.Count.
                    entry.Indices.Add((uint)index);
                    // index is reused for the value and the flag once its 0 has been stored;
                    // Values gets the read number widened to uint.
                    reader.Read3("OnPress", out index);
                    entry.Values.Add((uint)index);
                    reader.Read3("Mouse Y", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read1("MSG_GUILDWAR_MAINPOPUP_SHOP_EXCHANGE_HEADER", out newText);
                    entry.Texts.Add(newText);
                    // The entry joins Entries only after all its reads succeed, so a read that
                    // throws leaves no half-built entry behind. Add cannot meet a duplicate key,
                    // because TryGetValue just failed for this id.
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            // Runs after kept and dropped rows alike, so a dropped row still moves the reader on.
            reader.Next1();
        }
    }

    public void SetAtlas3(UIAtlas value)
    {
        atlas = value;
    }

    public UIAtlas GetAtlas3()
    {
        return atlas;
    }

    public ItemDataEntry GetEntry3(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public ItemDataEntry GetEntry4(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public UIAtlas GetAtlas4()
    {
        return atlas;
    }

    /// <summary>
    /// Applies the same row rules as Load1 through Begin2, IsEnd2 and Next2, with other Read
    /// variants per column. Run on the same instance after Load1, an id that Load1 created only
    /// gets rows appended here, so this file's gate column is never consulted for it.
    /// </summary>
    public void Load2(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader1(path);
        reader.Begin2();
        while (!reader.IsEnd2())
        {
            // Starts at 0 rather than 1, which has no effect, because the out read overwrites it.
            ushort id = 0;
            reader.Read3("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                // Worked example: if Load1 left id 5 with two rows at indices 0 and 1, the first
                // row for id 5 here is appended with index 2.
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("shopItem087.png", out value);
                entry.Values.Add((uint)value);
                reader.Read2("Renemy_TotalTime", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read5("Intelligence increases mana", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                reader.Read2("MSG_TOURNAMENT_PREMATCH_CURRENT_SCORE", out index);
                // A new id whose rows here all read non-zero never becomes an entry through this
                // file. Once any load on the instance creates it, its rows from every later load
                // are appended without this check.
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    // Code is read with Read3 here, while Load1 uses Read1; whichever load creates
                    // an entry is the one that sets its Code.
                    reader.Read3("buff018_p", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read2("[00FFFF]", out index);
                    entry.Values.Add((uint)index);
                    reader.Read3("Flares", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read6("buff001_p", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            // Advances with Next2 after both branches, so skipped rows do not stall the loop.
            reader.Next2();
        }
    }

    /// <summary>
    /// Takes its reader from OpenReader2; the loop begins with Begin1, tests IsEnd1 and advances
    /// with Next3. Every kept row, whichever branch it takes, adds exactly one element to each of
    /// Indices, Values, Flags and Texts.
    /// </summary>
    public void Load3(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader2(path);
        reader.Begin1();
        while (!reader.IsEnd1())
        {
            ushort id = 0;
            reader.Read1("training_time", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                // The 1 given to value is overwritten by Read3 before it is used.
                ushort value = 1;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("RTP_Survey", out value);
                entry.Values.Add((uint)value);
                reader.Read1(".png", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                // Texts receives whatever Read6 assigns; the string.Empty start is always replaced
                // by the out argument.
                reader.Read6("Commission_Pre", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                reader.Read1("skill_radius", out index);
                // Two rows for a fresh id 8 that both read 0 here: the first creates entry 8 with
                // index 0. The second finds entry 8 in Entries, takes the appending branch, and
                // gets index 1 without this column being read.
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read3("bar1_on", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read3("button_B", out index);
                    entry.Values.Add((uint)index);
                    reader.Read3("itemskill_Value2", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read7("OnInput", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next3();
        }
    }

    public void SetAtlas4(UIAtlas value)
    {
        atlas = value;
    }

    public void SetAtlas5(UIAtlas value)
    {
        atlas = value;
    }

    public void SetAtlas6(UIAtlas value)
    {
        atlas = value;
    }

    public void SetAtlas7(UIAtlas value)
    {
        atlas = value;
    }

    public UIAtlas GetAtlas5()
    {
        return atlas;
    }

    /// <summary>
    /// Opens through OpenReader2, begins with Begin2, tests IsEnd2 and steps with Next1. Like the
    /// other loads it catches nothing, so a reader exception ends the load, with the rows handled
    /// so far already in Entries.
    /// </summary>
    public void Load4(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader2(path);
        reader.Begin2();
        while (!reader.IsEnd2())
        {
            // Key 0 is an ordinary id: a row with id 0 that passes the gate creates entry 0 like
            // any other, and the GetEntry methods return it for 0.
            ushort id = 1;
            reader.Read3(".png", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 1;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read2("--", out value);
                entry.Values.Add((uint)value);
                reader.Read2("button_B", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read6("Prefab/UI/SearchedGuildRecord", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                reader.Read2(" ", out index);
                // Only a reading of exactly 0 creates an entry; 1 and 65535 are treated alike and
                // the row is dropped.
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read3("P", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read2("atk", out index);
                    entry.Values.Add((uint)index);
                    reader.Read2("0.00", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read7("MSG_WARRIOR_WIN", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            // Next1 is called once per row, after whichever branch ran.
            reader.Next1();
        }
    }

    /// <summary>
    /// Pairs Begin2 with IsEnd1 and Next1 on a reader from OpenReader3. An id first seen in this
    /// file passes through the gate, while an id already present keeps the Code its creating row
    /// set, whichever load that was.
    /// </summary>
    public void Load5(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader3(path);
        reader.Begin2();
        while (!reader.IsEnd1())
        {
            ushort id = 0;
            reader.Read1("MSG_GUILD_PAGE_WAR_PEACE_INDRO", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read2("Prefab/UI/SingleCard", out value);
                entry.Values.Add((uint)value);
                // The flag is read through Read1 here, after the value came through Read2; both
                // still land at the same position in their lists.
                reader.Read1("Lv", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read7("MSG_CARD_DETAIL_CONFIRM_BUTTON", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                reader.Read2(" (AlphaClip)", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    // Code for an entry created here comes from Read1 and is never reread for that
                    // id.
                    reader.Read1("--", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read3("Honor_ChapterID", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("MSG_REGISTER_HEADER_1", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read7("rank_A", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next1();
        }
    }

    public ItemDataEntry GetEntry5(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public UIAtlas GetAtlas6()
    {
        return atlas;
    }

    public void SetAtlas8(UIAtlas value)
    {
        atlas = value;
    }

    public UIAtlas GetAtlas7()
    {
        return atlas;
    }

    public ItemDataEntry GetEntry6(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    /// <summary>
    /// Since entries are never replaced, calling Load6 twice with the same path appends the rows of
    /// existing ids again. An entry made from two rows ends as those two rows twice, at indices 0
    /// to 3, if the file holds only those rows for it.
    /// </summary>
    public void Load6(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader4(path);
        reader.Begin3();
        while (!reader.IsEnd3())
        {
            ushort id = 1;
            reader.Read2("MSG_REGISTER_MESSAGE_1", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                // The index comes from Count before any read of this row, so it equals the
                // position this row's value, flag and text take in their lists.
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("MSG_SURVEY_CLOSE", out value);
                entry.Values.Add((uint)value);
                reader.Read1("MSG_REGISTER_WATER_MARK_1", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read8("MSG_BOSS_DETAIL_FIGHT_BUTTON", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                // Read3 fills the gate here; any non-zero reading leaves this id absent.
                reader.Read3("Failed to load resource ", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1(")", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read1("MSG_TRAIN_HOUSE_STARTTRAIN_BTN", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("Prefab/UI/CardPerviousPage", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read4("MSG_PVP_RESULT_8", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next4();
        }
    }

    public void SetAtlas9(UIAtlas value)
    {
        atlas = value;
    }

    /// <summary>
    /// Reader from OpenReader5, started with Begin4, tested with IsEnd1 and advanced with Next1.
    /// The appending branch reads four columns and the creating branch six, so the two kinds of row
    /// take different reads from the reader.
    /// </summary>
    public void Load7(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader5(path);
        reader.Begin4();
        while (!reader.IsEnd1())
        {
            ushort id = 1;
            reader.Read1("MSG_CARD_DETAIL_CONFIRM_BUTTON", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("rank_B", out value);
                entry.Values.Add((uint)value);
                reader.Read3("MSG_POPUP_ITEM_GET_KMONEY", out value);
                entry.Flags.Add(value);
                // A fresh local text is used for each row, so no row can inherit the previous
                // row's text.
                var text = string.Empty;
                reader.Read6("MSG_TRAIN_HOUSE_SHORTENTRAIN_BTN", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                reader.Read3("MSG_DUNGEON_ITEM_RESET", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read2("MSG_COMPOSITE_PAGE_STOP_WAR_HEADER", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read2("SSCardView_ani_open_roll", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("MSG_LAST_UPDATE_TIME_3", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read4("_atk02", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next1();
        }
    }

    public ItemDataEntry GetEntry7(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public void SetAtlas10(UIAtlas value)
    {
        atlas = value;
    }

    public void SetAtlas11(UIAtlas value)
    {
        atlas = value;
    }

    public void SetAtlas12(UIAtlas value)
    {
        atlas = value;
    }

    public UIAtlas GetAtlas8()
    {
        return atlas;
    }

    public void SetAtlas13(UIAtlas value)
    {
        atlas = value;
    }

    public void SetAtlas14(UIAtlas value)
    {
        atlas = value;
    }

    /// <summary>
    /// OpenReader4 with Begin4, IsEnd1 and Next3. Entries made here and in Load6, which also uses
    /// OpenReader4, go into the same dictionary, so one id can gather rows from both loads.
    /// </summary>
    public void Load8(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader4(path);
        reader.Begin4();
        while (!reader.IsEnd1())
        {
            ushort id = 1;
            reader.Read3("MSG_GUILD_PAGE_APPOINT_LEADER_WARNING", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("guildshop_CropsLV", out value);
                entry.Values.Add((uint)value);
                reader.Read3("&ver=", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read4("Prefab/UI/GuildWarInfoBuildTown", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                // The gate starts at 1, but Read1 overwrites it, so the start value does not
                // decide anything.
                reader.Read1("arrow02", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read2("MSG_LAST_UPDATE_TIME_3", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read2("MSG_CONNECT_FAIL", out index);
                    entry.Values.Add((uint)index);
                    reader.Read2("0", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read6("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_DISADVANTAGE", out newText);
                    entry.Texts.Add(newText);
                    // Entries.Id holds the ushort read above, and the key is the same number
                    // widened, so entry.Id and its key always agree for entries added by a load.
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next3();
        }
    }

    public UIAtlas GetAtlas9()
    {
        return atlas;
    }

    public void SetAtlas15(UIAtlas value)
    {
        atlas = value;
    }

    public UIAtlas GetAtlas10()
    {
        return atlas;
    }

    /// <summary>
    /// Worked example of the parallel lists: after rows (value 10, flag 1, text "a") and (value 20,
    /// flag 0, text "b") for one id, Values is [10, 20], Flags [1, 0], Texts ["a", "b"] and Indices
    /// [0, 1]. Position 1 in every list therefore describes the second row.
    /// </summary>
    public void Load9(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader6(path);
        reader.Begin1();
        while (!reader.IsEnd4())
        {
            ushort id = 0;
            reader.Read3("/[00FF00]", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read1(": ", out value);
                entry.Values.Add((uint)value);
                reader.Read1("Audio/rtp_sfx26", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read8("MSG_POPUP_ITEM_GET_KMONEY", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                // Reads the gate with Read3 from the OpenReader6 table; a new id needs 0 here.
                reader.Read3("Prefab/Effect/effect014_Item_Enchant", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("MSG_COPPER_SHOP_BUY_CHAT_REMAIN2", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read3(".png", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("itemskill_Description", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read6("WP_icon", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            // Next6 advances after both branches and after dropped rows.
            reader.Next6();
        }
    }

    public ItemDataEntry GetEntry8(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public UIAtlas GetAtlas11()
    {
        return atlas;
    }

    public UIAtlas GetAtlas12()
    {
        return atlas;
    }

    public void SetAtlas16(UIAtlas value)
    {
        atlas = value;
    }

    /// <summary>
    /// The one load the path constructor runs, so on a fresh instance every entry is created here.
    /// Unlike the others it reads every column with Read1. Both branches pass the same arguments
    /// for value, flag and text, so the creating row and the appended rows read those three in the
    /// same way; only the creating row also reads the gate and Code.
    /// </summary>
    public void Load10(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader3(path);
        reader.Begin5();
        while (!reader.IsEnd3())
        {
            ushort id = 0;
            reader.Read1("SurveyTilteNumber", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read1("SurveyID", out value);
                entry.Values.Add((uint)value);
                reader.Read1("SurveyLongAnswer", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read1("SurveyDescription", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                // The gate is read only when id is unknown; for a known id this column is passed
                // over and the row is appended regardless of it.
                reader.Read1("SurveyType", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("SurveyImportant", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read1("SurveyID", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("SurveyLongAnswer", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read1("SurveyDescription", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next2();
        }
    }

    public void SetAtlas17(UIAtlas value)
    {
        atlas = value;
    }

    public UIAtlas GetAtlas13()
    {
        return atlas;
    }

    public void SetAtlas18(UIAtlas value)
    {
        atlas = value;
    }

    public UIAtlas GetAtlas14()
    {
        return atlas;
    }

    public ItemDataEntry GetEntry9(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    /// <summary>
    /// Worked example of the 16-bit index: for an id with 65536 rows already stored, the next row's
    /// Count of 65536 is cast to ushort and stored as 0. From then on an Indices value no longer
    /// matches its position.
    /// </summary>
    public void Load11(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader7(path);
        reader.Begin5();
        while (!reader.IsEnd4())
        {
            ushort id = 1;
            reader.Read3("Failed to load ", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 1;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read1("MSG_GUILD_ACTION_ERROR_1", out value);
                entry.Values.Add((uint)value);
                reader.Read2("MSG_BOSS_ATTACK_MESSAGE_7", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read6("--/--", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                // Read2 fills the gate; the starting 0 here is overwritten just as the 1 is in
                // other loads.
                reader.Read2("LISTENER STARTING", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read2("MSG_CHAR_LOGIN_FAIL", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read2("MSG_ONCE_ONLY", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("--", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read5("OnClick", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            // Next5 ends each pass of this loop.
            reader.Next5();
        }
    }

    public ItemDataEntry GetEntry10(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public ItemDataEntry GetEntry11(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public ItemDataEntry GetEntry12(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public void SetAtlas19(UIAtlas value)
    {
        atlas = value;
    }

    public ItemDataEntry GetEntry13(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public UIAtlas GetAtlas15()
    {
        return atlas;
    }

    public ItemDataEntry GetEntry14(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public void SetAtlas20(UIAtlas value)
    {
        atlas = value;
    }

    public UIAtlas GetAtlas16()
    {
        return atlas;
    }

    /// <summary>
    /// OpenReader4 with Begin4, IsEnd2 and Next7. Rows appended to an entry are never sorted or
    /// checked for repeats, so two identical rows for one id become two elements in each list.
    /// </summary>
    public void Load12(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader4(path);
        reader.Begin4();
        while (!reader.IsEnd2())
        {
            ushort id = 0;
            reader.Read1("MSG_CARD_SORT_BUTTON_4", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("MSG_PLAYER_DETAIL_SERVER_HEADER", out value);
                entry.Values.Add((uint)value);
                reader.Read2("DisConnect - PanelWait CoroutineFunction() Line 46", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read7("\n", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                reader.Read2("Missing permission to browse device gallery, please grant the permission first", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    // Code for a new entry comes from Read2 in this load.
                    reader.Read2("%", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read3("MSG_PVP_PREDICT_LOSE_COIN_LOST_DESC", out index);
                    entry.Values.Add((uint)index);
                    reader.Read2("com.noodlecake.unityplugins.NoodlePermissionGranter", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read1("MSG_ENCHANT_INDUCTION_IDENTIFICATION", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next7();
        }
    }

    public ItemDataEntry GetEntry15(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    /// <summary>
    /// id, value and index all start at 1 here, and each is overwritten by its out read before use.
    /// </summary>
    public void Load13(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader9(path);
        reader.Begin3();
        while (!reader.IsEnd2())
        {
            ushort id = 1;
            reader.Read3(": ", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 1;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("currentActivity", out value);
                entry.Values.Add((uint)value);
                reader.Read3("itemskill_Max", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read4("MSG_CHANGE_NAME_NAME_INPUT_WARNING", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                reader.Read2("Honor_Name", out index);
                // A reading of 1 here, the same as the starting value, still drops the row; only 0
                // creates.
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("shopItem088.png", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read3("Skill_Sound_Atk", out index);
                    entry.Values.Add((uint)index);
                    reader.Read2("Left/Right: ", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read1("--", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next4();
        }
    }

    public UIAtlas GetAtlas17()
    {
        return atlas;
    }

    public void SetAtlas21(UIAtlas value)
    {
        atlas = value;
    }

    /// <summary>
    /// A row whose id matches an entry created earlier in this same loop takes the appending
    /// branch, so one file can both create and extend an entry.
    /// </summary>
    public void Load14(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader8(path);
        reader.Begin2();
        while (!reader.IsEnd5())
        {
            ushort id = 1;
            reader.Read1("Prefab/Effect/CardEffect/RainingHeavyEffect", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 1;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read2("buff018_p", out value);
                entry.Values.Add((uint)value);
                reader.Read1("item_bg", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read8("mission_frame1", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                // A non-zero gate on the first row of an id does not block its later rows; each
                // row of an unknown id is gated on its own.
                reader.Read3("MSG_CARD_DETAIL_LOCK_CARD", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read3("OnSubmit", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read3("--", out index);
                    entry.Values.Add((uint)index);
                    reader.Read2("MSG_REGISTER_MESSAGE_2", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read8("DownloadCSVModel", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next3();
        }
    }

    /// <summary>
    /// Reader from OpenReader3 with Begin1, IsEnd5 and Next8. Every column a row contributes is
    /// read before Next8 moves the reader on.
    /// </summary>
    public void Load15(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader3(path);
        reader.Begin1();
        while (!reader.IsEnd5())
        {
            ushort id = 1;
            reader.Read3("Key Repeat. Key = ", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read1("OnPress", out value);
                entry.Values.Add((uint)value);
                reader.Read3("dulpucate key", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read6("OnInput", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                reader.Read2("MSG_RESET_QUEST_PRICE_HEADER", out index);
                // Only for a gate of 0 do Code, value, flag and text get read for a new id.
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("Prefab/UI/OneHonorTitle", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read2("\n", out index);
                    entry.Values.Add((uint)index);
                    reader.Read3("The size of downloaded image is ", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read1("partner_model", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next8();
        }
    }

    public UIAtlas GetAtlas18()
    {
        return atlas;
    }

    /// <summary>
    /// Flags takes the ushort as read, while Values is fed through an explicit uint cast; both keep
    /// the same number.
    /// </summary>
    public void Load16(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader9(path);
        reader.Begin1();
        while (!reader.IsEnd4())
        {
            ushort id = 1;
            reader.Read2("MSG_SYSTEM_CHECK_BOX_OFF", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read1("MSG_FRIEND_DETAIL_RENOW_HEADER", out value);
                entry.Values.Add((uint)value);
                reader.Read1("MSG_MARKET_BUY_CHARGE_BUTTON", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read4("chapterName", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                reader.Read1("{0:yyyy/MM/dd HH:mm:ss}", out index);
                // Read1 fills the gate from the OpenReader9 table; the starting 1 is replaced.
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("MSG_ATTR_STR", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read3("formation_id", out index);
                    entry.Values.Add((uint)index);
                    reader.Read2("east_BW", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read7("Prefab/UI/UnitInfoPanel", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next6();
        }
    }

    public void SetAtlas22(UIAtlas value)
    {
        atlas = value;
    }

    /// <summary>
    /// Same lookup as every GetEntry method; callers still need the null test for ids no load has
    /// created.
    /// </summary>
    public ItemDataEntry GetEntry16(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public UIAtlas GetAtlas19()
    {
        return atlas;
    }

    public ItemDataEntry GetEntry17(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public UIAtlas GetAtlas20()
    {
        return atlas;
    }

    public ItemDataEntry GetEntry18(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public void SetAtlas23(UIAtlas value)
    {
        atlas = value;
    }

    public ItemDataEntry GetEntry19(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    /// <summary>
    /// Appending rows read their text through Read7, while a creating row uses Read8; both land in
    /// Texts at the row's position.
    /// </summary>
    public void Load17(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader10(path);
        reader.Begin1();
        while (!reader.IsEnd3())
        {
            ushort id = 1;
            reader.Read1("skill_ActionType", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("[FFFFFF]", out value);
                entry.Values.Add((uint)value);
                reader.Read1("rtpFBLoginPW", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read7("MSG_GUILD_PAGE_WAR_STRONGHOLD_BATTLE_END", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                // A new id is kept only when Read3 gives 0 here.
                reader.Read3("MSG_FRIEND_DETAIL_GUILD_NAME_HEADER", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("MSG_BOSS_HELP_HEADER", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read3("Drop-down List", out index);
                    entry.Values.Add((uint)index);
                    reader.Read3("dulpucate key", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read8("--", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next3();
        }
    }

    public UIAtlas GetAtlas21()
    {
        return atlas;
    }

    /// <summary>
    /// Nothing in the loop limits how many rows an entry holds; its lists grow with every matching
    /// row from every load run on the instance.
    /// </summary>
    public void Load18(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader8(path);
        reader.Begin5();
        while (!reader.IsEnd1())
        {
            ushort id = 1;
            reader.Read2("_atk03", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("MSG_TRAIN_HOUSE_SHORTEN_HOUR4", out value);
                entry.Values.Add((uint)value);
                reader.Read3("MSG_MAIL_CONTENT_ACCEPT_BUTTON", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read7("Audio/rtp_sfx21", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                // Gate read through Read2; a dropped row leaves Entries as it was.
                reader.Read2("MSG_ARMY_SIZE", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read2("MSG_ATTR_INT", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read1("Prefab/UI/Panel PopupBoxMessage", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("Char_Arms", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read4("0", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next6();
        }
    }

    public UIAtlas GetAtlas22()
    {
        return atlas;
    }

    public UIAtlas GetAtlas23()
    {
        return atlas;
    }

    public UIAtlas GetAtlas24()
    {
        return atlas;
    }

    public UIAtlas GetAtlas25()
    {
        return atlas;
    }

    /// <summary>
    /// Worked example: a fresh id 30 whose gate reads 0 becomes an entry with Indices [0] and one
    /// element in each of Values, Flags and Texts.
    /// </summary>
    public void Load19(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader11(path);
        reader.Begin2();
        while (!reader.IsEnd3())
        {
            ushort id = 0;
            reader.Read2("MSG_GUILD_PAGE_ANNO_EMPTY_DESC", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read1("com.noodlecake.unityplugins.NoodlePermissionGranter", out value);
                entry.Values.Add((uint)value);
                reader.Read1("btn_b_middle", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read1("Lv", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                // Read3 supplies the gate in this load.
                reader.Read3("OnScroll", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("MSG_GUILD_PAGE_ALTAR_ELEMENT_NOT_ENOUGH_MESSAGE", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read3("EnemyChar_Name", out index);
                    entry.Values.Add((uint)index);
                    reader.Read3("button_A", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read5("EnemyChar_number", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next3();
        }
    }

    public UIAtlas GetAtlas26()
    {
        return atlas;
    }

    /// <summary>
    /// If the id read throws, the current row adds nothing, since every list Add comes after the id
    /// read; the exception leaves the load.
    /// </summary>
    public void Load20(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader12(path);
        reader.Begin2();
        while (!reader.IsEnd1())
        {
            ushort id = 0;
            reader.Read3("MSG_ARMY_SIZE", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 1;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("MSG_ATTR_STR", out value);
                entry.Values.Add((uint)value);
                reader.Read1("item_frame_on", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read6("button_disable", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                // The gate starts at 1 and is replaced by Read3 before the test.
                reader.Read3("WaitAnimationEnd", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("%", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read2("RTP_HonorChapter", out index);
                    entry.Values.Add((uint)index);
                    reader.Read2("OnDrag", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read5("EnemyChar_skill2ID", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next4();
        }
    }

    public UIAtlas GetAtlas27()
    {
        return atlas;
    }

    /// <summary>
    /// Public and mutable, so callers can add or remove entries directly. Every load and GetEntry
    /// method shares this one dictionary. It is created empty by its initializer before any
    /// constructor body runs.
    /// </summary>
    public Dictionary<uint, ItemDataEntry> Entries = new Dictionary<uint, ItemDataEntry>();

    /// <summary>
    /// Builds the table from one file through Load10 only. Rows from any other load are merged
    /// afterwards by calling that load on this instance.
    /// </summary>
    // An item's record as the commission speed-up reads it: its icon, from the item master data.
    public string icon;
    /// <summary>
    /// Read-only view of icon; icon itself is a public field, so writes go to it directly.
    /// </summary>
    public string iconName { get { return icon; } }

    /// <summary>
    /// Private, so outside code builds instances through the path constructor. GetItem still
    /// reaches this one through an object initializer to make an instance without loading any file.
    /// </summary>
    ItemData()
    {
    }

    /// <summary>
    /// Looks the id up in the global master data's collect items. It wraps only imageName in a
    /// fresh ItemData, so the result has an icon but an empty Entries and a null atlas. When
    /// findCollectParam returns null, null is passed on.
    /// </summary>
    public ItemData GetItem(uint id)
    {
        CollectItemMst item = Main.gGlobal.masterData.collectItemMst.findCollectParam(id);
        // A new instance is made on every call, even for an id asked before.
        return item == null ? null : new ItemData { icon = item.imageName };
    }

    /// <summary>
    /// Passes straight to GetItem, with the same null result for ids the master data lacks.
    /// </summary>
    public ItemData FindItem(uint id) { return GetItem(id); }
    // The item that a snatch would take, from the cash items.
    public ThiefItem getThiefItem(uint id) { return Main.gGlobal.GetItem(id); }

    /// <summary>
    /// Entries already exists as an empty dictionary when this body runs, because field
    /// initializers run before the constructor body. Any exception from Load10 leaves the
    /// constructor, so no instance is returned.
    /// </summary>
    public ItemData(string path)
    {
        Load10(path);
    }

    /// <summary>
    /// OpenReader13 with Begin5, IsEnd4 and Next2. In the appending branch Indices is added before
    /// the other reads, so if one of them throws, that entry's Indices holds one element more than
    /// its other lists.
    /// </summary>
    public void Load21(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader13(path);
        reader.Begin5();
        while (!reader.IsEnd4())
        {
            ushort id = 0;
            reader.Read2("MSG_GUILD_EFFECT_FOOD_SPEED_UP", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 1;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read1("Mouse Y", out value);
                entry.Values.Add((uint)value);
                reader.Read1("bar2", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read4("MSG_CONFIRM_LEVEL_UP", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                // The gate is read through Read2; a value other than 0 drops the row.
                reader.Read2("Start setupSocket", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("ReconnectServer", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read1("MSG_DUNGEON_CHAIN_BATTLE_RECOVER_REPLY_3", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("partnerName", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read5("MSG_NEW_MAIL_SEND_MAIL_BUTTON", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next2();
        }
    }

    /// <summary>
    /// Returns the same stored reference as every other GetEntry method for the same id.
    /// </summary>
    public ItemDataEntry GetEntry20(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public UIAtlas GetAtlas28()
    {
        return atlas;
    }

    public ItemDataEntry GetEntry21(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    public UIAtlas GetAtlas29()
    {
        return atlas;
    }

    /// <summary>
    /// Overwrites the one atlas field, so any earlier setter's value is lost.
    /// </summary>
    public void SetAtlas24(UIAtlas value)
    {
        atlas = value;
    }

    public UIAtlas GetAtlas30()
    {
        return atlas;
    }

    public void SetAtlas25(UIAtlas value)
    {
        atlas = value;
    }

    public ItemDataEntry GetEntry22(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }

    /// <summary>
    /// The ushort-to-uint widenings never change a number: id 40000 is keyed as 40000, and a value
    /// of 40000 is stored as 40000.
    /// </summary>
    public void Load22(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader6(path);
        reader.Begin4();
        while (!reader.IsEnd5())
        {
            ushort id = 0;
            reader.Read2("Commission_Preview1", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read2("Lv ", out value);
                entry.Values.Add((uint)value);
                reader.Read2("MSG_LAST_UPDATE_TIME_0", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read7("--", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 1;
                // The gate starts at 1 and is replaced by Read2 before the test.
                reader.Read2("*", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("YOUR_LICENSE_PUBLIC_KEY", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read2("five_Coin_small", out index);
                    entry.Values.Add((uint)index);
                    reader.Read3("HK", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read6("SurveyID", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next5();
        }
    }

    /// <summary>
    /// An id dropped by the gate here can still be created by a later load whose row reads 0, but
    /// its rows from this file are not recovered.
    /// </summary>
    public void Load23(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader14(path);
        reader.Begin3();
        while (!reader.IsEnd4())
        {
            ushort id = 0;
            reader.Read3("--------", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read2("OnSelect", out value);
                entry.Values.Add((uint)value);
                reader.Read3("MSG_COLOSSEUM_GROUP_", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read7("\n", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                // Read2 fills the gate; only 0 lets a new id in.
                reader.Read2("Commission_STRBonus", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read2("/", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read1("MSG_GUILD_PAGE_ALTAR_ELEMENT_NOT_ENOUGH_MESSAGE", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("MSG_COMMISSION_FINISH", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read5("effect009_lanceAtkP", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next4();
        }
    }

    public UIAtlas GetAtlas31()
    {
        return atlas;
    }

    /// <summary>
    /// Like every load it returns nothing, so callers see its effect only through Entries and the
    /// GetEntry methods.
    /// </summary>
    public void Load24(string path)
    {
        var factory = new TableReaderFactory();
        var reader = factory.OpenReader4(path);
        reader.Begin1();
        while (!reader.IsEnd5())
        {
            ushort id = 1;
            reader.Read2("Challenge_StartDay", out id);
            ItemDataEntry entry = null;
            if (Entries.TryGetValue((uint)id, out entry))
            {
                ushort value = 0;
                entry.Indices.Add((uint)(ushort)entry.Indices.Count);
                reader.Read3("af_price", out value);
                entry.Values.Add((uint)value);
                reader.Read1("MSG_GUILDWAR_TIME1", out value);
                entry.Flags.Add(value);
                var text = string.Empty;
                reader.Read1("0", out text);
                entry.Texts.Add(text);
            }
            else
            {
                ushort index = 0;
                // Gate read through Read1; the starting 0 is overwritten and decides nothing.
                reader.Read1("Char_AwakeID", out index);
                if (index == 0)
                {
                    entry = new ItemDataEntry();
                    entry.Id = id;
                    reader.Read1("MSG_CONFIRM_LEVEL_UP", out entry.Code);
                    entry.Indices.Add((uint)index);
                    reader.Read1("skill_ani", out index);
                    entry.Values.Add((uint)index);
                    reader.Read1("MSG_GUILD_MODIFY_DESC_DIALOG_APPLY_BUTTON", out index);
                    entry.Flags.Add(index);
                    var newText = string.Empty;
                    reader.Read1("MSG_PLAYER_DETAIL_CMONEY_HEADER", out newText);
                    entry.Texts.Add(newText);
                    Entries.Add((uint)entry.Id, entry);
                }
            }

            reader.Next5();
        }
    }

    /// <summary>
    /// Same lookup as GetEntry1, returning null for ids absent from Entries.
    /// </summary>
    public ItemDataEntry GetEntry23(uint id)
    {
        if (Entries.ContainsKey(id))
        {
            return Entries[id];
        }
        return null;
    }
}
