/*
 * Holds the game's shared state in one object: the text table, the log-in, the loaded data tables,
 * and the guild war, battle and formation data. Most of its members are other names for the same
 * things. Properties of type Global return this instance, and the text-table names return the
 * texts field, so a chain such as Main.gGlobal.gData.mTextTable ends at the same object as
 * Main.gGlobal.texts. Fields without an initializer stay null until LoadTables or other code
 * assigns them. Members that forward to Main's static fields read them again on each access.
 */
using System.Collections.Generic;

// The game's shared data, reached as Main.gGlobal.
public class Global
{
	/// <summary>
	/// Unlike the lists further down, this one is not created here, so it is null until something
	/// assigns it.
	/// </summary>
	public List<string> roleInfo;
	public DailyMissionInfo dailyMissionInfo = new DailyMissionInfo();

	// The one text table, and the holders that the scripts reach it through.
	public TextTable texts = new TextTable("Texts");
	/// <summary>
	/// The constructor sets both names to a single TextTables built over texts, so they share one
	/// wrapper rather than each having its own.
	/// </summary>
	public TextTables GMS_Dictionary, Localization;

	// The log-in, and the other names the scripts read it by.
	public string LoginName = "", Password = "";
	/// <summary>
	/// This is a view of LoginName, not a separate field, so setting UserName to "abc" makes
	/// LoginName "abc" as well.
	/// </summary>
	public string UserName { get { return LoginName; } set { LoginName = value; } }
	public string ServerSelect = "", UDID = "";
	public LoginResultType LastLoginResult;
	public ConnectionState NetworkState = new ConnectionState();
	/// <summary>
	/// Returns the NetworkState object itself, so a change made through LoginInfo is seen through
	/// NetworkState.
	/// </summary>
	public ConnectionState LoginInfo { get { return NetworkState; } }

	public List<string> AvatarLogInList = new List<string>(), AllRecommendAvatarLogInList = new List<string>();
	public List<string> RewardNames = new List<string>(), ExtraRewardNames = new List<string>();
	/// <summary>
	/// PlayerData and CardOverview are not created here; they stay null until other code assigns
	/// them.
	/// </summary>
	public PlayerDataMessage PlayerData;
	public MsgCardOverviewRes CardOverview;

	// The data tables, loaded at start from src/Resources/Tables.
	public CommissionTable commissionTable;
	/// <summary>
	/// commissionTable, commissionChapterTable and chapterBasicTable have no initializer, so they
	/// and their other names (ChapterTable, CommissionTable and the rest) read as null until
	/// LoadTables has run.
	/// </summary>
	public CommissionChapterTable commissionChapterTable;
	public ChapterBasicTable chapterBasicTable;
	public MissionDetialTable missionDetialTable = new MissionDetialTable();
	public IndexedValueTable indexedValueTable = new IndexedValueTable();
	/// <summary>
	/// itemData stays null before LoadTables, and so does its other name, itemTable.
	/// </summary>
	public ItemData itemData;
	public ExcelDataManager excelDataManager = new ExcelDataManager();
	public GameEventDef gameEventDef = new GameEventDef();
	public License_key licenseKey = new License_key();
	public cCATtr attrTable = new cCATtr();
	public CSVToItemList controlStrings = new CSVToItemList();
	public BaseCsv baseCsv = new BaseCsv();
	public ItemInfoLocalizationFile itemInfoLocalization = new ItemInfoLocalizationFile();
	public Test2 test2 = new Test2();
	public PlayerPrefManipulator prefTuples = new PlayerPrefManipulator();
	public T_TestCache_New testCache = new T_TestCache_New();
	/// <summary>
	/// Like itemData, this has no initializer and is null until LoadTables builds it from the
	/// file's contents.
	/// </summary>
	public WordDirectory wordDirectory;
	public GameDB gameDB = new GameDB();
	public ExportedFileReader exportedFiles = new ExportedFileReader();
	public UIData uiData = new UIData();
	public CardManager cardManager = new CardManager();
	public SurveyTable surveyData = new SurveyTable();
	public MasterData masterData = new MasterData();
	public SkillTable skillTable = new SkillTable();
	public TournamentData tournamentData = new TournamentData();
	public RankPreviewTable rankPreviewTable = new RankPreviewTable();
	public HeadIconDB HeadIconDB = new HeadIconDB();
	public PopupEmpeedArray popupEmpeedArray = new PopupEmpeedArray();
	public PeerInfoArray peerInfoArray = new PeerInfoArray();
	public ItemRow.Table itemRows = new ItemRow.Table();

