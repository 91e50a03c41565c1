using System.Collections.Generic;
using System.Linq;

// The player's cards by uid (Main.mPlayerData), as the enhance screen looks its materials up:
// the partners and the items of Main.gUserData. Also the player's commissions (as gPlayerData,
// gLocalPlayer, mGPropertyValue, gGuild_Control, dataCenter and commissionData): those running,
// by slot, the record of each by id, the bag's items, and the commission requests.
public class PlayerData
{
	public Dictionary<uint, ArmyCardInfo2> gTempCardInfodLst
	{
		get { return Main.gUserData.partnerDict.ToDictionary(p => p.Key, p => new ArmyCardInfo2 { suppressCard = p.Value }); }
	}

	public Dictionary<uint, MaterialInfo> gTempMaterialInfodLst
	{
		get { return Main.gUserData.itemDict.ToDictionary(i => i.Key, i => new MaterialInfo { ThisMaterial = i.Value }); }
	}

	public Dictionary<uint, RTPBaseSlot> missionTimelimit = new Dictionary<uint, RTPBaseSlot>();
	public Dictionary<uint, PlayerMissionData> m_breakawayNumber = new Dictionary<uint, PlayerMissionData>();
	public List<uint> m_CommissionId = new List<uint>(), gPreferenceList = new List<uint>();
	public Dictionary<uint, PlayerMissionData> gPreferenceInfo = new Dictionary<uint, PlayerMissionData>();
	public Dictionary<uint, PlayerItem> itemTable = new Dictionary<uint, PlayerItem>();
	public Dictionary<uint, ChargeShopData> chargeShopTable = new Dictionary<uint, ChargeShopData>();
	// The copper shop's rows by id (from the server), and the item each sells, under the copper
	// shop's names; the wallet (copper, gold, bound gold, war money) and the bag under its names.
	public Dictionary<uint, CopperShopTableItem> mCopperShopTable = new Dictionary<uint, CopperShopTableItem>();
	public Dictionary<uint, uint> RealItemMap { get { return ItemsOf(mCopperShopTable); } }
	public Dictionary<uint, uint> mCopperShopIconMap { get { return ItemsOf(mCopperShopTable); } }
	public PlayerData m_cBasic { get { return this; } }
	public uint CopperIngot { get { return Main.gPlayer.copper; } }
	public uint Wooly { get { return Main.gPlayer.gold; } }
	public uint Wood { get { return Main.gPlayer.bindGold; } }
	public uint Iron { get { return Main.gPlayer.bindMoney; } }
	public Dictionary<uint, PlayerItem> userItemDict { get { return itemTable; } }
	public Dictionary<uint, PlayerItem> shopItemList { get { return itemTable; } }

	static Dictionary<uint, uint> ItemsOf(Dictionary<uint, CopperShopTableItem> rows)
	{
		Dictionary<uint, uint> items = new Dictionary<uint, uint>();
		foreach (KeyValuePair<uint, CopperShopTableItem> row in rows)
		{
			items[row.Key] = row.Value.itemId;
		}
		return items;
	}

	// A row sold out of the shop goes from the player's view of it.
	public void ClearOldItem(uint id)
	{
		mCopperShopTable.Remove(id);
	}

	public int level { get { return Main.gPlayer.level; } }
	public bool Flag_IsNewPlayerTutorialComplete { get { return Main.gUserData.isTutorialFinished; } }
	public bool tutorialFinished { get { return Main.gUserData.isTutorialFinished; } }
	// The prediction popup's: the tutorial done, the item that a snatch would take, the player
	// (its name, renown and portrait), the bosses and the one fought; the PvP opponents matched.
	public bool tutorialDone { get { return tutorialFinished; } }
	public uint snatchItemId;
	public Player userInfo { get { return Main.gPlayer; } }
	public Dictionary<uint, BossInfo> bossDict = new Dictionary<uint, BossInfo>();
	public BossInfo bossState = new BossInfo();
	public Dictionary<uint, CMatchPvp> matches = new Dictionary<uint, CMatchPvp>();
	public CMatchPvp GetMatchPlayerById(uint id) { return matches.GetValueOrDefault(id); }

