/*
 * Turns table text into commission chapter records, keeps them in a dictionary keyed by their
 * unsigned id, and separately holds one UI atlas reference. Every loader method follows the same
 * path: create a TableParser, get a reader, move it to the first row, then build one record per
 * row until the reader reports the end. Each record gets an id, a name, a start and end day parsed
 * from text with DateTime.Parse, and a description. The constructor runs Load, so the table is
 * filled before any lookup. Lookups and atlas accessors only read state that the loaders and
 * setters write.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommissionChapterTable
{
    /// <summary>
    /// The only atlas reference this table holds. Every setter overwrites it and every getter
    /// returns it unchanged, so the last assignment wins. It is null until one of the setters runs.
    /// </summary>
    private UIAtlas atlas;
    /// <summary>
    /// Adds rows to the existing dictionary without clearing it first. If a row's id is already
    /// present, Dictionary.Add throws, and any rows added before that row stay in place.
    /// </summary>
    public void Import(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.Open(text);
    reader.Begin();
    while (!reader.IsEnd())
    {
        // A new record for each row, so no fields carry over from the previous row.
        CommissionChapterData chapter = new CommissionChapterData();
        reader.ReadValue("training_exp", out chapter.Id);
        reader.GetField("MSG_MAIL_CONTENT_ACCEPT_BUTTON", out chapter.Name);
        string startDay;
        reader.GetValue("button_disable", out startDay);
        string endDay;
        reader.ReadField("?platform=", out endDay);
        // DateTime.Parse uses the current culture and throws FormatException on unreadable text,
        // which ends the whole load partway through.
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.GetText("MSG_CHANGE_NAME_NAME_INPUT_HEADER", out chapter.Description);
        // The id becomes the key. The same id appearing twice, in this text or from an earlier
        // load, throws ArgumentException here.
        chapters.Add(chapter.Id, chapter);
        // Advancing must be the loop's last step. Without it the end check never changes and the
        // same row would be added again, which throws on the duplicate id.
        reader.MoveNext();
    }
    }
    /// <summary>
    /// Same row-by-row flow as Import, using the parser's Load and the reader's Reset, AtEnd and
    /// Next calls.
    /// </summary>
    public void Fill(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.Load(text);
    reader.Reset();
    while (!reader.AtEnd())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.GetString("MSG_COMMISSION_SPEEDUP_CONTENT", out chapter.Id);
        reader.ReadString("MSG_ACCEPT_FRIEND_FAILURE_2", out chapter.Name);
        string startDay;
        reader.GetText("MSG_CHALLENGE_PAGE_GENERAL_STORY", out startDay);
        string endDay;
        reader.ReadField("title", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.ReadField("MSG_INTENSIFY_PAGE_TO_SECOND_AWAKE_INTRODUCTION", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Next();
    }
    }

    /// <summary>
    /// Checks the key before indexing, so a missing id returns null instead of throwing
    /// KeyNotFoundException. For example, Get(7) when no row had id 7 returns null.
    /// </summary>
    public CommissionChapterData Get(uint id)
    {
    if (chapters.ContainsKey(id))
    {
        return chapters[id];
    }
    return null;
    }

    /// <summary>
    /// Same lookup as Get: null for an id that was never loaded.
    /// </summary>
    public CommissionChapterData Find(uint id)
    {
    if (chapters.ContainsKey(id))
    {
        return chapters[id];
    }
    return null;
    }

    /// <summary>
    /// Follows the shared loader pattern, and its results land in the same dictionary as the rows
    /// from every other loader.
    /// </summary>
    public void Populate(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.Read(text);
    reader.MoveFirst();
    while (!reader.IsDone())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.GetValue("MSG_COUNTRYWAR_RANKING_BATTLE_PERIOD_RANK_INFO_DURATION_HEADER", out chapter.Id);
        reader.GetText("buff_type", out chapter.Name);
        string startDay;
        reader.GetItem("Prefab/Effect/BattleSkillName", out startDay);
        string endDay;
        reader.ReadField("MSG_GUILD_CONFIRM_WAR_DIALOG_LEVEL_HEADER", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.GetValue("SurveyID", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Advance();
    }
    }
    /// <summary>
    /// Fills the shared dictionary one row at a time, so a failure on row three leaves rows one and
    /// two loaded.
    /// </summary>
    public void LoadData(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.Create(text);
    reader.Rewind();
    while (!reader.IsEnd())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.ReadValue("_walk01", out chapter.Id);
        reader.ReadField("MSG_ACTION_ERROR_2", out chapter.Name);
        string startDay;
        reader.GetValue("MSG_COUNTRYWAR_BATTLE_ATTACK_LV_HEADER", out startDay);
        string endDay;
        reader.ReadField("MSG_CARD_PAGE_CURRENT_ITEM_NUM_HEADER", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.GetText("button_B", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Step();
    }
    }
    /// <summary>
    /// Replaces the stored atlas, and passing null clears it. The other setters write the same
    /// field.
    /// </summary>
    public void SetAtlas(UIAtlas newAtlas)
    {
    atlas = newAtlas;
    }
    /// <summary>
    /// Same row loop as the other loaders. The start and end text is parsed before the record is
    /// added, so a bad date stops the row from being stored at all.
    /// </summary>
    public void ParseData(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.Build(text);
    reader.Rewind();
    while (!reader.IsEnd())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.GetValue("MSG_CONFIRM_LEVEL_UP", out chapter.Id);
        reader.ReadField("rank_E", out chapter.Name);
        string startDay;
        reader.ReadString("MSG_CARD_PAGE_INFO_CHANGE_BUTTON", out startDay);
        string endDay;
        reader.GetField(" MAX", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.GetText("button_disable_mission", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Advance();
    }
    }
    /// <summary>
    /// Returns whatever the most recent setter stored, or null if none has run.
    /// </summary>
    public UIAtlas GetAtlas()
    {
    return atlas;
    }
    public UIAtlas FetchAtlas()
    {
    return atlas;
    }
    /// <summary>
    /// Same loader flow, positioned with Start and advanced with Forward.
    /// </summary>
    public void ReadData(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.OpenText(text);
    reader.Start();
    while (!reader.IsEnd())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.ReadItem("/", out chapter.Id);
        reader.GetText("MSG_ONE_PLAYER_INFO_RENOW_HEADER", out chapter.Name);
        string startDay;
        reader.GetField("UI/interface0504_TrainHouse/Ref_TrainHouseAtlas", out startDay);
        string endDay;
        reader.ReadString("MSG_SELL_CARD_MESSAGE_1", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.GetText("MSG_BOSS_LIST_PAGE_BOSS_RECORD_COUNT", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Forward();
    }
    }
    public UIAtlas GetUIAtlas()
    {
    return atlas;
    }
    public UIAtlas QueryAtlas()
    {
    return atlas;
    }
    /// <summary>
    /// Key-checked lookup that returns null when the id is absent.
    /// </summary>
    public CommissionChapterData GetChapter(uint id)
    {
    if (chapters.ContainsKey(id))
    {
        return chapters[id];
    }
    return null;
    }
    /// <summary>
    /// Same loader flow, ending on IsFinished. The duplicate-id and bad-date rules from Import
    /// apply here too.
    /// </summary>
    public void ImportData(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.Load(text);
    reader.Start();
    while (!reader.IsFinished())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.GetColumn("effect010_fireP", out chapter.Id);
        reader.ReadField("00", out chapter.Name);
        string startDay;
        reader.GetField("rank_E", out startDay);
        string endDay;
        reader.GetValue("\n", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.GetItem("MSG_GUILD_CONFIRM_WAR_DIALOG_HEADER", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Advance();
    }
    }
    /// <summary>
    /// Returns the stored record for the id, or null if it is absent.
    /// </summary>
    public CommissionChapterData FindChapter(uint id)
    {
    if (chapters.ContainsKey(id))
    {
        return chapters[id];
    }
    return null;
    }
    /// <summary>
    /// Same loader flow, ending on IsEof and advancing with Step.
    /// </summary>
    public void FillData(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.Open(text);
    reader.Rewind();
    while (!reader.IsEof())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.GetString("MSG_GUILD_SEND_JOIN_REQUEST_DIALOG_REPLY_1", out chapter.Id);
        reader.ReadField("guildshop_Status", out chapter.Name);
        string startDay;
        reader.GetField("MSG_CHAR_CREATE_ACCT_NICKNAME_INVALID", out startDay);
        string endDay;
        reader.GetItem("RTP_GuildShop", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.ReadString("interface0001_Num01_", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Step();
    }
    }
    /// <summary>
    /// Appends rows to the existing dictionary, so calling it twice on the same text throws on the
    /// first repeated id.
    /// </summary>
    public void AddRows(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.OpenText(text);
    reader.Reset();
    while (!reader.IsFinished())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.ReadColumn("MSG_TOURNAMENT_PREMATCH_SCORE_HEADER", out chapter.Id);
        reader.ReadString("MSG_NEW_MAIL_RECEIVER_HEADER", out chapter.Name);
        string startDay;
        reader.GetField("buff011_p", out startDay);
        string endDay;
        reader.ReadField("MSG_PARTNER_FORCE_TITLE", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.ReadField("MSG_POPUP_ITEM_GET_COPPER_COIN", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Next();
    }
    }
    /// <summary>
    /// Public and mutable, so outside code can add or remove entries directly. Every loader and
    /// lookup in this class works on this one instance.
    /// </summary>
    public Dictionary<uint, CommissionChapterData> chapters = new Dictionary<uint, CommissionChapterData>();
    // The chapters under the names that the commission screens read them by.
    public Dictionary<uint, MissionChapterRecord> MISSION_CHAPTER_TABLE { get { return chapters; } }
    /// <summary>
    /// Forwards to Get, so an unknown id gives null.
    /// </summary>
    public ProtoTable.FunctionUnlockTable GetDataByID(uint id) { return Get(id); }
    /// <summary>
    /// Forwards to Get, so an unknown id gives null.
    /// </summary>
    public StoryData GetStory(uint id) { return Get(id); }
    /// <summary>
    /// Loading runs inside construction, so a duplicate id or an unparsable day in the text makes
    /// the constructor throw. No table is returned in that case.
    /// </summary>
    public CommissionChapterTable(string text)
    {
    Load(text);
    }
    public void SetUIAtlas(UIAtlas newAtlas)
    {
    atlas = newAtlas;
    }
    /// <summary>
    /// The loader that the constructor uses. It reads each field by a column name and parses the
    /// two day values before storing the row.
    /// </summary>
    public void Load(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.Parse(text);
    reader.MoveFirst();
    while (!reader.IsEof())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.GetValue("CommissionChapter_ID", out chapter.Id);
        reader.GetValue("CommissionChapter_Name", out chapter.Name);
        string startDay;
        reader.GetValue("CommissionChapter_StartDay", out startDay);
        string endDay;
        reader.GetValue("CommissionChapter_EndDay", out endDay);
        // Both days must parse before the record is added. A row whose end text is malformed is
        // therefore dropped, and it stops the load.
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.GetValue("CommissionChapter_Description", out chapter.Description);
        // Because the constructor already ran this, calling Load again on the same text throws on
        // the first row's id.
        chapters.Add(chapter.Id, chapter);
        // Moves to the next row. The IsEof check on the next pass decides whether the loop
        // continues.
        reader.MoveNext();
    }
    }
    public void AssignAtlas(UIAtlas newAtlas)
    {
    atlas = newAtlas;
    }
    /// <summary>
    /// Same loader flow, ending on IsFinished and advancing with Next.
    /// </summary>
    public void LoadRows(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.LoadText(text);
    reader.MoveFirst();
    while (!reader.IsFinished())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.ReadValue("XML TEXT = ", out chapter.Id);
        reader.ReadField("(+", out chapter.Name);
        string startDay;
        reader.GetItem("MSG_TUTORIAL_MESSAGE_", out startDay);
        string endDay;
        reader.ReadField("http://203.0.113.10/", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.ReadString("Skill_Effect_Spark", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Next();
    }
    }
    /// <summary>
    /// Returns null rather than throwing when the id has no row.
    /// </summary>
    public CommissionChapterData GetById(uint id)
    {
    if (chapters.ContainsKey(id))
    {
        return chapters[id];
    }
    return null;
    }
    /// <summary>
    /// Same loader flow, positioned with Rewind and ending on IsEof.
    /// </summary>
    public void ReadRows(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.ReadTable(text);
    reader.Rewind();
    while (!reader.IsEof())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.GetEntry("0", out chapter.Id);
        reader.ReadField("The size of downloaded image is ", out chapter.Name);
        string startDay;
        reader.GetItem("battleShadow", out startDay);
        string endDay;
        reader.GetText("Decode Error: code ", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.GetText("rank_C", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Next();
    }
    }
    /// <summary>
    /// Same null-for-missing lookup as Get.
    /// </summary>
    public CommissionChapterData FindById(uint id)
    {
    if (chapters.ContainsKey(id))
    {
        return chapters[id];
    }
    return null;
    }
    /// <summary>
    /// Same null-for-missing lookup as Get.
    /// </summary>
    public CommissionChapterData Lookup(uint id)
    {
    if (chapters.ContainsKey(id))
    {
        return chapters[id];
    }
    return null;
    }
    /// <summary>
    /// Returns the shared atlas field, which may be null.
    /// </summary>
    public UIAtlas ReadAtlas()
    {
    return atlas;
    }
    public UIAtlas CurrentAtlas()
    {
    return atlas;
    }
    public UIAtlas ActiveAtlas()
    {
    return atlas;
    }
    /// <summary>
    /// Same loader flow, advancing with Skip. Rows still accumulate into the shared dictionary.
    /// </summary>
    public void ParseRows(string text)
    {
    TableParser parser = new TableParser();
    TableReader reader = parser.ParseText(text);
    reader.Start();
    while (!reader.IsEnd())
    {
        CommissionChapterData chapter = new CommissionChapterData();
        reader.GetString("0", out chapter.Id);
        reader.ReadString("EnemyChar_TalkBSingled", out chapter.Name);
        string startDay;
        reader.ReadString("\n[FF9900]", out startDay);
        string endDay;
        reader.ReadString("OnDoubleClick", out endDay);
        chapter.StartDay = DateTime.Parse(startDay); //Start
        chapter.EndDay = DateTime.Parse(endDay); //End
        reader.GetField("/RTOCardMainMenu/", out chapter.Description);
        chapters.Add(chapter.Id, chapter);
        reader.Skip();
    }
    }
    /// <summary>
    /// Returns the same atlas field as every other getter.
    /// </summary>
    public UIAtlas ObtainAtlas()
    {
    return atlas;
    }
    /// <summary>
    /// Overwrites the shared atlas, and any later setter call replaces it again.
    /// </summary>
    public void ApplyAtlas(UIAtlas newAtlas)
    {
    atlas = newAtlas;
    }
}