	// The other names that the scripts reach the data above by.
	public Global gameData { get { return this; } }
	// The guild war: its players by account (cleared with its info), its settings and animations,
	// and the text table under the names that the war's scripts use.
	public Dictionary<uint, cOtherPlayerData> PlayerPool = new Dictionary<uint, cOtherPlayerData>();
	/// <summary>
	/// Clears only the player pool; the war's settings, towns and missions are left as they are.
	/// </summary>
	public void ClearInfo() { PlayerPool.Clear(); }
	public GVG gvg = new GVG();
	public AnimConfig animConfig = new AnimConfig();
	/// <summary>
	/// Each property of this kind returns the same Global, so any number of them can be chained and
	/// the chain still reaches the fields of this one instance.
	/// </summary>
	public Global Data { get { return this; } }
	public Global GuildWar { get { return this; } }
	public Global _GlobalFileManager { get { return this; } }
	public Global msgManager { get { return this; } }
	public Global m_Luach { get { return this; } }
	public Global gTableData { get { return this; } }
	/// <summary>
	/// Each text-table name reads the texts field when it is accessed, so it always returns
	/// whatever texts holds at that moment.
	/// </summary>
	public TextTable _GLOBAL_Language { get { return texts; } }
	public TextTable messages { get { return texts; } }
	public TextTable m_TextTable { get { return texts; } }
	public TextTable gWarZoneData { get { return texts; } }
	// The guild war's towns (Tables/GuildWarConfigPage) and town missions (Tables/GuildWarMission),
	// its shop's goods, the bag as a list, and the tables, texts and the player's war data under
	// the names that the war's popup, rows and items use.
	public HonorChapterData.Table GuildWarConfigPage = new HonorChapterData.Table();
	// The battle's tables (buffs, weathers, terrains; skills and cards from the master data), its
	// duelists, and their names under the battle scripts' names.
	public Buff.Table gBuff = new Buff.Table();
	/// <summary>
	/// These are two separate tables of one row type. Weather comes from Tables/BattleWeather and
	/// terrain from Tables/BattleEnvironment, and mWeatherTable and mTerrainTable map to them in
	/// that order.
	/// </summary>
	public BattleWeather.Table gBattleWeather = new BattleWeather.Table(), gBattleEnvironment = new BattleWeather.Table();
	public PlayerDuel.Table duels = new PlayerDuel.Table();
	public Global gData { get { return this; } }
	public Global mGameText { get { return this; } }
	public Global preTown { get { return this; } }
	public SkillTable gCharSkill { get { return skillTable; } }
	/// <summary>
	/// All the names of this group read masterData.partnerMst on each access, so they show whatever
	/// masterData holds after its Load.
	/// </summary>
	public PartnerMstTable gCharSkillPower { get { return masterData.partnerMst; } }
	public PartnerMstTable gItemPart { get { return masterData.partnerMst; } }
	public PartnerMstTable gItemWeapon { get { return masterData.partnerMst; } }
	public PartnerMstTable mItemBoxTable { get { return masterData.partnerMst; } }
	public PartnerMstTable mItemEnchantTable { get { return masterData.partnerMst; } }
	public PartnerMstTable mItemPropTable { get { return masterData.partnerMst; } }
	public BattleWeather.Table mWeatherTable { get { return gBattleWeather; } }
	public BattleWeather.Table mTerrainTable { get { return gBattleEnvironment; } }
	public TextTable mTextTable { get { return texts; } }
	public PlayerDuel.Table playerDuelHash { get { return duels; } }
	public PlayerDuel.Table challengeDuelHash { get { return duels; } }
	public PlayerDuel.Table guildDuelHash { get { return duels; } }
	public PlayerDuel.Table _SmashCOrb { get { return duels; } }
	public PlayerDuel.Table ItemMgr { get { return duels; } }
	public PlayerDuel.Table _SmaCdMgr { get { return duels; } }
	/// <summary>
	/// Passes the opponent id straight to duels.getDuel, so what comes back for an unknown id is
	/// whatever getDuel returns.
	/// </summary>
	public PlayerDuel FindMonster(uint opponent) { return duels.getDuel(opponent); }
	public MissionData.Table GuildWarMissions = new MissionData.Table();
	public Dradenia.Network.GWShopData gWShopData;
	public ItemContainer itemContainer = new ItemContainer();
	public string CopperShopType;
	public Global GameTables { get { return this; } }
	public Global gConnectMgr { get { return this; } }
	public Global Items { get { return this; } }
	public Global guildWar { get { return this; } }
	public Global COMM { get { return this; } }
	public Global COMM_Item { get { return this; } }
	public Global COMM_Partner { get { return this; } }
	public Global GameData { get { return this; } }
	public Global markShopData { get { return this; } }
	public Global m_HonorMgr { get { return this; } }
	public Global GetHonorData { get { return this; } }
	public Global GetHonor { get { return this; } }
	public TextTable gCMLang { get { return texts; } }
	public TextTable langData { get { return texts; } }
	public TextTable stringData { get { return texts; } }
	public TextTable StringTable { get { return texts; } }
	public TextTable COMM_Main { get { return texts; } }
	public HonorChapterData.Table gCacheData { get { return GuildWarConfigPage; } }
	public HonorChapterData.Table statusList { get { return GuildWarConfigPage; } }
	public HonorChapterData.Table GuildWarTownTable { get { return GuildWarConfigPage; } }
	public HonorChapterData.Table HonorTitles { get { return GuildWarConfigPage; } }
	public HonorChapterData.Table honorMapRewardMgr { get { return GuildWarConfigPage; } }
	public MissionData.Table gHonorTaskData { get { return GuildWarMissions; } }
	public MissionData.Table honorSectionRewardMgr { get { return GuildWarMissions; } }
	/// <summary>
	/// Reads Main.netManager on each get instead of keeping a copy, so it follows any later
	/// reassignment of that static field.
	/// </summary>
	public NetManager networkMgr { get { return Main.netManager; } }
	public PlayerData m_kBag { get { return Main.mPlayerData; } }
	/// <summary>
	/// Returns the cashItems field as it is at that moment. LoadTables replaces cashItems with a
	/// new dictionary, so a reference taken before loading keeps the old, empty one.
	/// </summary>
	public Dictionary<uint, CashItemData> CONFIG_ITEM_USE_CSV { get { return cashItems; } }
	// The town items' buff times and use times by item, in seconds.
	public Dictionary<uint, uint> SKILLINFO_TypeID_BUFFList = new Dictionary<uint, uint>(), InitTimeItemList = new Dictionary<uint, uint>();
	/// <summary>
	/// This name and the five after it all go through GetItem, so they give the same result for the
	/// same uid.
	/// </summary>
	public CashItemData getData(uint uid) { return GetItem(uid); }
	public CashItemData ITEM_CSV(uint uid) { return GetItem(uid); }
	public CashItemData Get_ITEM_CSV(uint uid) { return GetItem(uid); }
	public CashItemData LookupItem(uint uid) { return GetItem(uid); }
	public CashItemData GetItemValue(uint uid) { return GetItem(uid); }
	public CashItemData GetItemData(uint uid) { return GetItem(uid); }
	/// <summary>
	/// The partner dictionary is keyed by string, so the uid is turned into its decimal text first;
	/// for example, 1001 looks up "1001".
	/// </summary>
	public PartnerCSV Get_ITEM_SKILL_CSV(uint uid) { return masterData.partnerMst.partnerDict.GetValueOrDefault(uid.ToString()); }
	/// <summary>
	/// Builds a new MarkShop on each call and fills in only the icon, which it reads from GetItem's
	/// result, so the uid must be present in cashItems.
	/// </summary>
	public MarkShop GetMarkShop(uint uid) { return new MarkShop { ExchangePreconditionItemIcon = GetItem(uid).Icon }; }
	/// <summary>
	/// The three CriterionBook names all look up the same chapter by id in GuildWarConfigPage.
	/// </summary>
	public HonorChapterData GetTownCriterionBook(uint id) { return GuildWarConfigPage.GetChapter(id); }
	public HonorChapterData GetMarkShopCriterionBook(uint id) { return GuildWarConfigPage.GetChapter(id); }
	public HonorChapterData GetInfoCriterionBook(uint id) { return GuildWarConfigPage.GetChapter(id); }
	/// <summary>
	/// The three Criterion names all return the war missions that GuildWarMissions gives for the
	/// id.
	/// </summary>
	public List<MissionData> GetTownCriterion(uint id) { return GuildWarMissions.GetHonorTasks(id); }
	public List<MissionData> GetMarkShopCriterion(uint id) { return GuildWarMissions.GetHonorTasks(id); }
	public List<MissionData> GetInfoCriterion(uint id) { return GuildWarMissions.GetHonorTasks(id); }
	public Global data { get { return this; } }
	public Global dataManager { get { return this; } }
	public Global dataMgr { get { return this; } }
	public Global mBaseDataMgr { get { return this; } }
	public TextTable mLocalization { get { return texts; } }
	public PartnerMstTable mDicBaseCardInfo { get { return masterData.partnerMst; } }
	// The commission data under the names that the commission screens read it by.
	public Global GetMission { get { return this; } }
	public Global m_tableConfig { get { return this; } }
	public Global gameMD { get { return this; } }
	public CommissionChapterTable ChapterTable { get { return commissionChapterTable; } }
	public CommissionChapterTable FunctionUnlock { get { return commissionChapterTable; } }
	public CommissionChapterTable storyTable { get { return commissionChapterTable; } }
	public CommissionTable CommissionTable { get { return commissionTable; } }
	public CommissionTable CommissionMissionTable { get { return commissionTable; } }
	public CommissionTable Breakaway { get { return commissionTable; } }
	public CommissionTable chapterTable { get { return commissionTable; } }
	public CommissionTable missionTable { get { return commissionTable; } }
	public CollectItemMstTable missionTypeTable { get { return masterData.collectItemMst; } }
	public PartnerMstTable honorTable { get { return masterData.partnerMst; } }
	public ItemData itemTable { get { return itemData; } }
	public TextTable languageTable { get { return texts; } }
	public TextTable msgTable { get { return texts; } }
	public NetManager cmdListener { get { return Main.netManager; } }
	// The guild's tables under the names that the guild pages read them by: the missions, the
	// commission resources, the items and cards.
	public MissionData.Table GuildMissionParams = new MissionData.Table();
	/// <summary>
	/// Created empty here, then replaced by the dictionary that LoadTables builds from
	/// Tables/GuildCommissionResource.
	/// </summary>
	public Dictionary<uint, GuildCommissionResourceData> commissionResourceDict = new Dictionary<uint, GuildCommissionResourceData>();
	public Global DataManager { get { return this; } }
	public Global mDataTable { get { return this; } }
	public Global guildTable { get { return this; } }
	public TextTable GuildTextLocalization { get { return texts; } }
	public CollectItemMstTable ItemsTimeLimitManager { get { return masterData.collectItemMst; } }
	public PartnerMstTable cardTable { get { return masterData.partnerMst; } }
	// The registered message ids and their keys.
	public Dictionary<ushort, uint> rpcManagerTable = new Dictionary<ushort, uint>();
	public NetManager mAppSession { get { return Main.netManager; } }
	public TextTable localization { get { return texts; } }
	public TextTable stringTable { get { return texts; } }
	public SurveyTable survey { get { return surveyData; } }
	public Global csvData { get { return this; } }
	public Global resourceManager { get { return this; } }
	public Global mTables { get { return this; } }
	public Global m_GameDataDB { get { return this; } }
	public RankPreviewTable ClientConfigDB { get { return rankPreviewTable; } }
	public TextTable keywordTable { get { return texts; } }
	public TextTable textTable { get { return texts; } }
	public TextTable StrDictionary { get { return texts; } }
	// The PvP scripts' names: the tables (the portraits are the head icons), the player and its data.
	public Global dataTables { get { return this; } }
	public HeadIconDB showTable { get { return HeadIconDB; } }
	public Player player { get { return Main.gPlayer; } }
	public PlayerData playerData { get { return Main.mPlayerData; } }
	public TextTable messageTable { get { return texts; } }
	// The formations by id, as the formation editor reads them.
	public Dictionary<uint, PartnerFormation> Formations = new Dictionary<uint, PartnerFormation>();
	// The formation challenges by id; the editor's state (its drop cells, from position 1, and
	// whether a touch is dragging).
	public Dictionary<uint, ChallengeFormationData> MDFmChlg = new Dictionary<uint, ChallengeFormationData>();
	public Global config { get { return this; } }
	/// <summary>
	/// This is set once, when the object is built: MEMBER_COUNT 4 minus 1 gives 3, the last
	/// position index.
	/// </summary>
	public int MAX_MONSTER_FORMATION = FormationDefine.MEMBER_COUNT - 1;
	/// <summary>
	/// Starts false; it is kept here so the formation editor can share it.
	/// </summary>
	public bool touchDragging;
	public Global National_war_data { get { return this; } }
	public TextTable descTable { get { return texts; } }
	public TextTable clientText { get { return texts; } }
	public Global dataTable { get { return this; } }
	// Other players' avatars by id (from their profiles), the texts and tables under the player
	// and friend details' names, and the player's guild.
	public Dictionary<uint, AvatarInfo> avatars = new Dictionary<uint, AvatarInfo>();
	public Global mAvatarInfo { get { return this; } }
	/// <summary>
	/// Uses GetValueOrDefault, so an id that is not in avatars gives the type's default rather than
	/// throwing.
	/// </summary>
	public AvatarInfo GetAvatarById(uint id) { return avatars.GetValueOrDefault(id); }
	public TextTable mLang { get { return texts; } }
	public TextTable mMsgDesc { get { return texts; } }
	public Global Tables { get { return this; } }
	public TextTable Language { get { return texts; } }
	public Dictionary<uint, CashItemData> cashItems = new Dictionary<uint, CashItemData>();
	public Global CashItems { get { return this; } }
	/// <summary>
	/// This is the single lookup that the item-getter names resolve to. A uid that is not in
	/// cashItems gives the default value.
	/// </summary>
	public CashItemData GetItem(uint uid) { return cashItems.GetValueOrDefault(uid); }
	/// <summary>
	/// Reads Main.mPlayerData on each access, so Main.mPlayerData must be set before this is used.
	/// </summary>
	public GuildInfo mGuildInfo { get { return Main.mPlayerData.myGuild; } }
	// The tables and texts under the shops' names.
	public Global csvManager { get { return this; } }
	public TextTable language { get { return texts; } }
	public Global itemCsv { get { return this; } }
	public CashItemData FindItem(uint uid) { return GetItem(uid); }
	public PartnerMstTable partnerCsv { get { return masterData.partnerMst; } }
	public Global mTable { get { return this; } }
	public TextTable mTextConverter { get { return texts; } }
	public Global mItemTable { get { return this; } }
	public CSTableDBMgr getItem(uint uid) { return GetItem(uid); }
	public Global gLocalize { get { return this; } }
	public TextTable gTextList { get { return texts; } }
	public Global textManager { get { return this; } }
	public TextTable table { get { return texts; } }
	public TextTable wordTable { get { return texts; } }
	public Global ResourceDB { get { return this; } }
	public Global FormationDB { get { return this; } }
	public Global database { get { return this; } }
	public Global monsterBook { get { return this; } }
	public Global itemBook { get { return this; } }
	public TextTable TextDB { get { return texts; } }
	public TextTable locale { get { return texts; } }
	public SkillTable SkillDB { get { return skillTable; } }
	public MonsterProto GetMonsterProto(uint uid) { return Formations.GetValueOrDefault(uid); }
	/// <summary>
	/// Looks the uid up in the master data's collect-item table through findCollectParam.
	/// </summary>
	public CollectItemMst GetItemProto(uint uid) { return masterData.collectItemMst.findCollectParam(uid); }

