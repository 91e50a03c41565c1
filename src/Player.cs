using System.Collections.Generic;
using System.Linq;

// The logged-in player, reached as Main.gPlayer.
public class Player
{
	public string name = "";
	public uint accountId;
	public uint id { get { return accountId; } }
	public int level;
	public uint gold, copper;
	public List<string> ownerMail = new List<string>();
	public List<string> ownerFriendList = new List<string>();
	public int campFlag;
	public uint campChangeTime, campChangeRecoveryTime;
	public int loginTotalDays;
	// Non-zero once the player has answered the survey.
	public int surveyMenuAnswer;
	public int surveyAnswered { get { return surveyMenuAnswer; } }
	public bool tutorialDone;
	public string username { get { return name; } }
	public uint guildId, repgid;
	public List<TutorialCondition> tutorialAchievements = new List<TutorialCondition>();
	// The player's line-ups by number, each its partners' uids, and how many of a line-up's
	// positions the player's level opens.
	public Dictionary<uint, TeamMemberMetaData> teams = new Dictionary<uint, TeamMemberMetaData>();
	public int openPositionCount;
	public Player Info { get { return this; } }
	// In the guild war: its guild's name and its war (the strongholds held), the results of the
	// war's rounds (one digit a round, 1 a win), how many are in and how many are yet to come
	// in, and the build phase's deadline and its front (1 up, 2 middle, 3 down).
	public string GuildName = "";
	public MyGuildInfo m_MyGuildInfo;
	public ulong PopupHide;
	public int PopupShow, PopupShowDelay;
	public uint buildDeadline;
	public int buildFront;
	public uint GuildID { get { return guildId; } }
	public string nickName { get { return name; } }
	public string playerName { get { return name; } }
	// The player as the battle names its side: name, guild and level title.
	public Player mPrimaryCharacter { get { return this; } }
	public string mName { get { return name; } }
	public string mGuildName { get { return GuildName; } }
	public string mLvTitle { get { return "Lv " + level; } }
	// The player's friends by account, and its buddy state (0 none asked).
	public Dictionary<uint, string> dicBuddy = new Dictionary<uint, string>();
	public int state;
	// The player's title and position in its guild, which pick the war's chapters that show it a
	// countdown.
	public int titleState, positionType;
	public int Level { get { return level; } }
	public int OpenSlotCount { get { return openPositionCount; } }
	public Dictionary<uint, TournamentMaster> TournamentMasters = new Dictionary<uint, TournamentMaster>();
	public bool IsBusy;

	// The player's status as the player detail shows it: login name, honour, experience (and the
	// next level's), gem and bound gold, command and food (now and at most), the end of its
	// truce, the times that food and command recover by one and in full, friend invites, war
	// money, whether food and command are recovering, and the bag.
	public string account = "";
	public uint hornor, barrack, treasure, rmb, bindGold, commandTex, commandAdd, foodTex, foodAdd;
	public uint stopWarTime, foodplace, maxfood, commandplace, maxcommand, friendInvNum, bindMoney, foodRecover, commandRecover;
	public string userName { get { return name; } }
	public uint halfCoin { get { return copper; } }
	public Dictionary<uint, PlayerItem> mItemList { get { return Main.mPlayerData.itemTable; } }
	// The same status under the names of the player detail's other fill.
	public string Account { get { return account; } }
	public string Name { get { return name; } }
	public int LV { get { return level; } }
	public uint Honor { get { return hornor; } }
	public uint Exp { get { return barrack; } }
	public uint NextExp { get { return treasure; } }
	public uint Money { get { return gold; } }
	public uint Gem { get { return rmb; } }
	public uint gMoney { get { return bindGold; } }
	public uint Command { get { return commandTex; } }
	public uint MaxCommand { get { return commandAdd; } }
	public uint Strength { get { return foodTex; } }
	public uint MaxStrength { get { return foodAdd; } }
	public uint ProtectedTime { get { return stopWarTime; } }
	public uint StrengthCD { get { return foodplace; } }
	public uint MaxStrengthCD { get { return maxfood; } }
	public uint CommandCD { get { return commandplace; } }
	public uint MaxCommandCD { get { return maxcommand; } }
	public uint FriendInviteCount { get { return friendInvNum; } }
	public uint Copper { get { return copper; } }
	public uint WMoney { get { return bindMoney; } }
	public Dictionary<uint, PlayerItem> CashItems { get { return mItemList; } }

