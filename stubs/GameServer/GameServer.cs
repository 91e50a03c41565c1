// Stand-in for the game's server: it answers each request from its own store, which starts from
// store.txt beside it and changes as requests come. It lives in this process and answers only a
// host on this machine.
using System;
using System.Collections.Generic;
using System.IO;

public class GameServer
{
	// The protocol's result codes, as the client's enums number them.
	public const ushort LOGIN_SUCCESSED = 0, LOGIN_FAILED_ACC_NOT_EXISTS = 1, LOGIN_FAILED_WRONG_PASSWORD = 2;
	public const byte CREATE_ACCT_NIL = 0, CREATE_ACCT_LOGINNAME_ALREADY_EXISTS = 1, CREATE_ACCT_NICKNAME_ALREADY_EXISTS = 2, CREATE_ACCT_SUCCESS = 3;
	// The system panel's replies: 0 for an unknown account, another code for a refusal, and its own code for success.
	public const byte SYSTEM_REGISTER_SUCCESS = 7, SYSTEM_LOGIN_SUCCESS = 5, SYSTEM_SHOP_SUCCESS = 2, SYSTEM_REFUSED = 1;

	public class Account
	{
		public string loginName, password, nickname;
		public uint accountId;
		public bool registered;
		public int level, loginTotalDays, campFlag;
		public uint gold, copper;
		public List<string> friends = new List<string>(), mail = new List<string>();
		public int surveyAnswered;
		public bool tutorialDone;
		// The tutorial's step reached.
		public uint tutorialStep;
		public uint[] rankValues = new uint[5];
		public uint guildId;
		public string picture = "";
		public List<Card> partners = new List<Card>(), items = new List<Card>();
		public List<string> surveyAnswers = new List<string>();
		// The commissions running, how often each was finished, and the bag's items by id.
		public List<Running> commissions = new List<Running>();
		public Dictionary<uint, uint> commissionCounts = new Dictionary<uint, uint>(), bag = new Dictionary<uint, uint>();
		// In its guild: its contribution and its resource, now and in all.
		public uint contribution, guildResource, totalResource;
		// Its line-ups by number: the partners' uids by position (0 for none), and the formation.
		public Dictionary<uint, uint[]> teams = new Dictionary<uint, uint[]>();
		public Dictionary<uint, uint> formations = new Dictionary<uint, uint>();
		// Its status: honour, experience and the next level's, gem, bound gold, command and food
		// (now and at most), war money, friend invites; the times that its truce ends, food
		// recovers by one and in full, command by one and in full; its last log-in.
		public uint honor, exp, nextExp, gem, bindGold, command, maxCommand, food, maxFood, warMoney, invites;
		public uint truceEnd, foodNext, foodFull, commandNext, commandFull, lastLogin;
		// The generals (partner table uids) that a new player picks its character from.
		public List<string> roles = new List<string>();
		// How many of each copper shop row it has bought.
		public Dictionary<uint, uint> copperBought = new Dictionary<uint, uint>();
		// The bag and slot that hold an item of the bag (the guild war's town items: bag 1, slot 7).
		public Dictionary<uint, uint[]> places = new Dictionary<uint, uint[]>();
		// In PvP: the most that its line-up may cost (its partners' rarities), and its wins.
		public uint maxTeamCost, pvpWins;
	}

	// The levels at which a line-up's positions open, from the first.
	static readonly int[] positionLevels = { 0, 1, 20, 35, 50 };

	// A guild: its level, funds and commission resource, its leader and assistant (login names),
	// its commissions' ends by resource, its missions' states, and its altar's effect and buffs.
	public class Guild
	{
		public uint id, level, funds, commissionResource, effectType, effectEnd;
		public string name, leader, assistant;
		public Dictionary<uint, uint> commissionEnds = new Dictionary<uint, uint>();
		public Dictionary<uint, byte> missions = new Dictionary<uint, byte>();
		public int[] buffs = new int[5];
	}

	public List<Guild> guilds = new List<Guild>();