	/// <summary>
	/// Field initializers run before this body, so texts already exists when the shared wrapper is
	/// built around it.
	/// </summary>
	public Global()
	{
		GMS_Dictionary = Localization = new TextTables(texts);
	}

	/// <summary>
	/// Loads a TextAsset from a Resources path, with no file extension, and returns its contents.
	/// If no asset is found, Resources.Load returns null and reading text throws.
	/// </summary>
	static string Text(string table)
	{
		return ((UnityEngine.TextAsset)UnityEngine.Resources.Load(table, typeof(UnityEngine.TextAsset))).text;
	}

	// Loads every table, each through the loader its class starts with; the owner creates the
	// dictionaries that a loader expects to be given.
	public void LoadTables()
	{
		// Some loaders take a Resources path, and others are given the file's text through Text.
		// Each call below uses the form its loader takes.
		commissionTable = new CommissionTable("Tables/CommissionTable");
		commissionChapterTable = new CommissionChapterTable(Text("Tables/CommissionChapterTable"));
		chapterBasicTable = new ChapterBasicTable("Tables/ChapterBasicTable");
		missionDetialTable.LoadMissionDetial("Tables/MissionDetialTable");
		indexedValueTable.Load("Tables/IndexedValueTable");
		itemData = new ItemData("Tables/ItemData");
		excelDataManager.OnLoadXMLSuccess_ExcelBuit_Message(Text("Tables/ExcelDataManager"));
		gameEventDef.LoadFile_GameEventData("Tables/GameEventDef");
		licenseKey.Load("Tables/License_key");
		// Because fresh dictionaries are assigned before each of these loaders runs, a second call
		// to LoadTables starts from empty dictionaries rather than the ones filled before.
		attrTable.dicAttr = new Dictionary<uint, cTypATtr>();
		attrTable.InitTemporary("Tables/cCATtr");
		controlStrings.ControlIDRelatedStrings = new Dictionary<uint, CSVControlStrings>();
		controlStrings.ControlNameRelatedStrings = new Dictionary<string, CSVControlStrings>();
		controlStrings.Convert(Text("Tables/CSVToItemList"));
		baseCsv.m_DicOub = new Dictionary<uint, ItemBaseCsv>();
		baseCsv.m_DicSum = new Dictionary<string, ItemBaseCsv>();
		baseCsv.readcsv("Tables/BaseCsv");
		itemInfoLocalization.SaveItemInfoLocalizationFile("Tables/ItemInfoLocalizationFile");
		test2.RestKitWithXML("Tables/Test2");
		prefTuples.ProcessFile("Tables/PlayerPrefManipulator");
		testCache.InitData("Tables/T_TestCache_New");
		wordDirectory = new WordDirectory(Text("Tables/WordDirectory"));
		gameDB.LoadMessageTable("Tables/GameDB");
		exportedFiles.FileIDToFile = new Dictionary<uint, ExportedFile>();
		exportedFiles.FileNameToFile = new Dictionary<string, ExportedFile>();
		exportedFiles.LoadFile(Text("Tables/ExportedFileReader"));
		uiData.Initialize("Tables/UIData");
		cardManager.LoadCardMetaTable("Tables/CardManager");
		surveyData.Load("Tables/Survey");
		// The aliases over partnerMst and collectItemMst read from masterData, so they depend on
		// this call having run.
		masterData.Load();
		// Keyed builds a dictionary from the file with the selector as key, for example a
		// formation's uid. The empty dictionary created at construction is replaced by it.
		Formations = MasterData.Keyed<uint, PartnerFormation>("Tables/PartnerFormation", f => f.uid);
		cashItems = MasterData.Keyed<uint, CashItemData>("Tables/CashItems", i => i.uid);
		skillTable.Load("Tables/SkillTable");
		// Keyed also fills the mission, buff, weather, terrain, chapter and war-mission tables,
		// keyed by missionID, id or ID.
		GuildMissionParams.missions = MasterData.Keyed<uint, MissionData>("Tables/GuildMission", m => m.missionID);
		gBuff.buffs = MasterData.Keyed<int, Buff>("Tables/Buff", b => b.id);
		gBattleWeather.rows = MasterData.Keyed<uint, BattleWeather>("Tables/BattleWeather", w => w.id);
		gBattleEnvironment.rows = MasterData.Keyed<uint, BattleWeather>("Tables/BattleEnvironment", w => w.id);
		GuildWarConfigPage.mDataByID = MasterData.Keyed<uint, HonorChapterData>("Tables/GuildWarConfigPage", c => c.ID);
		GuildWarMissions.missions = MasterData.Keyed<uint, MissionData>("Tables/GuildWarMission", m => m.missionID);
		commissionResourceDict = MasterData.Keyed<uint, GuildCommissionResourceData>("Tables/GuildCommissionResource", r => r.resourceID);
		// Only the pack rules of the tournament data are loaded here.
		tournamentData.packRules.Load("Tables/TournamentPackRule");
		rankPreviewTable.Load("Tables/RankPreview");
		HeadIconDB.Load("Tables/HeadIcon");
		popupEmpeedArray.Load("Tables/RankPopup");
	}

	/// <summary>
	/// Static, so it reads the text table through Main.gGlobal and not through any particular
	/// instance.
	/// </summary>
	public static string GetString(string key)
	{
		return Main.gGlobal.texts.GetText(key);
	}

	public NetManager GMS_Instance
	{
		// Reads Main.netManager at each access, like networkMgr and the other manager names.
		get { return Main.netManager; }
	}

	// The player as the server's avatar record.
	public ServerAvatarInfo ServerAvatarInfo_Instance
	{
		// The as cast gives null, not an exception, when Main.gPlayer is not a ServerAvatarInfo.
		get { return Main.gPlayer as ServerAvatarInfo; }
		// Assigning replaces Main.gPlayer itself, so player and every other reader of it see the
		// new value.
		set { Main.gPlayer = value; }
	}
}
