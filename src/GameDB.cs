/*
 * Keeps a table of CMessage records in a dictionary keyed by uint, plus one UIAtlas reference, and
 * every method here shares both. Three loaders each walk an XML asset with an XMLReader, build one
 * CMessage per position and add it to the same dictionary. None of them clears it, so calling
 * several loaders adds to the same table. The lookup methods return a record by key, or null. The
 * atlas setters and getters all use one field, so the last setter called decides what every getter
 * returns.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameDB
{
    /// <summary>
    /// Shared by all three loaders and all four lookups. Because the loaders never clear it, its
    /// Count keeps growing across loader calls.
    /// </summary>
    Dictionary<uint, CMessage> mMessageDictionary = new Dictionary<uint, CMessage>();
    /// <summary>
    /// Stays null until one of the three setters runs.
    /// </summary>
    UIAtlas mMsgAtlas;

    /// <summary>
    /// The asset is read by InitReader, then Begin, then the loop. NextElement at the end of each
    /// pass moves the reader on before IsEOF is checked again.
    /// </summary>
    public void LoadMessageTable(string AssetFileName)
    {
        XMLNode Library = new XMLNode();
        XMLReader Reader = Library.InitReader(AssetFileName);
        Reader.Begin();
        while (!Reader.IsEOF())
        {
            CMessage Item = new CMessage();
            // The ID is the number of entries already stored. The first record of an empty table
            // gets 0. If an earlier load stored 3 entries, the first record here gets 3.
            Item.ID = mMessageDictionary.Count;
            Reader.ReadNodeByName("(+", out Item.Name);
            Reader.ReadElementByName("MSG_FB_IMG_LINK", out Item.EN);
            Reader.ReadStringByName("Prefab/effect/hurtNum", out Item.TraditionalChinese[0]);
            Reader.ReadStringByName("MSG_GUILD_PAGE_ONE_STRONGHOLD_ATTACK_BUTTON", out Item.TraditionalChinese[1]);
            Reader.ReadByName("Self Grid NULL", out Item.TraditionalChinese[2]);
            Reader.ReadStringByName("MSG_INTENSIFY_RESULT_STR_HEADER", out Item.TraditionalChinese[1]);
            Reader.ReadStringByName("effect006_posionP", out Item.TraditionalChinese[2]);
            Reader.ReadStringByName("button_B", out Item.TraditionalChinese[1]);
            Reader.ReadStringByName("rtpLogin", out Item.TraditionalChinese[0]);
            Reader.ReadTextByName("rank_SR", out Item.TraditionalChinese[3]);
            // Writing index 5 needs TraditionalChinese to be a non-null array of at least six
            // entries. A shorter array throws IndexOutOfRangeException.
            Reader.ReadTextByName("MSG_CARD_PAGE_CONFIRM_BUTTON", out Item.TraditionalChinese[5]);
            Reader.ReadValueByName("MSG_ATTR_INT", out Item.SimplifiedChinese);
            Reader.ReadAttributeByName("0|", out Item.Spanish);
            Reader.ReadEntryByName("btn_top", out Item.FrenchFrance);
            Reader.ReadByName(": ", out Item.German);
            Reader.ReadByName("http://www.tasharen.com/misc/logo.png", out Item.FilePath);
            Reader.ReadFieldByName(".png", out Item.JpJp);
            Reader.ReadFieldByName("MSG_POPUP_CANCEL_BUTTON", out Item.KoKr);
            Reader.ReadElementByName("Prefab/UI/OneGeneralInfo", out Item.In);
            Reader.ReadValueByName(" ", out Item.Ae);
            Reader.ReadDataByName("Lv", out Item.BR);
            // Dictionary.Add throws ArgumentException if Item.Name is already a key, including a
            // key added by another loader. That stops the load partway, and the entries added
            // before it stay.
            mMessageDictionary.Add(Item.Name, Item);
            Reader.NextElement();
        }
    }

    /// <summary>
    /// Same pattern as LoadMessageTable, but with CreateReader, BeginRead, IsEnd and MoveNext. It
    /// reads index 7, so the array needs at least eight entries.
    /// </summary>
    public void LoadOtherTable(string AssetFileName)
    {
        XMLNode Library = new XMLNode();
        XMLReader Reader = Library.CreateReader(AssetFileName);
        Reader.BeginRead();
        while (!Reader.IsEnd())
        {
            CMessage Item = new CMessage();
            // The numbering continues from whatever the other loaders already stored.
            Item.ID = mMessageDictionary.Count;
            Reader.ReadKeyByName("create account success", out Item.Name);
            Reader.ReadContentByName("MSG_GUILD_CONFIRM_WAR_DIALOG_LEVEL_HEADER", out Item.EN);
            Reader.ReadStringByName("soldier_1st_type", out Item.TraditionalChinese[0]);
            Reader.ReadStringByName("buff015_p", out Item.TraditionalChinese[1]);
            Reader.ReadByName("MSG_PVP_RESULT_BUTTON_2", out Item.TraditionalChinese[6]);
            Reader.ReadTextByName("MSG_REFRESH_TIME", out Item.TraditionalChinese[5]);
            Reader.ReadByName("[a-zA-Z0-9]", out Item.TraditionalChinese[3]);
            Reader.ReadByName("MSG_ATTR_INT", out Item.TraditionalChinese[7]);
            Reader.ReadByName("itemskill_Description", out Item.TraditionalChinese[1]);
            Reader.ReadByName("MSG_CARD_DETAIL_NO_ENCHANT", out Item.TraditionalChinese[0]);
            Reader.ReadStringByName("MSG_COMMISSION_STANDBY_CANCEL", out Item.TraditionalChinese[2]);
            Reader.ReadByName("MSG_SHARE_BUTTON", out Item.SimplifiedChinese);
            Reader.ReadByName("MSG_ATTRI_TYPE_2", out Item.Spanish);
            Reader.ReadAttributeByName("weLose", out Item.FrenchFrance);
            Reader.ReadFieldByName("MSG_LAST_UPDATE_TIME_0", out Item.German);
            Reader.ReadFieldByName("MSG_PLAYER_DETAIL_STAMP_HEADER", out Item.FilePath);
            Reader.ReadValueByName("MSG_GUILD_EFFECT_COMMAND_SPEED_UP", out Item.JpJp);
            Reader.ReadFieldByName("MSG_GUILD_PAGE_CREATE_GUILD", out Item.KoKr);
            Reader.ReadItemByName("WP_name", out Item.In);
            Reader.ReadValueByName("DisConnect - MissionDetial Update() Line 85", out Item.Ae);
            Reader.ReadNodeByName("MSG_SHARE_BUTTON", out Item.BR);
            mMessageDictionary.Add(Item.Name, Item);
            Reader.MoveNext();
        }
    }

    /// <summary>
    /// ContainsKey is checked first, so a missing key returns null instead of throwing
    /// KeyNotFoundException. Callers must check for null.
    /// </summary>
    public CMessage GetMessageItem(uint ItemID)
    {
        if (mMessageDictionary.ContainsKey(ItemID))
        {
            return mMessageDictionary[ItemID];
        }
        return null;
    }

    public void LoadItemTable(string AssetFileName)
    {
        XMLNode Library = new XMLNode();
        XMLReader Reader = Library.OpenReader(AssetFileName);
        Reader.Start();
        while (!Reader.IsEOF())
        {
            CMessage Item = new CMessage();
            Item.ID = mMessageDictionary.Count;
            Reader.ReadTagByName("MSG_SYSTEM_CONFIRM_ITEM", out Item.Name);
            Reader.ReadItemByName("+", out Item.EN);
            Reader.ReadByName("Prefab/Effect/effect014_Item_Enchant", out Item.TraditionalChinese[0]);
            Reader.ReadByName(": ", out Item.TraditionalChinese[0]);
            Reader.ReadTextByName("terrain_skillType9", out Item.TraditionalChinese[0]);
            Reader.ReadByName("Commission_HPBonus_Rate", out Item.TraditionalChinese[3]);
            Reader.ReadByName("item_F02", out Item.TraditionalChinese[4]);
            Reader.ReadStringByName("MSG_PVP_RESULT_10", out Item.TraditionalChinese[4]);
            Reader.ReadByName("button_disable_mission", out Item.TraditionalChinese[5]);
            Reader.ReadTextByName("Char_PicID", out Item.TraditionalChinese[8]);
            Reader.ReadByName("MainMenuRoot", out Item.TraditionalChinese[7]);
            Reader.ReadValueByName("\n[00FF00]+", out Item.SimplifiedChinese);
            Reader.ReadByName(">>", out Item.Spanish);
            Reader.ReadByName("MSG_PLAYER_DETAIL_NOONE_HEADER", out Item.FrenchFrance);
            Reader.ReadValueByName("MSG_ARMY_SIZE", out Item.German);
            Reader.ReadFieldByName("(+", out Item.FilePath);
            Reader.ReadFieldByName("CommissionChapter_Description", out Item.JpJp);
            Reader.ReadFieldByName("Self Grid NULL", out Item.KoKr);
            Reader.ReadByName("name_b", out Item.In);
            Reader.ReadFieldByName("0|", out Item.Ae);
            Reader.ReadTagByName("MSG_ALBUM_CLEAR", out Item.BR);
            // This is subject to the same duplicate-key exception as the other loaders.
            mMessageDictionary.Add(Item.Name, Item);
            Reader.NextNode();
        }
    }

    /// <summary>
    /// SetMsgAtlas, SetMsgAtlasName and SetMsgAtlasPath all assign the same field, so whichever is
    /// called last wins.
    /// </summary>
    public void SetMsgAtlas(UIAtlas Atlas)
    {
        mMsgAtlas = Atlas;
    }

    /// <summary>
    /// Despite its name, it looks up by the uint key exactly as GetMessageItem does.
    /// </summary>
    public CMessage GetMessageItemByName(uint ItemID)
    {
        if (mMessageDictionary.ContainsKey(ItemID))
        {
            return mMessageDictionary[ItemID];
        }
        return null;
    }

    /// <summary>
    /// GetMsgAtlas, GetMessageAtlas and GetMsgAtlasName all return the same field. It is null if no
    /// setter has run.
    /// </summary>
    public UIAtlas GetMsgAtlas()
    {
        return mMsgAtlas;
    }

    public UIAtlas GetMessageAtlas()
    {
        return mMsgAtlas;
    }

    /// <summary>
    /// Same lookup as GetMessageItem: null for an absent key.
    /// </summary>
    public CMessage GetMessageItemData(uint ItemID)
    {
        if (mMessageDictionary.ContainsKey(ItemID))
        {
            return mMessageDictionary[ItemID];
        }
        return null;
    }

    /// <summary>
    /// Same lookup: null for an absent key.
    /// </summary>
    public CMessage GetMessageItemNode(uint ItemID)
    {
        if (mMessageDictionary.ContainsKey(ItemID))
        {
            return mMessageDictionary[ItemID];
        }
        return null;
    }

    /// <summary>
    /// This returns the atlas object itself, not a string.
    /// </summary>
    public UIAtlas GetMsgAtlasName()
    {
        return mMsgAtlas;
    }

    /// <summary>
    /// This replaces any atlas stored by SetMsgAtlas or SetMsgAtlasPath.
    /// </summary>
    public void SetMsgAtlasName(UIAtlas Atlas)
    {
        mMsgAtlas = Atlas;
    }

    /// <summary>
    /// It takes an atlas object, not a path, and overwrites the shared field.
    /// </summary>
    public void SetMsgAtlasPath(UIAtlas Atlas)
    {
        mMsgAtlas = Atlas;
    }

    /// <summary>
    /// Same lookup: null for an absent key.
    /// </summary>
    public CMessage GetMessageItem2(uint ItemID)
    {
        if (mMessageDictionary.ContainsKey(ItemID))
        {
            return mMessageDictionary[ItemID];
        }
        return null;
    }
}