	// A guild's war: the enemy's name; its phases (the status byte and how long it lasts), run in
	// turn from the server's start and again; the rounds' results (1 a win); the towers (ours 0 to
	// 3, main, up, middle, down, then the enemy's) with level, HP and experience; the fronts of the
	// three lanes (-1 at our side, 0 between, 1 at theirs; index 0 unused); the players by account
	// (side, faction, tower slot); the strongholds' points by slot and which of them the guild holds (1), in the page's order; the
	// board's messages (writer, time, text).
	public class War
	{
		public uint guildId;
		public string enemy;
		public List<byte> phases = new List<byte>();
		public List<uint> durations = new List<uint>();
		public List<int> results = new List<int>();
		public int roundsSettled;
		public List<ushort> level = new List<ushort>(), hp = new List<ushort>();
		public List<uint> exp = new List<uint>();
		public List<int> fronts = new List<int> { 0, 0, 0, 0 };
		public Dictionary<uint, int[]> players = new Dictionary<uint, int[]>();
		public List<uint> slotPoints = new List<uint>(), held = new List<uint>();
		public List<string> writers = new List<string>(), texts = new List<string>();
		public List<uint> times = new List<uint>();
		// The towns' fight scores (attack 0 to 3, defence 4 to 7, attacks 8 to 11), the boost items
		// used on the towers (tower, item, rate), and the members' ranking (login name, side, score,
		// fights up, middle and down).
		public List<uint> scores = new List<uint>();
		public List<uint[]> builds = new List<uint[]>();
		public List<string[]> ranks = new List<string[]>();
		// Each account's town mission: its cooldown's end, the mission and its boost item.
		public Dictionary<uint, uint[]> missions = new Dictionary<uint, uint[]>();
	}

	public List<War> wars = new List<War>();

	// A commission that an account runs in one of its slots: its cards, its end and its reward.
	public class Running
	{
		public uint missionId, endTime, reward;
		public byte slot;
		public List<uint> cards;
	}

	// The item that ends a commission at once, and the charge shop's rows (id, item, price).
	public const uint SPEEDUP_ITEM = 2301900;
	public List<uint[]> chargeShop = new List<uint[]>();

	// A partner or item that an account owns; state is locked (partners) or the partner that an
	// item is equipped on.
	public class Card
	{
		// How often the card was intensified.
		public uint uid, tableUid, state, intensify;
		public int level, favorite, exp;
		public uint[] enchants = new uint[0];
	}

	public List<Account> accounts = new List<Account>();

	// The copper shop's goods: the item (and how many), name, icon and description, the price and
	// what it is paid in (-111 gold, 1 an item of the bag, 0 real money, which only the store's
	// billing takes), how many an account may buy (0 for no limit), and when the sale ends (0 for
	// never), and for the guild war shop's goods, their tab (6 to 8; 0 for the copper shop).
	public class Goods
	{
		public uint id, itemId, itemNum, costItemId, price, limit, saleEnd, typeID, costKind;
		public int costType;
		public string name, icon, description;
	}

	public List<Goods> copperShop = new List<Goods>();

	public static GameServer Connect(string host)
	{
		if (host != "localhost" && host != "::1" && !host.StartsWith("127."))
		{
			return null;
		}
		return new GameServer(Path.Combine(AppContext.BaseDirectory, "GameServer", "store.txt"));
	}

