/*
 * Checks that the game's data tables load and that their look-ups by id behave. The lookups map
 * ties each table name to a function that reads one text field of a row. Tables turns those names
 * into theory data, so one theory runs each look-up with ids 1, 2 and 99 against the shared
 * Main.gGlobal. That Global comes from a single Host.Start. The other facts check an id list's
 * contents, how two loaders treat a repeated id, and text look-ups with a missing key.
 */
using System;
using System.Collections.Generic;
using Xunit;

public class TableTests
{
	/// <summary>
	/// Makes a dictionary-backed table answer like the others: the field of the row with that id,
	/// or null when no row has it.
	/// </summary>
	static string Get<T>(Dictionary<uint, T> rows, uint id, Func<T, string> field) where T : class
	{
		T row;
		return rows.TryGetValue(id, out row) ? field(row) : null;
	}

	// Each table's look-up by id, giving one text field of the row (null for no row).
	static readonly Dictionary<string, Func<Global, uint, string>> lookups = new Dictionary<string, Func<Global, uint, string>>
	{
		{ "CommissionTable", (g, id) => g.commissionTable.GetData(id)?.Name },
		{ "CommissionChapterTable", (g, id) => g.commissionChapterTable.Get(id)?.Name },
		{ "ChapterBasicTable", (g, id) => g.chapterBasicTable.GetChapter(id)?.ChapterType },
		{ "MissionDetialTable", (g, id) => g.missionDetialTable.GetMissionDetialDefinesByTeamID(id + 2)?[id].NameImage_Sub1 },
		{ "IndexedValueTable", (g, id) => g.indexedValueTable.GetValue((ushort)id, 0) == 0 ? null : g.indexedValueTable.GetValue((ushort)id, 0).ToString() },
		{ "ItemData", (g, id) => g.itemData.GetEntry1(id)?.Texts[0] },
		{ "ExcelDataManager", (g, id) => Get(g.excelDataManager.mExcelMessageDatas, id, r => r.Prefab_Path) },
		{ "GameEventDef", (g, id) => g.gameEventDef.GetFromOrder(id)?.Name },
		{ "License_key", (g, id) => g.licenseKey.GetById(id) == null ? null : string.Join(",", g.licenseKey.GetById(id).Values) },
		{ "cCATtr", (g, id) => g.attrTable.GetAttr(id)?._Tid[0] },
		{ "CSVToItemList", (g, id) => Get(g.controlStrings.ControlIDRelatedStrings, id, r => r.Name) },
		{ "BaseCsv", (g, id) => g.baseCsv.GetItem(id)?.skill_second_list },
		{ "ItemInfoLocalizationFile", (g, id) => g.itemInfoLocalization._LocalizationInfoCollection.ContainsKey("spriteName " + id) ? "spriteName " + id : null },
		{ "Test2", (g, id) => Get(g.test2.rows, id, r => r.RightBtnAction) },
		{ "PlayerPrefManipulator", (g, id) => g.prefTuples.LocatePlayerPrefEntityFromDic(id)?.m_magnitude_replacement_label },
		{ "T_TestCache_New", (g, id) => g.testCache.GetText(id)?.msgTitleBar },
		{ "WordDirectory", (g, id) => g.wordDirectory.GetInfo(id)?.Value },
		{ "GameDB", (g, id) => g.gameDB.GetMessageItem(id)?.EN },
		{ "ExportedFileReader", (g, id) => g.exportedFiles.GetFileFromId(id)?.CATEGORY },
		{ "UIData", (g, id) => Get(g.uiData.UIid, id, r => r.Name) },
		{ "CardManager", (g, id) => g.cardManager.GetMetaData(id)?.szCardName },
	};

	public static IEnumerable<object[]> Tables()
	{
		// Each case is a one-element array, because MemberData passes each array as the theory's
		// argument list.
		foreach (string name in lookups.Keys)
		{
			yield return new object[] { name };
		}
	}

	[Theory]
	[MemberData(nameof(Tables))]
	public void TableLoadedAtStartAnswersTwoRowsAndNotAMissingOne(string table)
	{
		// Starts the host only when no Global is loaded yet, so later cases reuse the tables the
		// first one loaded.
		if (Main.gGlobal == null)
		{
			Host.Start();
		}
		Func<Global, uint, string> lookup = lookups[table];
		string first = lookup(Main.gGlobal, 1), second = lookup(Main.gGlobal, 2);
		Assert.NotNull(first);
		Assert.NotNull(second);
		// Distinct texts for ids 1 and 2 show that the look-up reads each id's own row, not a
		// fixed row.
		Assert.NotEqual(first, second);
		// Id 99 is expected to have no row, so the look-up must give null.
		Assert.Null(lookup(Main.gGlobal, 99));
	}

	[Fact]
	public void AnIdListIsLoadedWithTheIdsOfTheFile()
	{
		if (Main.gGlobal == null)
		{
			Host.Start();
		}
		Assert.Equal(new uint[] { 111, 222 }, Main.gGlobal.controlStrings.ControlIDRelatedStrings[1].Vertices);
	}

	[Fact]
	public void RepeatedIdsAreHandledAsTheLoadersSay()
	{
		string twice = "MSG_ENHACE_FAIL_SACRI_CARD_NULL\titem_Description\n5\t1\n5\t2\n";
		IndexedValueTable indexed = new IndexedValueTable();
		// Id 5 appears twice: Load throws ArgumentException, yet the value 1 from the row before
		// the repeat stays readable.
		Assert.Throws<ArgumentException>(() => indexed.Load(twice));
		Assert.Equal(1, indexed.GetDefaultValue(5));

		string cards = "MSG_GUILDWAR_ERROR_MESSAGE_5\tMSG_GUILD_EFFECT_FOOD_SPEED_UP\n7\tfirst\n7\tsecond\n";
		CardManager manager = new CardManager();
		// The card loader does not throw on repeated id 7 and keeps the first row's name.
		manager.LoadCardMetaTable(cards);
		Assert.Equal("first", manager.GetMetaData(7).szCardName);
	}

	[Fact]
	public void TextLookupGivesTheTextOfAKeyAndTheKeyWhenItHasNone()
	{
		Global global = new Global();
		Assert.Equal("Wrong password.", global.GMS_Dictionary.Messages.GetLabel("Sound"));
		// A key with no text comes back unchanged.
		Assert.Equal("NO_SUCH_KEY", global.Localization.MsgTable.GetMsgStr("NO_SUCH_KEY"));
	}
}