	// The record of a commission; a running one tells its time left.
	public PlayerMissionData GetRecord(uint missionID)
	{
		PlayerMissionData record = m_breakawayNumber.GetValueOrDefault(missionID);
		RTPBaseSlot running = GetMissionUpdateTime(missionID);
		if (record != null)
		{
			record.timeToMissionComplete = running == null ? 0 : running.leftTime;
		}
		return record;
	}

	public MissionUpdateInfo GetMissionUpdateTime(uint missionID)
	{
		return missionTimelimit.Values.FirstOrDefault(s => s.missionID == missionID);
	}

	public void request_mission_operation_beginning(uint missionID, List<uint> cards, byte slot)
	{
		Main.netManager.StartCommission(missionID, cards, slot);
	}

	public void request_mission_operation_operation(uint missionID)
	{
		Main.netManager.ClaimCommission(missionID);
	}

	public void Send_GuildCommision_Stop(uint missionID)
	{
		Main.netManager.StopCommission(missionID);
	}

	public void SpeedUpCommission(uint missionID)
	{
		Main.netManager.SpeedUpCommission(missionID);
	}

	// The commission page's data again from the server.
	public void ClearData()
	{
		missionTimelimit.Clear();
		Main.netManager.ReqGet();
	}

	// A commission row's own start request: the commission's standby.
	public void RequestDoMissionWithId(uint missionID)
	{
		Main.gUIManager.panelCommission.OpenCommission(missionID);
	}

	public void onSendRequestCurrentMissionInfo(uint missionID) { RequestDoMissionWithId(missionID); }
	public void onSendRequestGuildMissionInfo(uint missionID) { Main.netManager.GuildMission(missionID); }
	public void DoGuildTeamMission(uint missionID) { onSendRequestGuildMissionInfo(missionID); }

	// The player's guild and the player in it: post, status, contribution, resource, building,
	// waypoint; the guild's commission and mission requests.
	public GuildInfo myGuild;
	public byte guildPost, guildStatus, waypointIndex;
	public uint contribution, guildResource, buildTime, buildCount;
	// The guild war's shop pays in gold; the player's guild war score is its guild resource; the
	// exchange item is counted in the bag. The war popup's names for them.
	public uint HCoin { get { return Main.gPlayer.gold; } }
	public uint HonorCoin { get { return Main.gPlayer.gold; } }
	public uint HCoins { get { return Main.gPlayer.gold; } }
	public uint SelfGrade { get { return Main.gPlayer.gold; } }
	public uint HGold { get { return Main.gPlayer.gold; } }
	public uint gold { get { return Main.gPlayer.gold; } }
	public uint m_Resource { get { return guildResource; } }
	public uint CurrencyNum { get { return guildResource; } }
	public uint Resource { get { return guildResource; } }
	public uint TowerScore { get { return guildResource; } }
	public uint HGuildResource { get { return guildResource; } }
	public Dictionary<uint, PlayerItem> m_SecretItemList { get { return itemTable; } }
	public Dictionary<uint, PlayerItem> Exchange { get { return itemTable; } }
	public Dictionary<uint, PlayerItem> GuildItems { get { return itemTable; } }
	public Dictionary<uint, PlayerItem> propDic { get { return itemTable; } }
	public Dictionary<uint, PlayerItem> _assetNatureMap { get { return itemTable; } }
	public GuildInfo ESelfGuildData { get { return myGuild; } }
	public GuildInfo GuildInfo { get { return myGuild; } }
	public PlayerData guildWarInfo { get { return this; } }
	public PlayerData GWData { get { return this; } }
	public PlayerData m_CurrencyInfo { get { return this; } }
	public GuildInfo guild { get { return myGuild; } }
	public Player character { get { return Main.gPlayer; } }

	public void StartCommission(uint resourceID) { Main.netManager.StartGuildCommission(resourceID); }
	public MissionState GetMissionProp(uint missionID) { return myGuild.missions.GetValueOrDefault(missionID); }

	// The country war's end (Unix seconds) and its boss, none while no war is fought; the events,
	// none; the server's clock.
	public uint endTime;
	public Player countryWarBoss;
	public PlayerData countryWarInfo { get { return this; } }
	public Dictionary<uint, EventDataInfo> events = new Dictionary<uint, EventDataInfo>();
	public EventDataInfo GetEventData(uint eventID) { return events.GetValueOrDefault(eventID); }
	public PlayerData timeInfo { get { return this; } }
	public uint serverTime { get { return Main.GetServerTime(); } }
}