	public GameServer(string storePath)
	{
		foreach (string line in File.ReadAllLines(storePath))
		{
			string[] f = line.Split('\t');
			if (f[0] == "account")
			{
				Account a = new Account { loginName = f[1], password = f[2], nickname = f[3], accountId = uint.Parse(f[4]), registered = f[5] == "1" };
				a.level = int.Parse(f[6]);
				a.gold = uint.Parse(f[7]);
				a.loginTotalDays = int.Parse(f[8]);
				a.campFlag = int.Parse(f[9]);
				a.friends.AddRange(f[10].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
				a.mail.AddRange(f[11].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
				a.tutorialDone = f[12] == "1";
				a.copper = uint.Parse(f[13]);
				accounts.Add(a);
			}
			else if (f[0] == "rank")
			{
				Account a = Find(f[1]);
				a.rankValues = Array.ConvertAll(f[2].Split(';'), uint.Parse);
				a.guildId = uint.Parse(f[3]);
				a.picture = f[4];
			}
			else if (f[0] == "guild")
			{
				guilds.Add(new Guild { id = uint.Parse(f[1]), name = f[2], level = uint.Parse(f[3]), funds = uint.Parse(f[4]), commissionResource = uint.Parse(f[5]), leader = f[6], assistant = f[7] });
			}
			else if (f[0] == "gmember")
			{
				Account m = Find(f[1]);
				m.contribution = uint.Parse(f[2]);
				m.guildResource = uint.Parse(f[3]);
				m.totalResource = uint.Parse(f[4]);
			}
			else if (f[0] == "status")
			{
				Account a = Find(f[1]);
				uint[] v = Array.ConvertAll(f[2].Split(';'), uint.Parse);
				a.honor = v[0]; a.exp = v[1]; a.nextExp = v[2]; a.gem = v[3]; a.bindGold = v[4]; a.command = v[5]; a.maxCommand = v[6];
				a.food = v[7]; a.maxFood = v[8]; a.warMoney = v[9]; a.invites = v[10];
				uint[] t = Array.ConvertAll(f[3].Split(';'), s => ServerTime + uint.Parse(s));
				a.truceEnd = t[0]; a.foodNext = t[1]; a.foodFull = t[2]; a.commandNext = t[3]; a.commandFull = t[4];
			}
			else if (f[0] == "copper" || f[0] == "warshop")
			{
				uint end = uint.Parse(f[10]);
				copperShop.Add(new Goods { id = uint.Parse(f[1]), itemId = uint.Parse(f[2]), itemNum = uint.Parse(f[3]), name = f[4], icon = f[5], costType = int.Parse(f[6]), costItemId = uint.Parse(f[7]), price = uint.Parse(f[8]), limit = uint.Parse(f[9]), saleEnd = end == 0 ? 0 : ServerTime + end, description = f[11], typeID = f[0] == "warshop" ? uint.Parse(f[12]) : 0, costKind = f[0] == "copper" && f.Length > 12 ? uint.Parse(f[12]) : 0 });
			}
			else if (f[0] == "war")
			{
				War w = new War { guildId = uint.Parse(f[1]), enemy = f[2] };
				foreach (string phase in f[3].Split(';'))
				{
					w.phases.Add(byte.Parse(phase.Split(':')[0]));
					w.durations.Add(uint.Parse(phase.Split(':')[1]));
				}
				w.results.AddRange(Array.ConvertAll(f[4].ToCharArray(), c => c - '0'));
				wars.Add(w);
			}
			else if (f[0] == "tower")
			{
				War w = wars[wars.Count - 1];
				w.level.Add(ushort.Parse(f[1]));
				w.hp.Add(ushort.Parse(f[2]));
				w.exp.Add(uint.Parse(f[3]));
			}
			else if (f[0] == "front")
			{
				wars[wars.Count - 1].fronts[int.Parse(f[1])] = int.Parse(f[2]);
			}
			else if (f[0] == "warplayer")
			{
				wars[wars.Count - 1].players[Find(f[1]).accountId] = Array.ConvertAll(f[2].Split(';'), int.Parse);
			}
			else if (f[0] == "stronghold")
			{
				wars[wars.Count - 1].slotPoints.Add(uint.Parse(f[1]));
			}
			else if (f[0] == "holds")
			{
				wars[wars.Count - 1].held.AddRange(Array.ConvertAll(f[1].Split(';'), uint.Parse));
			}
			else if (f[0] == "scores")
			{
				wars[wars.Count - 1].scores.AddRange(Array.ConvertAll(f[1].Split(';'), uint.Parse));
			}
			else if (f[0] == "warbuild")
			{
				wars[wars.Count - 1].builds.Add(new[] { uint.Parse(f[1]), uint.Parse(f[2]), uint.Parse(f[3]) });
			}
			else if (f[0] == "warrank")
			{
				wars[wars.Count - 1].ranks.Add(f[1..]);
			}
			else if (f[0] == "warmsg")
			{
				War w = wars[wars.Count - 1];
				w.writers.Add(f[1]);
				w.times.Add(ServerTime - uint.Parse(f[2]));
				w.texts.Add(f[3]);
			}
			else if (f[0] == "tutorial")
			{
				Find(f[1]).tutorialStep = uint.Parse(f[2]);
			}
			else if (f[0] == "roles")
			{
				Find(f[1]).roles.AddRange(f[2].Split(';'));
			}
			else if (f[0] == "pvp")
			{
				Account a = Find(f[1]);
				a.maxTeamCost = uint.Parse(f[2]);
				a.pvpWins = uint.Parse(f[3]);
			}
			else if (f[0] == "seen")
			{
				Find(f[1]).lastLogin = ServerTime - uint.Parse(f[2]);
			}
			else if (f[0] == "team")
			{
				Account a = Find(f[1]);
				a.teams[uint.Parse(f[2])] = Array.ConvertAll(f[3].Split(';'), uint.Parse);
				a.formations[uint.Parse(f[2])] = uint.Parse(f[4]);
			}
			else if (f[0] == "bag")
			{
				Find(f[1]).bag[uint.Parse(f[2])] = uint.Parse(f[3]);
				if (f.Length > 4)
				{
					Find(f[1]).places[uint.Parse(f[2])] = new[] { uint.Parse(f[4]), uint.Parse(f[5]) };
				}
			}
			else if (f[0] == "shop")
			{
				chargeShop.Add(new[] { uint.Parse(f[1]), uint.Parse(f[2]), uint.Parse(f[3]) });
			}
			else if (f[0] == "partner" || f[0] == "item")
			{
				Card c = new Card { uid = uint.Parse(f[2]), tableUid = uint.Parse(f[3]), level = int.Parse(f[4]), state = uint.Parse(f[5]), favorite = int.Parse(f[6]) };
				if (f.Length > 7)
				{
					c.enchants = Array.ConvertAll(f[7].Split(';'), uint.Parse);
				}
				(f[0] == "partner" ? Find(f[1]).partners : Find(f[1]).items).Add(c);
			}
		}
	}

	// The server's clock: the time it started, moved on as the player loop's time passes.
	readonly uint startedAt = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	readonly float startedAtLoop = UnityEngine.Time.realtimeSinceStartup;

	public uint ServerTime
	{
		get { return startedAt + (uint)(UnityEngine.Time.realtimeSinceStartup - startedAtLoop); }
	}

	public Account Find(string loginName)
	{
		return accounts.Find(a => a.loginName == loginName);
	}

	// How many of a line-up's positions an account's level opens.
	public static int OpenPositions(int level)
	{
		return Array.FindAll(positionLevels, l => l <= level).Length;
	}

	// Creates a new player's character: its name and its first partner, one of the generals
	// offered; false when another account has that name.
	public bool CreateCharacter(uint accountId, string nickname, uint partnerUid)
	{
		Account a = Of(accountId);
		if (accounts.Exists(o => o != a && o.nickname == nickname) || !a.roles.Contains(partnerUid.ToString()))
		{
			return false;
		}
		a.nickname = nickname;
		a.roles.Clear();
		a.partners.Add(new Card { uid = (uint)a.partners.Count + 1, tableUid = partnerUid, level = 1 });
		return true;
	}

	// Locks or unlocks one of the account's partners; false for a partner it doesn't own.
	public bool LockPartner(uint accountId, uint uid, bool locked)
	{
		Card partner = Of(accountId).partners.Find(p => p.uid == uid);
		if (partner != null)
		{
			partner.state = locked ? 1u : 0u;
		}
		return partner != null;
	}

	// Saves a line-up from position 1 (position 0 and those past the members stay): refused when a
	// partner is not the account's or is in two positions.
	public bool SaveTeam(uint accountId, byte team, uint[] members, uint formation)
	{
		Account a = Of(accountId);
		uint[] saved = (uint[])a.teams.GetValueOrDefault(team, new uint[positionLevels.Length]).Clone();
		for (int i = 1; i < saved.Length && i < members.Length; i++)
		{
			saved[i] = members[i];
		}
		if (Array.Exists(saved, uid => uid != 0 && (!a.partners.Exists(p => p.uid == uid) || Array.IndexOf(saved, uid) != Array.LastIndexOf(saved, uid))))
		{
			return false;
		}
		a.teams[team] = saved;
		a.formations[team] = formation;
		return true;
	}

	// The account with the id.
	public Account Of(uint accountId)
	{
		return accounts.Find(a => a.accountId == accountId);
	}

	public ushort Login(string loginName, string password, out Account player)
	{
		player = Find(loginName);
		if (player == null)
		{
			return LOGIN_FAILED_ACC_NOT_EXISTS;
		}
		if (player.password != password)
		{
			player = null;
			return LOGIN_FAILED_WRONG_PASSWORD;
		}
		player.loginTotalDays++;
		player.lastLogin = ServerTime;
		return LOGIN_SUCCESSED;
	}

	public byte CreateAccount(string loginName, string password, string nickname)
	{
		if (string.IsNullOrEmpty(loginName) || string.IsNullOrEmpty(nickname))
		{
			return CREATE_ACCT_NIL;
		}
		if (Find(loginName) != null)
		{
			return CREATE_ACCT_LOGINNAME_ALREADY_EXISTS;
		}
		if (accounts.Exists(a => a.nickname == nickname))
		{
			return CREATE_ACCT_NICKNAME_ALREADY_EXISTS;
		}
		uint id = 1001;
		accounts.ForEach(a => id = Math.Max(id, a.accountId + 1));
		accounts.Add(new Account { loginName = loginName, password = password, nickname = nickname, accountId = id, registered = true, level = 1 });
		return CREATE_ACCT_SUCCESS;
	}

	// Registers a guest account under its own login.
	public byte RegisterGuest(uint accountId)
	{
		Account a = Of(accountId);
		if (a == null)
		{
			return 0;
		}
		if (a.registered)
		{
			return SYSTEM_REFUSED;
		}
		a.registered = true;
		return SYSTEM_REGISTER_SUCCESS;
	}

	// Checks a login from the system panel without starting a new session.
	public byte CheckLogin(string loginName, string password)
	{
		Account a = Find(loginName);
		return a == null ? (byte)0 : a.password == password ? SYSTEM_LOGIN_SUCCESS : SYSTEM_REFUSED;
	}

	// Sells a copper shop row, or a charge shop row for its price in gold: refused (SYSTEM_REFUSED)
	// when it is paid in real money, its sale has ended, its limit is reached or the account can't
	// pay; else the price goes and the item comes.
	public byte BuyGoods(uint accountId, uint id)
	{
		Account a = Of(accountId);
		uint[] row = chargeShop.Find(r => r[0] == id);
		Goods g = copperShop.Find(r => r.id == id) ?? (row == null ? null : new Goods { id = id, itemId = row[1], itemNum = 1, costType = -111, price = row[2] });
		if (a == null || g == null)
		{
			return 0;
		}
		uint bought = a.copperBought.GetValueOrDefault(id);
		uint owned = g.costType == 1 ? a.bag.GetValueOrDefault(g.costItemId) : a.gold;
		if (g.costType == 0 || g.saleEnd != 0 && ServerTime >= g.saleEnd || g.limit != 0 && bought >= g.limit || owned < g.price)
		{
			return SYSTEM_REFUSED;
		}
		if (g.costType == 1)
		{
			a.bag[g.costItemId] = owned - g.price;
		}
		else
		{
			a.gold -= g.price;
		}
		a.bag[g.itemId] = a.bag.GetValueOrDefault(g.itemId) + g.itemNum;
		a.copperBought[id] = bought + 1;
		return SYSTEM_SHOP_SUCCESS;
	}

	// Sells an item for gold.
	public byte BuyItem(uint accountId, uint price)
	{
		Account a = Of(accountId);
		if (a == null)
		{
			return 0;
		}
		if (a.gold < price)
		{
			return SYSTEM_REFUSED;
		}
		a.gold -= price;
		return SYSTEM_SHOP_SUCCESS;
	}

	// Keeps the survey's answers, one "page:answer id:text" each, and marks the player answered.
	public int PostSurvey(uint accountId, List<uint> answerIds, List<ushort> pages, List<string> texts)
	{
		Account a = Of(accountId);
		if (a == null)
		{
			return 0;
		}
		for (int i = 0; i < answerIds.Count; i++)
		{
			a.surveyAnswers.Add(pages[i] + ":" + answerIds[i] + ":" + texts[i]);
		}
		a.surveyAnswered = 1;
		return a.surveyAnswered;
	}

	// Enhances an account's partner (kind 0) or item (kind 1) with others of its kind: each
	// material gives 10 experience for each of its levels, a level takes 100, and each costs 100
	// copper; the materials are used up. Refused (null) for a card not owned, a material that is
	// the card itself, not owned, locked or equipped, or too little copper.
	public Card Enhance(uint accountId, uint uid, int kind, List<uint> materials, out int gained)
	{
		gained = 0;
		Account a = Of(accountId);
		List<Card> cards = kind == 0 ? a.partners : a.items;
		Card card = cards.Find(c => c.uid == uid);
		List<Card> used = cards.FindAll(c => materials.Contains(c.uid) && c != card && c.state == 0);
		uint price = (uint)(100 * materials.Count);
		if (card == null || used.Count != materials.Count || a.copper < price)
		{
			return null;
		}
		a.copper -= price;
		foreach (Card m in used)
		{
			gained += 10 * m.level;
			cards.Remove(m);
		}
		card.exp += gained;
		card.intensify++;
		card.level += card.exp / 100;
		card.exp %= 100;
		return card;
	}

	// Rebirth or awakening: the partner becomes the given card at level 1, for its price.
	public Card Rebirth(uint accountId, uint uid, uint tableUid, uint price)
	{
		Account a = Of(accountId);
		Card card = a.partners.Find(c => c.uid == uid);
		if (card == null || tableUid == 0 || a.copper < price)
		{
			return null;
		}
		a.copper -= price;
		card.tableUid = tableUid;
		card.level = 1;
		card.exp = 0;
		return card;
	}

	// Starts a commission in a free slot with the account's partners, none of them on another
	// commission, to end after the given seconds. Refused (null) for no card, a card not owned or
	// busy, a slot taken or the commission already running.
	public byte[] StartCommission(uint accountId, uint missionId, byte slot, List<uint> cards, uint seconds, uint reward)
	{
		Account a = Of(accountId);
		if (cards.Count == 0 || !cards.TrueForAll(c => a.partners.Exists(p => p.uid == c))
			|| a.commissions.Exists(r => r.slot == slot || r.missionId == missionId || r.cards.Exists(cards.Contains)))
		{
			return null;
		}
		Running run = new Running { missionId = missionId, slot = slot, cards = new List<uint>(cards), endTime = ServerTime + seconds, reward = reward };
		a.commissions.Add(run);
		return CommissionUpdate(a, run, run.endTime);
	}

	// A speed-up item ends a running commission at once.
	public byte[] SpeedUpCommission(uint accountId, uint missionId)
	{
		Account a = Of(accountId);
		Running run = a.commissions.Find(r => r.missionId == missionId);
		if (run == null || a.bag.GetValueOrDefault(SPEEDUP_ITEM) == 0)
		{
			return null;
		}
		a.bag[SPEEDUP_ITEM]--;
		run.endTime = ServerTime;
		return CommissionUpdate(a, run, run.endTime);
	}

	// An ended commission's reward, in copper: it counts as finished once more and its slot is free.
	public byte[] ClaimCommission(uint accountId, uint missionId)
	{
		Account a = Of(accountId);
		Running run = a.commissions.Find(r => r.missionId == missionId && r.endTime <= ServerTime);
		if (run == null)
		{
			return null;
		}
		a.copper += run.reward;
		a.commissionCounts[missionId] = a.commissionCounts.GetValueOrDefault(missionId) + 1;
		a.commissions.Remove(run);
		return CommissionUpdate(a, run, 0);
	}

	// A running commission stopped: its slot is free, with no reward.
	public byte[] StopCommission(uint accountId, uint missionId)
	{
		Account a = Of(accountId);
		Running run = a.commissions.Find(r => r.missionId == missionId);
		if (run == null)
		{
			return null;
		}
		a.commissions.Remove(run);
		return CommissionUpdate(a, run, 0);
	}

	// An update for each running commission of the account.
	public List<byte[]> CommissionState(uint accountId)
	{
		Account a = Of(accountId);
		return a.commissions.ConvertAll(r => CommissionUpdate(a, r, r.endTime));
	}

	// A commission update as the client decodes it: the bits of the fields that follow (1 to 9),
	// then the commission and its finishes, its end (0 for a free slot), six card uids and the
	// slot, each value in groups of seven bits, the lowest first, a group's high bit telling that
	// another follows.
	static byte[] CommissionUpdate(Account a, Running run, uint end)
	{
		uint[] cards = new uint[6];
		run.cards.CopyTo(0, cards, 0, Math.Min(6, run.cards.Count));
		List<byte> bytes = new List<byte>();
		foreach (uint value in new[] { 0x3FEu, run.missionId, a.commissionCounts.GetValueOrDefault(run.missionId), end, cards[0], cards[1], cards[2], cards[3], cards[4], cards[5], run.slot })
		{
			uint rest = value;
			for (; rest > 0x7F; rest >>= 7)
			{
				bytes.Add((byte)(rest & 0x7F | 0x80));
			}
			bytes.Add((byte)rest);
		}
		return bytes.ToArray();
	}

	// The war of the account's guild (null for none) as it stands now: the phase that the server's
	// clock has reached and when it ends. Each fight that has ended is settled once: the guild
	// wins it when the enemy's towers have less HP left than its own.
	public War WarOf(uint accountId, out byte status, out uint statusEnd)
	{
		status = 0;
		statusEnd = 0;
		Guild guild = GuildOf(accountId);
		War w = guild == null ? null : wars.Find(x => x.guildId == guild.id);
		if (w == null)
		{
			return null;
		}
		uint cycle = 0;
		foreach (uint d in w.durations)
		{
			cycle += d;
		}
		uint elapsed = ServerTime - startedAt, at = elapsed / cycle * cycle, fightsEnded = 0;
		for (int i = 0; ; i = (i + 1) % w.phases.Count)
		{
			if (w.phases[i] == 3 && at + w.durations[i] <= elapsed)
			{
				fightsEnded++;
			}
			if (at + w.durations[i] > elapsed)
			{
				status = w.phases[i];
				statusEnd = startedAt + at + w.durations[i];
				break;
			}
			at += w.durations[i];
		}
		uint fightsPerCycle = (uint)w.phases.FindAll(p => p == 3).Count;
		fightsEnded += elapsed / cycle * fightsPerCycle;
		for (; w.roundsSettled < fightsEnded; w.roundsSettled++)
		{
			int ours = 0, theirs = 0;
			for (int t = 0; t < w.hp.Count; t++)
			{
				if (t < 4) ours += w.hp[t]; else theirs += w.hp[t];
			}
			w.results.Add(theirs < ours ? 1 : 0);
		}
		return w;
	}

	// A town mission of the account: a build (phase 2) adds its experience to the tower, which
	// levels up at 1300 + 875 for each level past the first; a fight (phase 3) takes it from the
	// tower's HP and adds it to the town's attack score. A boost item from the bag adds its rate
	// (in percent) and is used up. Refused (null) in another phase, while the account's last
	// mission cools down, or for a boost item not in the bag.
	public uint[] TownMission(uint accountId, uint missionId, int chapterType, int tower, int exp, uint time, uint itemId, int rate)
	{
		byte status;
		uint statusEnd;
		War w = WarOf(accountId, out status, out statusEnd);
		Account a = Of(accountId);
		uint[] last;
		if (w == null || status != (chapterType == 0 ? 2 : 3) || w.missions.TryGetValue(accountId, out last) && last[0] > ServerTime
			|| itemId != 0 && a.bag.GetValueOrDefault(itemId) == 0)
		{
			return null;
		}
		if (itemId != 0)
		{
			a.bag[itemId]--;
			w.builds.Add(new[] { (uint)tower, itemId, (uint)rate });
		}
		int gain = exp * (100 + rate) / 100;
		if (chapterType == 0)
		{
			w.exp[tower] += (uint)gain;
			while (w.exp[tower] >= 1300 + 875 * (uint)(w.level[tower] - 1))
			{
				w.exp[tower] -= 1300 + 875 * (uint)(w.level[tower] - 1);
				w.level[tower]++;
			}
		}
		else
		{
			w.hp[tower] = (ushort)Math.Max(0, w.hp[tower] - gain);
			w.scores[tower % 4] += (uint)gain;
			w.scores[tower % 4 + 8]++;
		}
		return w.missions[accountId] = new[] { ServerTime + time, missionId, itemId };
	}

	// A fighter of a battle: its HP, attack and defence.
	public class Fighter
	{
		public int hp, atk, def;
	}

	// A battle between two sides: each turn every fighter still standing, the first side's first,
	// strikes the first of the other side still standing, for its attack less half that one's
	// defence (at least 1), until a side is down or 20 turns have passed; then the side with more HP
	// left wins. The strikes come back as turn, striker, struck and damage (the second side's
	// fighters numbered after the first's).
	public List<int[]> Fight(List<Fighter> first, List<Fighter> second, out bool firstWins)
	{
		List<Fighter> all = new List<Fighter>(first);
		all.AddRange(second);
		List<int[]> strikes = new List<int[]>();
		for (int turn = 1; turn <= 20 && first.Exists(f => f.hp > 0) && second.Exists(f => f.hp > 0); turn++)
		{
			for (int i = 0; i < all.Count; i++)
			{
				List<Fighter> foes = i < first.Count ? second : first;
				Fighter foe = foes.Find(f => f.hp > 0);
				if (all[i].hp <= 0 || foe == null)
				{
					continue;
				}
				int damage = Math.Max(1, all[i].atk - foe.def / 2);
				foe.hp = Math.Max(0, foe.hp - damage);
				strikes.Add(new[] { turn, i, all.IndexOf(foe), damage });
			}
		}
		int left = 0, right = 0;
		first.ForEach(f => left += f.hp);
		second.ForEach(f => right += f.hp);
		firstWins = !second.Exists(f => f.hp > 0) || first.Exists(f => f.hp > 0) && left > right;
		return strikes;
	}

	// What a PvP fight against a target brings: won, ten experience a level of the target's and a
	// tenth of its copper; lost, the target's level in experience and a twentieth of one's copper.
	public int[] PkPredict(uint accountId, uint target)
	{
		Account self = Of(accountId), other = Of(target);
		return new[] { 10 * other.level, (int)other.copper / 10, other.level, (int)self.copper / 20 };
	}

	// A PvP fight's end: the winner gets what the prediction said (and a win), the loser its loss.
	// The experience and copper come back.
	public int[] PvpResult(uint accountId, uint target, bool won)
	{
		Account self = Of(accountId);
		int[] p = PkPredict(accountId, target);
		int exp = won ? p[0] : p[2], copper = won ? p[1] : -p[3];
		self.exp += (uint)exp;
		self.copper = (uint)(self.copper + copper);
		self.pvpWins += won ? 1u : 0u;
		return new[] { exp, Math.Abs(copper) };
	}

	// The account's guild, and its members.
	public Guild GuildOf(uint accountId)
	{
		Account a = Of(accountId);
		return guilds.Find(x => x.id == a.guildId);
	}

	public List<Account> Members(Guild guild)
	{
		return accounts.FindAll(a => a.guildId == guild.id);
	}

	// Opens a commission of the guild's resource: its price comes from the guild's funds, and it
	// runs for its duration. Refused (false) when the funds are short.
	public bool StartGuildCommission(uint accountId, uint resourceId, uint price, uint duration)
	{
		Guild guild = GuildOf(accountId);
		if (guild.funds < price)
		{
			return false;
		}
		guild.funds -= price;
		guild.commissionEnds[resourceId] = ServerTime + duration;
		return true;
	}

	// A guild mission done: its state is 7 (done) and the answer 0; a mission above the guild's
	// level is refused (1).
	public byte GuildMission(uint accountId, uint missionId, uint requiredLevel)
	{
		Guild guild = GuildOf(accountId);
		if (requiredLevel > guild.level)
		{
			return 1;
		}
		guild.missions[missionId] = 7;
		return 0;
	}

	// The altar runs the effect for an hour and upgrades its buff; refused while one runs.
	public bool AltarBuff(uint accountId, byte effect)
	{
		Guild guild = GuildOf(accountId);
		if (guild.effectEnd > ServerTime || effect == 0)
		{
			return false;
		}
		guild.effectType = effect;
		guild.effectEnd = ServerTime + 3600;
		guild.buffs[(effect - 1) % 5]++;
		return true;
	}

	// The altar's effect stopped and its buffs back to none.
	public void AltarReset(uint accountId)
	{
		Guild guild = GuildOf(accountId);
		guild.effectType = guild.effectEnd = 0;
		guild.buffs = new int[5];
	}

	// A ranking of the accounts by one of their values, highest first (the friends' ranking, types
	// 5 and 7, holds the player and its friends): the page of pageSize that holds the given rank
	// (1 for 0), its first rank less one, and the player's own rank (0 when not ranked).
	public List<Account> Ranking(byte rankType, uint rank, uint accountId, int pageSize, out uint offset, out uint selfRank, out int total)
	{
		Account self = Of(accountId);
		List<Account> ranked = rankType == 5 || rankType == 7
			? accounts.FindAll(a => a == self || self.friends.Contains(a.nickname))
			: new List<Account>(accounts);
		int value = rankType < 5 ? rankType : 0;
		ranked.Sort((x, y) => y.rankValues[value].CompareTo(x.rankValues[value]));
		total = ranked.Count;
		selfRank = (uint)(ranked.IndexOf(self) + 1);
		offset = (uint)((Math.Max(rank, 1) - 1) / pageSize * pageSize);
		return ranked.GetRange((int)Math.Min(offset, total), (int)Math.Max(0, Math.Min(pageSize, total - offset)));
	}
}
