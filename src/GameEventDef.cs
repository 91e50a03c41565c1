/*
 * Reads the rows of a table file into GameEventObject records and keeps them in one dictionary,
 * keyed by each record's Quest_WarCDTime value. Both loaders add to that same dictionary. If a
 * later load brings a key that is already stored, that row is skipped, not replaced. Every getter
 * does the same keyed lookup and returns null when the key is absent. The atlas passed to
 * SetUIAtlas is only stored.
 */
using System.Collections.Generic;
public partial class GameEventDef
{
    /// <summary>
    /// Shared by both loaders and every getter; for each key, the first record loaded is the one
    /// kept.
    /// </summary>
    Dictionary<uint, GameEventObject> mDic = new Dictionary<uint, GameEventObject>();
    UIAtlas m_uiAtlas;

    public void LoadFile_GameEventData(string file)
    {
        var ds = new DataStreamAlwaysAllocByCount();
        var mtable = ds.OpenFile(file);
        mtable.SetZeroIndexing();

        // Each pass fills one new record from the current row, and MoveNext at the bottom advances
        // the table. The loop stops once EOF reports the end.
        while (!mtable.EOF())
        {
            GameEventObject data = new GameEventObject();

            mtable.GetField("Quest_WarCDTime", out data.Quest_WarCDTime);
            mtable.GetField("--", out data.Name);
            mtable.GetField("MSG_PVP_RESULT_1", out data.MsgPvpResult1);
            mtable.GetField("Lv ", out data.Lv);
            mtable.GetField("bar1", out data.CardTypeIcon);
            mtable.GetField("MSG_ENHACE_FAIL_MAIN_CARD_NULL", out data.WP_Name);
            mtable.GetField("(+", out data.plus);
            mtable.GetField("MSG_ATTRI_TYPE_", out data.WP_Description);
            mtable.GetField("Prefab/Effect/WeatherEffect/WindEffect", out data.wind_effect);
            mtable.GetField("MSG_CHANGE_NAME_ATTR_HEADER", out data.MSG_CHANGE_NAME_ATTR_HEADER);
            mtable.GetField("D2", out data.D2);

            // A duplicate key is logged as a warning and its row is dropped; for example, if two
            // rows have key 7, only the first is kept.
            if (mDic.ContainsKey(data.Quest_WarCDTime))
            {
                Logger.warning("icon_file" + data.Quest_WarCDTime.ToString());
            }
            else
            {
                mDic.Add(data.Quest_WarCDTime, data);
            }
            mtable.MoveNext();
        }
    }


    /// <summary>
    /// The ContainsKey check avoids the KeyNotFoundException that the dictionary indexer throws for
    /// an unknown key, so a missing key yields null instead.
    /// </summary>
    public GameEventObject GetFromOrder(uint icon)
	{
        if (mDic.ContainsKey(icon))
        {
            return mDic[icon];
        }
		return null;
	}
    public GameEventObject GetFromName(uint icon)
    {
        if (mDic.ContainsKey(icon))
        {
            return mDic[icon];
        }
        return null;
    }
    public GameEventObject GetFromMinLv(uint icon)
    {
        if (mDic.ContainsKey(icon))
        {
            return mDic[icon];
        }
        return null;
    }
    public void SetUIAtlas(UIAtlas mIconAtlas)
    {
        this.m_uiAtlas = mIconAtlas;
    }

    public GameEventObject GetFromRange(uint icon)
    {
        if (mDic.ContainsKey(icon))
        {
            return mDic[icon];
        }
        return null;
    }
    public GameEventObject GetFromMaxLv(uint icon)
    {
        if (mDic.ContainsKey(icon))
        {
            return mDic[icon];
        }
        return null;
    }

    /// <summary>
    /// Follows the same row-to-record flow as LoadFile_GameEventData, but through OpenTableFile,
    /// IsEnd and MoveToNext. Duplicate keys are logged at plain log level, not as warnings. The
    /// records go into the same mDic.
    /// </summary>
    public void LoadFile_LoadingIconData(string file)
    {
        var ds = new DataStreamAlwaysAllocByCount();
        var mtable = ds.OpenTableFile(file);
        mtable.SetZeroIndexing();

        while (!mtable.IsEnd())
        {
            GameEventObject data = new GameEventObject();

            mtable.GetField(".png", out data.Quest_WarCDTime);
            mtable.GetField("_walk03", out data.Name);
            mtable.GetField("]", out data.MsgPvpResult1);
            mtable.GetField("MSG_REGISTER_HEADER_5", out data.Lv);
            mtable.GetField("item_ATK", out data.CardTypeIcon);
            mtable.GetField("RTP_Char", out data.WP_Name);
            mtable.GetField("MSG_INTENSIFY_RESULT_LV_MAX_HEADER", out data.plus);
            mtable.GetField("WP_id", out data.WP_Description);
            mtable.GetField("MSG_GUILD_PAGE_ANNO_MODIFY_BUTTON", out data.wind_effect);
            mtable.GetField("MSG_TRAIN_HOUSE_DOWNGRADE", out data.MSG_CHANGE_NAME_ATTR_HEADER);
            mtable.GetField("rtpFBLogin", out data.D2);

            if (mDic.ContainsKey(data.Quest_WarCDTime))
            {
                Logger.log("Audio/rtp_sfx14" + data.Quest_WarCDTime.ToString());
            }
            else
            {
                mDic.Add(data.Quest_WarCDTime, data);
            }
            mtable.MoveToNext();
        }
    }

    /// <summary>
    /// Searches the same mDic as the other getters, so it can return a record loaded by either
    /// loader.
    /// </summary>
    public GameEventObject GetLoadingIconFromOrder(uint icon)
    {
        if (mDic.ContainsKey(icon))
        {
            return mDic[icon];
        }
        return null;
    }
    public GameEventObject GetLoadingIconFromName(uint icon)
    {
        if (mDic.ContainsKey(icon))
        {
            return mDic[icon];
        }
        return null;
    }
}