	// The wallet and bag under the shops' names (gold is ryo, silver and money; honour is the
	// points' honour; the other points are none here), and the copper shop's rows bought and when
	// each was last bought.
	public uint ryo { get { return gold; } }
	public Player points { get { return this; } }
	public uint honor { get { return hornor; } }
	public uint certificate, soul, kizuna, krau;
	public Dictionary<uint, PlayerItem> items { get { return mItemList; } }
	public Dictionary<uint, uint> copperShopBuyCounts = new Dictionary<uint, uint>(), copperShopLastLimitTimes = new Dictionary<uint, uint>();
	public uint COPPER { get { return copper; } }
	public Player NUYEN { get { return this; } }
	public uint silver { get { return gold; } }
	public uint gmoney { get { return bindGold; } }
	public uint money { get { return gold; } }
	public uint gem { get { return rmb; } }
	public bool IsCanCancelFlag;

	// The tutorial: whether the player is in it, the step the server kept, and a step's parameter.
	public bool isTutorial;
	public uint tutorialStep, stepParameter;

	public void SaveTutorialStep(uint step)
	{
		tutorialStep = step;
		Main.netManager.SaveTutorialStep(step);
	}

	public void SetStep(uint step) { SaveTutorialStep(step); }

	// The player's partners (Main.gUserData's), by uid, under the names the line-ups read.
	public Dictionary<uint, PartnerInfo> partnersByUid
	{
		get
		{
			Dictionary<uint, PartnerInfo> partners = new Dictionary<uint, PartnerInfo>();
			foreach (KeyValuePair<uint, UserPartnerData> p in Main.gUserData.partnerDict)
			{
				partners[p.Key] = p.Value;
			}
			return partners;
		}
	}
	public Dictionary<uint, PartnerInfo> Generals { get { return partnersByUid; } }
	public Dictionary<uint, UserPartnerData> allPartnerDic { get { return Main.gUserData.partnerDict; } }

	// In PvP: the tutorial done, the target fought and the opponent matched, the line-up chosen
	// (the main one), the standing's restriction, the contest's level, and what the main line-up
	// costs (its partners' rarities) against the most it may.
	public bool isTutorialDone { get { return tutorialDone; } }
	public uint fightTargetId, match_id, selectedTeam, restrictState, contestLevel, maxTeamCost;
	public Player info { get { return this; } }
	public uint teamCost
	{
		get
		{
			uint cost = 0;
			foreach (UserPartnerData partner in MainPartners)
			{
				cost += partner == null ? 0 : (uint)partner.config.rarity;
			}
			return cost;
		}
	}
	// The main line-up's partners by position (null where it has none).
	public UserPartnerData[] MainPartners
	{
		get { return System.Array.ConvertAll(teams[0].memberUids, uid => Main.gUserData.partnerDict.GetValueOrDefault(uid)); }
	}
	public void StartPvpFight(uint target, uint team) { Main.netManager.RequestBattle(target, (byte)BattleDefine.BattleType.BATTLE_TYPE_PVP, 0); }
	public void StartContestFight(uint target) { Main.netManager.RequestBattle(target, (byte)BattleDefine.BattleType.BATTLE_TYPE_CONTEST, 0); }
	public void StartRaidFight(uint target) { Main.netManager.RequestBattle(target, (byte)BattleDefine.BattleType.BATTLE_TYPE_RAID, 0); }
	// The player's portrait (its head icon) and renown (its honour), as the prediction shows them.
	public uint showId;
	public uint renown { get { return honor; } }
	// A general's page finds the player's items by uid.
	public Dictionary<uint, global::OwnedItem> itemsByUid
	{
		get { return Main.gUserData.itemDict.ToDictionary(i => i.Key, i => (global::OwnedItem)i.Value); }
	}

	// Starts a commission with the cards in the slot.
	public void StartCommission(uint missionID, List<uint> cards, byte slot)
	{
		Main.gPlayerData.request_mission_operation_beginning(missionID, cards, slot);
	}
}
