/*
 * Loads a delimited table file row by row into ItemBaseCsv records and indexes them in two
 * dictionaries. m_DicOub is keyed by skill_first_type, and the lookups GetItem, FindItem and
 * GetItemById read from it. m_DicSum is keyed by skill_second_list, and Count reports its size.
 * Callers must assign both dictionaries before calling readcsv, because readcsv only adds to them
 * and never creates them. The four atlas setters all overwrite the same m_atlas field, so the last
 * call wins.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text;

public class BaseCsv
{
    private UIAtlas m_atlas;
    /// <summary>
    /// Holds one record per distinct skill_first_type. When a key repeats, the earliest row read is
    /// kept.
    /// </summary>
    public Dictionary<uint, ItemBaseCsv> m_DicOub;
    /// <summary>
    /// Holds one record per distinct skill_second_list, keeping the row with the smallest fName.
    /// </summary>
    public Dictionary<string, ItemBaseCsv> m_DicSum;

    public void readcsv(string path)
    {
        MyStreamReaderFactory readerFactory = new MyStreamReaderFactory();
        MyStreamReader myStreamReader = readerFactory.Open(path);
        // The heading row is consumed before the loop, so each pass of the loop below handles one
        // data row.
        myStreamReader.ReadHeading();
        while (!myStreamReader.EndOfStream())
        {
            ItemBaseCsv itemBaseCsv = new ItemBaseCsv();
            myStreamReader.GetUInt("terrain_skillType2", out itemBaseCsv.skill_first_type);
            myStreamReader.GetString("MSG_ADD_FRIEND_INFO_LAST_UPDATE_TIME_HEADER", out itemBaseCsv.skill_second_list);
            myStreamReader.GetInt("Prefab/UI/Panel TrainHouseEndTraining_anim", out itemBaseCsv.skill_second_type);
            string s;
            myStreamReader.GetRawString("Tired_below_30", out s);
            if (!string.IsNullOrEmpty(s))
            {
                // Each piece is parsed with Convert.ToUInt32 and then integer-divided by 110. For
                // example, "330t55" yields 3 and 0. An empty piece, such as the one left by a
                // trailing separator, makes Convert throw a FormatException and aborts the whole
                // load.
                string[] array = s.Split(new char[]{'t'});
                foreach (string item in array)
                {
                    itemBaseCsv.checkInfo_list.Add(Convert.ToUInt32(item) / 110u);
                }
            }
            myStreamReader.GetString(" ", out itemBaseCsv.region_id);
            myStreamReader.GetUInt("MSG_WARRIOR_RATE", out itemBaseCsv.skill_hit);
            myStreamReader.GetFloat("MSG_DUNGEON_DIFFICULT", out itemBaseCsv.troop_lv_up_point);
            myStreamReader.GetUShort("MSG_INTENSIFY_RESULT_STR_HEADER", out itemBaseCsv.troop);
            myStreamReader.GetByte("MSG_COMMISSION_ERROR_MESSAGE_3", out itemBaseCsv.fName);
            myStreamReader.GetBool("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_CONFIRM_MESSAGE", out itemBaseCsv.w_attr_id);
            myStreamReader.GetUInt("msgTitle_3", out itemBaseCsv.w_attr_str);
            myStreamReader.GetInt("MSG_BATTLE_RESULT_PROGRESS_HEADER", out itemBaseCsv.w_attr_type);
            myStreamReader.GetDouble("name_a", out itemBaseCsv.w_attr_num);
            myStreamReader.GetDouble("MSG_PARTNER_FORCE_", out itemBaseCsv.w_attr_num_range);
            string s2;
            myStreamReader.GetRawString("--", out s2);
            if (!string.IsNullOrEmpty(s2))
            {
                // Each piece must fit a ushort. Convert.ToUInt16 throws an OverflowException above
                // 65535 and a FormatException on non-numeric text.
                string[] array = s2.Split(new char[]{'\uFF84'});
                string text;
                string[] array3 = array;
                for (int j = 0; j < array3.Length; j++)
                {
                    text = array3[j];
                    itemBaseCsv.checkInfo_ids_list.Add(Convert.ToUInt16(text));
                }
            }
            myStreamReader.GetFloat("Lv ", out itemBaseCsv.train_task);
            myStreamReader.GetUShort("MSG_INTENSIFY_RESULT_SKILL_1_HEADER", out itemBaseCsv.skill_id);
            myStreamReader.GetUInt("MSG_CONFIRM_LEVEL_UP", out itemBaseCsv.name);
            myStreamReader.GetFloat("MSG_GENERAL_INFO_ITEM_DEF_HEADER", out itemBaseCsv.skill_description);
            myStreamReader.GetFloat("Chapter_PreChapterID", out itemBaseCsv.unlock_reward_info);
            myStreamReader.GetUShort("WaitAnimationComplete", out itemBaseCsv.unlock_reward_type);
            myStreamReader.GetShort("Prefab/UI/GuildWar_SlotAnim/Win", out itemBaseCsv.unlock_achieve_group_id);
            myStreamReader.GetBool("]", out itemBaseCsv.battleleader);
            myStreamReader.GetBool("MSG_TRAIN_HOUSE_EVOLUTION_SUCCESS", out itemBaseCsv.sType);
            myStreamReader.GetBool("skill_crt", out itemBaseCsv.skill_info);
            myStreamReader.GetBool("--", out itemBaseCsv.partnerSelect);
            myStreamReader.GetShort(": ", out itemBaseCsv.farmland_time);
            myStreamReader.GetByte("map", out itemBaseCsv.count);
            myStreamReader.GetByte("MSG_ALBUM_SHOT_REWARD_HEADER", out itemBaseCsv.track_id);
            myStreamReader.GetLong("\n", out itemBaseCsv.unlock_group_id);
            myStreamReader.GetLong("MSG_WARRIOR_RATE", out itemBaseCsv.skill_hit_range);
            myStreamReader.GetUIntList("MSG_NO_FOOD_BUY_BUTTON", out itemBaseCsv.checkPvePass_ids_list);
            myStreamReader.GetInt("maxfollowers", out itemBaseCsv.formation_info_list);
            myStreamReader.GetInt("MSG_FORMATION_PAGE_TEAM_HEADER_", out itemBaseCsv.point);
            myStreamReader.GetUInt("MSG_REGISTER_WATER_MARK_1", out itemBaseCsv.checkPass_ids_list);
            myStreamReader.GetInt("bar1_on", out itemBaseCsv.repeat_group_id);
            myStreamReader.GetUInt("lancer02", out itemBaseCsv.weapon_region);
            myStreamReader.GetShort("MSG_COPPER_SHOP_MONEY_TYPE_", out itemBaseCsv.iconType);
            myStreamReader.GetUInt("item_description", out itemBaseCsv.checkInfo_list_information);
            myStreamReader.GetUInt("MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_MID_HEADER", out itemBaseCsv.checkInfo_list_range);
            myStreamReader.GetShort("MSG_PVP_RESULT_BUTTON_1", out itemBaseCsv.exchange_id);
            myStreamReader.GetBool("[一-龥]", out itemBaseCsv.concat_info);
            myStreamReader.GetShort(".png", out itemBaseCsv.unlock_open_list);
            myStreamReader.GetLong(". ", out itemBaseCsv.weaponInfo);
            myStreamReader.GetUInt("MSG_TEAM_FORMATION_EVENT_CARD_TEXT", out itemBaseCsv.skillTooltipDescription);
            myStreamReader.GetUInt("[00DD00]", out itemBaseCsv.skill_select_image);
            myStreamReader.GetFloat("--", out itemBaseCsv.skill_change_image);
            myStreamReader.GetUInt("RTP/charImg/", out itemBaseCsv.commissionIconName);
            myStreamReader.GetDateTime("{0:yyyy/MM/dd HH:mm:ss}", out itemBaseCsv.startTimeStr);
            // When a key repeats, the first row stays indexed and the later row is only logged
            // with its key appended. That later row can still reach m_DicSum below.
            if (this.m_DicOub.ContainsKey(itemBaseCsv.skill_first_type))
            {
                Logger.LogMessage("MSG_GUILD_ACTION_ERROR_5" + itemBaseCsv.skill_first_type.ToString());
            }
            else
            {
                this.m_DicOub.Add(itemBaseCsv.skill_first_type, itemBaseCsv);
            }
            if (this.m_DicSum.ContainsKey(itemBaseCsv.skill_second_list))
            {
                ItemBaseCsv itemBaseCsv2 = this.m_DicSum[itemBaseCsv.skill_second_list];
                // The stored row is replaced only when its fName is strictly greater, so the
                // smallest fName wins and ties keep the earlier row. For example, a stored 5 and
                // an incoming 3 leads to replacement, while an incoming 5 leaves the stored row in
                // place.
                if (itemBaseCsv2.fName > itemBaseCsv.fName)
                {
                    this.m_DicSum[itemBaseCsv.skill_second_list] = itemBaseCsv;
                }
            }
            else
            {
                this.m_DicSum[itemBaseCsv.skill_second_list] = itemBaseCsv;
            }
            // The reader advances to the next row here, at the end of each pass, before the loop
            // checks EndOfStream again.
            myStreamReader.ReadNextLine();
        }
    }

    public void setAtlas(UIAtlas atlas)
    {
        this.m_atlas = atlas;
    }

    /// <summary>
    /// Checks the key first, so an unknown id returns null instead of throwing
    /// KeyNotFoundException.
    /// </summary>
    public ItemBaseCsv GetItem(uint id)
    {
        if (this.m_DicOub.ContainsKey(id))
        {
            return this.m_DicOub[id];
        }
        return null;
    }

    public void SetItemAtlas(UIAtlas atlas)
    {
        this.m_atlas = atlas;
    }

    /// <summary>
    /// This counts m_DicSum, not m_DicOub, so it is the number of distinct skill_second_list
    /// values. For example, three rows that share one skill_second_list but have different
    /// skill_first_type values give a Count of 1, while m_DicOub holds 3 entries.
    /// </summary>
    public int Count()
    {
        return this.m_DicSum.Count;
    }

    public void SetIconAtlas(UIAtlas atlas)
    {
        this.m_atlas = atlas;
    }

    public void SetUIAtlas(UIAtlas atlas)
    {
        this.m_atlas = atlas;
    }

    /// <summary>
    /// Behaves the same as GetItem: a lookup in m_DicOub that returns null on a miss.
    /// </summary>
    public ItemBaseCsv FindItem(uint id)
    {
        if (this.m_DicOub.ContainsKey(id))
        {
            return this.m_DicOub[id];
        }
        return null;
    }

    /// <summary>
    /// Also looks up m_DicOub by skill_first_type and returns null when the id is absent.
    /// </summary>
    public ItemBaseCsv GetItemById(uint id)
    {
        if (this.m_DicOub.ContainsKey(id))
        {
            return this.m_DicOub[id];
        }
        return null;
    }
}
