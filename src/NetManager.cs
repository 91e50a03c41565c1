using System.Collections.Generic;
using UnityEngine;

// The game's connection to its server: each request goes to the server stand-in, and each reply to
// the game's handler for it. Settings name the server's host; only this machine answers.
public class NetManager
{
	public Settings settings;
	public bool isNeedReconnect;
	public NetConnection connection = new NetConnection();
	public AccountReplyHandler accountReplies = new AccountReplyHandler();
	public GameServer server;
	uint sessionId;

	public NetManager(Settings settings)
	{
		this.settings = settings;
		Reconnect();
	}

	public void Reconnect()
	{
		server = GameServer.Connect(settings.Host);
		isNeedReconnect = server == null;
		Main.gGlobal.NetworkState.IsConnected = server != null;
		if (server == null)
		{
			Logger.LogWarning("no server at " + settings.Host);
		}
	}

	bool Connected()
	{
		if (server == null)
		{
			Main.HideWaitingPanel();
		}
		return server != null;
	}

	public void Login(string loginName, string password)
	{
		if (!Connected())
		{
			return;
		}
		Main.gGlobal.LoginName = loginName;
		Main.gGlobal.Password = password;
		GameServer.Account account;
		ushort result = server.Login(loginName, password, out account);
		connection._onReceive_notifyLogin(result);
		if (account != null)
		{
			Main.gPlayerStatus = PLAYER_STATUS.InConnect;
			sessionId = account.accountId;
			connection._onReceive_notifyAvatarInfo_login(Avatar(account), server.ServerTime);
			TeamSync.Received();
			// A player in the tutorial starts it, the mails, friends and camp show, and a new
			// player's roles open the name panel, as the panels' wiring does at start.
			if (Main.gUIManager.init)
			{
				Main.gUIManager.panelTutorial.TutorialBeginning();
				if (Main.gPlayer.ownerMail.Count > 1)
				{
					Main.gUIManager.panelMailList._newMail();
				}
				if (Main.gPlayer.ownerFriendList.Count > 1)
				{
					Main.gUIManager.panelFriendList._FirendListInit();
				}
				if (Main.gPlayer.campFlag > 1)
				{
					Main.gUIManager.panelDayLoginRewardGO.SetActive(false);
					Main.gUIManager.panelDayLogin.Show(Main.gPlayer.campFlag, Main.gPlayer.campChangeTime, Main.gPlayer.campChangeRecoveryTime);
				}
			}
			Main.gGlobal.roleInfo = new List<string>(account.roles);
			if (Main.gUIManager.init && Main.gGlobal.roleInfo.Count > 1)
			{
				Main.gUIManager.PanelChangeName.Refresh();
				Main.gUIManager.PanelChangeNameGO.SetActive(true);
				Main.gUIManager.PanelChangeName.Show();
			}
			Guild();
		}
	}

	ServerAvatarInfo Avatar(GameServer.Account account)
	{
		ServerAvatarInfo avatar = new ServerAvatarInfo();
		avatar.name = account.nickname;
		avatar.accountId = account.accountId;
		avatar.level = account.level;
		avatar.gold = account.gold;
		avatar.copper = account.copper;
		avatar.loginTotalDays = account.loginTotalDays;
		avatar.campFlag = account.campFlag;
		avatar.ownerFriendList.AddRange(account.friends);
		account.friends.ForEach(f => avatar.dicBuddy[server.accounts.Find(a => a.nickname == f).accountId] = f);
		avatar.ownerMail.AddRange(account.mail);
		avatar.surveyMenuAnswer = account.surveyAnswered;
		avatar.guildId = account.guildId;
		avatar.account = account.loginName;
		avatar.tutorialStep = account.tutorialStep;
		avatar.hornor = account.honor;
		avatar.barrack = account.exp;
		avatar.treasure = account.nextExp;
		avatar.rmb = account.gem;
		avatar.bindGold = account.bindGold;
		avatar.commandTex = account.command;
		avatar.commandAdd = account.maxCommand;
		avatar.foodTex = account.food;
		avatar.foodAdd = account.maxFood;
		avatar.bindMoney = account.warMoney;
		avatar.friendInvNum = account.invites;
		avatar.stopWarTime = account.truceEnd;
		avatar.foodplace = account.foodNext;
		avatar.maxfood = account.foodFull;
		avatar.commandplace = account.commandNext;
		avatar.maxcommand = account.commandFull;
		avatar.foodRecover = account.food < account.maxFood ? 1u : 0u;
		avatar.commandRecover = account.command < account.maxCommand ? 1u : 0u;
		avatar.tutorialDone = account.tutorialDone;
		Main.gUserData = Cards(account);
		LineUps(avatar, account);
		Main.guestAcct = account.registered ? 1 : 0;
		Bag(account);
		return avatar;
	}

	// The account's line-ups, and the positions that its level opens.
	static void LineUps(Player player, GameServer.Account account)
	{
		foreach (KeyValuePair<uint, uint[]> team in account.teams)
		{
			TeamMemberMetaData lineUp = new TeamMemberMetaData { formation = account.formations[team.Key] };
			team.Value.CopyTo(lineUp.memberUids, 0);
			player.teams[team.Key] = lineUp;
		}
		player.openPositionCount = GameServer.OpenPositions(account.level);
		player.maxTeamCost = account.maxTeamCost;
	}

	// Creates the player's character with the general chosen; the reply names the player and
	// closes the name panel, or shows the refusal.
	public void CreateCharacter(string nickname, uint partnerUid)
	{
		if (Connected())
		{
			bool created = server.CreateCharacter(sessionId, nickname, partnerUid);
			Main.instance.StartCoroutine(Reply(() =>
			{
				if (!created)
				{
					Main.gUIManager.PanelChangeName.menuState = 0;
					Main.ShowPopUpBox(Main.gGlobal.texts.GetText("MSG_CHANGE_NAME_NAME_INPUT_WARNING"), 0, null);
					return;
				}
				Main.gPlayer.name = nickname;
				Main.gGlobal.roleInfo.Clear();
				Main.gUserData = Cards(server.Of(sessionId));
				Main.gUIManager.PanelChangeNameGO.SetActive(false);
			}));
		}
	}

	// The copper shop's goods (the guild war shop's too) with what the player has bought of each;
	// the copper shop then shows its own.
	public void SendGetCopperShopGoodsInfo(uint templateId)
	{
		GameServer.Account account = Connected() ? server.Of(sessionId) : null;
		if (account == null)
		{
			return;
		}
		List<CopperShopItem> goods = new List<CopperShopItem>();
		Main.mPlayerData.mCopperShopTable.Clear();
		foreach (GameServer.Goods g in server.copperShop)
		{
			CopperShopItem row = new CopperShopItem { id = g.id, itemId = g.itemId, itemNum = g.itemNum, name = g.name, icon = g.icon, description = g.description, costType = g.costType, costItemId = g.costItemId, price = g.price, limit = g.limit, saleEnd = g.saleEnd, costKindID = g.costKind };
			row.bought = account.copperBought.GetValueOrDefault(g.id);
			Main.gPlayer.copperShopBuyCounts[g.id] = row.bought;
			Main.mPlayerData.mCopperShopTable[g.id] = row;
			if (g.typeID == 0)
			{
				goods.Add(row);
			}
		}
		Main.instance.StartCoroutine(Reply(() =>
		{
			Main.HideWaitingPanel();
			Main.gUIManager.PanelCopperShop.ShowGoods(goods);
		}));
	}

	// Buys a copper shop row; the reply brings the wallet and the bag, closes the popup and shows
	// the goods again, or the refusal.
	public void BuyShopItem(uint id)
	{
		if (!Connected())
		{
			return;
		}
		byte result = server.BuyGoods(sessionId, id);
		GameServer.Account account = server.Of(sessionId);
		Main.instance.StartCoroutine(Reply(() =>
		{
			Main.gUIManager.dataScript.HidePanel();
			if (result != GameServer.SYSTEM_SHOP_SUCCESS)
			{
				Main.ShowPopUpBox(Main.gGlobal.texts.GetText("MSG_GUILD_PAGE_DESC_MODIFY_BUTTON"), 0, null);
				return;
			}
			Main.gPlayer.gold = account.gold;
			Bag(account);
			SendGetCopperShopGoodsInfo(0);
		}));
	}

	// Another player's profile for the friend detail, with its picture as its avatar; its contest
	// button is open for the player's friends.
	public void FriendInfo(uint accountId)
	{
		GameServer.Account target = Connected() ? server.Of(accountId) : null;
		if (target != null)
		{
			GameServer.Guild guild = server.guilds.Find(g => g.id == target.guildId);
			PlayerFriendInfo info = new PlayerFriendInfo { playerID = accountId, mAvatar = accountId, avatar = accountId, friendName = target.nickname, contestPoint = target.honor, partnerName = guild == null ? "" : guild.name, friendLvStr = target.level, dateTime = target.lastLogin };
			info.CanPKThisRonew = server.Of(sessionId).friends.Contains(target.nickname);
			Main.gGlobal.avatars[accountId] = new AvatarInfo { accountId = accountId, name = target.nickname, atlasFilename = target.picture };
			Main.instance.StartCoroutine(Reply(() => Main.gUIManager.panelFriendDetail.setFriendDetail(info)));
		}
	}

	// The tutorial's step reached, and its end, kept at the server.
	public void SaveTutorialStep(uint step)
	{
		if (Connected())
		{
			server.Of(sessionId).tutorialStep = step;
		}
	}

	public void FinishTutorial()
	{
		if (Connected())
		{
			server.Of(sessionId).tutorialDone = true;
		}
	}

	// Locks or unlocks a partner; the reply sets its lock in the player's store.
	public void LockPartner(uint uid, bool locked)
	{
		if (Connected() && server.LockPartner(sessionId, uid, locked))
		{
			Main.instance.StartCoroutine(Reply(() => Main.gUserData.partnerDict[uid].lockState = locked ? 1 : 0));
		}
	}

	// Saves a line-up; the reply brings the account's line-ups again and tells the screens, or the
	// refusal.
	public void SaveTeam(byte team, uint[] members, uint formation)
	{
		if (Connected())
		{
			bool saved = server.SaveTeam(sessionId, team, members, formation);
			Main.instance.StartCoroutine(Reply(() =>
			{
				if (!saved)
				{
					Main.ShowPopUpBox(Main.gGlobal.texts.GetText("MSG_FORMATION_SAVE_REFUSED"), 0, null);
					return;
				}
				LineUps(Main.gPlayer, server.Of(sessionId));
				TeamMemberMetaData.Changed(team, 1);
				TeamSync.Received();
			}));
		}
	}

	// The account's partners and items, with the master data they stand for.
	static UserData Cards(GameServer.Account account)
	{
		UserData cards = new UserData();
		cards.isTutorialFinished = account.tutorialDone;
		foreach (GameServer.Card c in account.partners)
		{
			PartnerMst mst = Main.gGlobal.masterData.partnerMst.getDataByUid(c.tableUid);
			cards.partnerDict[c.uid] = new UserPartnerData(c.uid, mst, c.level, (int)c.state, c.favorite) { cardIntensify = c.intensify };
			if (!cards.collectedGroupIdList.Contains(mst.groupId))
			{
				cards.collectedGroupIdList.Add(mst.groupId);
			}
		}
		foreach (GameServer.Card c in account.items)
		{
			UserItemData item = cards.itemDict[c.uid] = new UserItemData(c.uid, Main.gGlobal.masterData.collectItemMst.findCollectParam(c.tableUid), c.level, c.state, c.favorite);
			uint[] enchants = new uint[5];
			c.enchants.CopyTo(enchants, 0);
			item.enchant1 = enchants[0];
			item.enchant2 = enchants[1];
			item.enchant3 = enchants[2];
			item.enchant4 = enchants[3];
			item.enchant5 = enchants[4];
			if (!cards.collectedItemUidList.Contains(c.tableUid))
			{
				cards.collectedItemUidList.Add(c.tableUid);
			}
		}
		return cards;
	}

	// A page of a ranking, five a page; the first row is the player's own. Its rows' pictures go
	// to the peer infos, and the reply to the rankings panel.
	public void RequestRankList(byte rankType, uint rank)
	{
		if (!Connected())
		{
			return;
		}
		uint offset, selfRank;
		int total;
		List<GameServer.Account> page = server.Ranking(rankType, rank, Main.gPlayer.accountId, 5, out offset, out selfRank, out total);
		RankingListData data = new RankingListData { recordNum = (uint)total };
		page.Insert(0, server.Of(Main.gPlayer.accountId));
		foreach (GameServer.Account a in page)
		{
			RankingUserInfo row = rankType == 5 || rankType == 7 ? (RankingUserInfo)new FriendRankingItem() : new RankingItem();
			row.playerName = a.nickname;
			row.userUid = a.accountId;
			row.guildId = a.guildId;
			row.playerTotalMarkPoint = a.rankValues[0];
			row.playerMaxLoveLevel = a.rankValues[1];
			row.playerTotalDateCount = a.rankValues[2];
			row.playerMaxCharBaseStat = a.rankValues[3];
			row.guildLv = a.rankValues[4];
			data.rows.Add(row);
			Main.gGlobal.peerInfoArray.peers[a.accountId] = new UserPeerInfo { thumbnailImageUrl = a.picture };
		}
		Main.gUIManager.panelRankList.SetRankType(rankType, selfRank, server.ServerTime, offset, (uint)total, data, server.ServerTime);
	}

	// An enhance of the player's partner (kind 0) or item (kind 1) by materials of its kind: the
	// server's card replaces the player's, the materials leave the player's store, and the enhance
	// screen shows the result, the bar filling by the experience gained. The reply comes on the
	// next frame, as over a network.
	public void SendRequestIntensifyWrok(uint uid, int kind, List<uint> materials)
	{
		if (!Connected())
		{
			return;
		}
		int gained;
		GameServer.Card card = server.Enhance(sessionId, uid, kind, new List<uint>(materials), out gained);
		Main.instance.StartCoroutine(Reply(() =>
		{
			if (card != null)
			{
				materials.ForEach(m => { Main.gUserData.partnerDict.Remove(m); Main.gUserData.itemDict.Remove(m); });
			}
			Enhanced(card, kind, gained);
		}));
	}

	static System.Collections.IEnumerator Reply(System.Action reply)
	{
		yield return null;
		reply();
	}

	// Rebirth into the partner's next card, awakening into its grown card, each for the cost that
	// the enhance screen shows.
	public void SendRequestReborn(uint uid)
	{
		if (Connected())
		{
			GameServer.Card card = server.Rebirth(sessionId, uid, Main.gUserData.partnerDict[uid].mst.next_id, (uint)Main.gUIManager.panelIntensity.enhanceCost);
			Main.instance.StartCoroutine(Reply(() => Enhanced(card, 0, 0)));
		}
	}

	public void SendRequestAwaken(uint uid)
	{
		if (Connected())
		{
			GameServer.Card card = server.Rebirth(sessionId, uid, Main.gUserData.partnerDict[uid].mst.grow, (uint)Main.gUIManager.panelIntensity.enhanceCost);
			Main.instance.StartCoroutine(Reply(() => Enhanced(card, 0, 0)));
		}
	}

	void Enhanced(GameServer.Card card, int kind, int gained)
	{
		if (card == null)
		{
			Main.HideWaitingPanel();
			Main.ErrorMsg(Main.gGlobal.texts.GetText("MSG_INTENSIFY_REFUSED"), 0, null);
			return;
		}
		Main.gPlayer.copper = server.Of(sessionId).copper;
		if (kind == 0)
		{
			UserPartnerData old = Main.gUserData.partnerDict[card.uid];
			UserPartnerData now = new UserPartnerData(card.uid, Main.gGlobal.masterData.partnerMst.getDataByUid(card.tableUid), card.level, old.lockState, old.favorite) { exp = card.exp, cardIntensify = card.intensify };
			Main.gUserData.partnerDict[card.uid] = now;
			Main.gUIManager.panelIntensity.OnIntensifyResult(now, null, new NPartner(old.level, old.atk, old.def, old.hp), new NPartner(now.level, now.atk, now.def, now.hp), gained * 100f / now.nextExp);
		}
		else
		{
			UserItemData old = Main.gUserData.itemDict[card.uid];
			UserItemData now = new UserItemData(card.uid, old.config, card.level, old.equippedPartnerUid, old.favorite) { exp = card.exp };
			Main.gUserData.itemDict[card.uid] = now;
			Main.gUIManager.panelIntensity.OnIntensifyResult(null, now, new NPartner(old.level, old.atk, old.def, old.hp), new NPartner(now.level, now.atk, now.def, now.hp), gained * 100f / now.nextExp);
		}
	}

	// The player's bag of used-up items (one with none left is not in it), and the charge shop's
	// rows (named by their items).
	void Bag(GameServer.Account account)
	{
		Main.mPlayerData.itemTable.Clear();
		foreach (KeyValuePair<uint, uint> item in account.bag)
		{
			if (item.Value == 0)
			{
				continue;
			}
			uint[] place = account.places.GetValueOrDefault(item.Key, new uint[2]);
			Main.mPlayerData.itemTable[item.Key] = new PlayerItem { id = item.Key, count = item.Value, bagType = place[0], slotType = place[1] };
		}
		foreach (uint[] row in server.chargeShop)
		{
			CashItemData item = Main.gGlobal.GetItem(row[1]);
			Main.mPlayerData.chargeShopTable[row[0]] = new ChargeShopData { id = row[0], itemId = row[1], price = row[2], name = item.Name, icon = item.Icon };
		}
	}

	// The commission requests: start (for the commission's time, rewarding its least reward),
	// speed-up, claim and stop. The server's update, or its refusal, comes on the next frame: the
	// update to the handlers of its registered id, with the player's copper and bag as they are.
	public void StartCommission(uint missionID, List<uint> cards, byte slot)
	{
		cCommission_Data row = Main.gGlobal.commissionTable.GetData(missionID);
		if (Connected())
		{
			Commission(server.StartCommission(sessionId, missionID, slot, cards, row.CDTime, row.RewardMin));
		}
	}

	public void SpeedUpCommission(uint missionID)
	{
		if (Connected())
		{
			Commission(server.SpeedUpCommission(sessionId, missionID));
		}
	}

	public void ClaimCommission(uint missionID)
	{
		if (Connected())
		{
			Commission(server.ClaimCommission(sessionId, missionID));
		}
	}

	public void StopCommission(uint missionID)
	{
		if (Connected())
		{
			Commission(server.StopCommission(sessionId, missionID));
		}
	}

	// The player's guild from the server: its record, each member's post and values (as the
	// member updates apply them), and the guild pages.
	public void RequestGuildInfo()
	{
		if (Connected() && sessionId != 0)
		{
			Guild();
		}
	}

	void Guild()
	{
		GameServer.Guild guild = server.GuildOf(sessionId);
		if (guild == null)
		{
			return;
		}
		GuildInfo info = Main.mPlayerData.myGuild ?? (Main.mPlayerData.myGuild = new GuildInfo());
		info.id = guild.id;
		info.name = guild.name;
		info.level = guild.level;
		info.funds = guild.funds;
		info.commissionResource = guild.commissionResource;
		info.commissionEnds = new Dictionary<uint, uint>(guild.commissionEnds);
		info.missions.Clear();
		foreach (KeyValuePair<uint, byte> mission in guild.missions)
		{
			info.missions[mission.Key] = new MissionState { status = mission.Value };
		}
		info.effectType = guild.effectType;
		info.effectEnd = guild.effectEnd;
		info.buffStateA = guild.buffs[0];
		info.buffStateB = guild.buffs[1];
		info.buffStateC = guild.buffs[2];
		info.buffStateD = guild.buffs[3];
		info.buffStateE = guild.buffs[4];
		foreach (GameServer.Account a in server.Members(guild))
		{
			GuildMember member = info.members.Find(m => m.Id == a.accountId);
			if (member == null)
			{
				info.members.Add(member = new GuildMember { Id = a.accountId, Name = a.nickname });
			}
			member.UpdatePost((byte)(a.loginName == guild.leader ? GuildPosition.Leader : a.loginName == guild.assistant ? GuildPosition.Assistant : GuildPosition.Member));
			member.UpdateContribution(a.contribution);
			member.UpdateResource(a.guildResource, a.totalResource);
		}
		Main.gUIManager.panelGuild.ShowGuild(info);
	}

	// The war of the player's guild from the server, as it stands now; the reply, a frame later,
	// brings the war's players, strongholds, rounds and board (or only ends the wait, for a guild
	// at no war), the attacking page's events (the two guilds, their main towns' levels, the phase's
	// end), starts the war's popup when its
	// fight begins, and applies the state to the war's page, which asks again at its next update.
	public void GetGuildWarInfo()
	{
		byte status = 0;
		uint statusEnd = 0;
		GameServer.War war = Connected() ? server.WarOf(sessionId, out status, out statusEnd) : null;
		if (war == null)
		{
			Main.instance.StartCoroutine(Reply(Main.HideWaitingPanel));
			return;
		}
		uint now = server.ServerTime;
		Main.instance.StartCoroutine(Reply(() =>
		{
			Main.HideWaitingPanel();
			War(war, status, statusEnd, now);
		}));
	}

	// The war's state on the client: its players, the player's lane, build deadline and rounds, its
	// strongholds, board, shop, info lists and the attacking page's events; the war's start popup
	// when its fight begins; then the war's page takes the phase, towers and fronts.
	void War(GameServer.War war, byte status, uint statusEnd, uint now)
	{
		GameServer.Account self = server.Of(sessionId);
		Player player = Main.gPlayer;
		player.GuildName = server.GuildOf(sessionId).name;
		Main.gGlobal.PlayerPool.Clear();
		foreach (KeyValuePair<uint, int[]> p in war.players)
		{
			Main.gGlobal.PlayerPool[p.Key] = new cOtherPlayerData { UserGuildWarSide = p.Value[0], UserGuildWarFaction = p.Value[1], UserGuildWarTowerSlot = p.Value[2], UserName = server.Of(p.Key).nickname };
		}
		int[] mine;
		player.buildFront = war.players.TryGetValue(self.accountId, out mine) ? mine[2] : 0;
		player.buildDeadline = status == 2 ? statusEnd : 0;
		player.PopupShow = war.results.Count;
		player.PopupHide = ulong.Parse("0" + string.Concat(war.results));
		uint[] h = war.held.ToArray();
		player.m_MyGuildInfo = new MyGuildInfo { m_iWarStartTime = statusEnd, m_u32OwnAchievement = h[0], m_u32OwnLuCastle = h[1], m_u32OwnBadCastle = h[2],
			m_u32OwnGuildEventField = h[3], m_u32OwnMineWoodSupportFort = h[4], m_u32OwnMineWoodFort = h[5], m_u32OwnMineOreSupportFort = h[6],
			m_u32OwnMineOreFort = h[7], m_u32OwnChampionSeat = h[8], m_u32OwnFinalChampionSeat = h[9] };
		StrongHolds.m_iMaxOccupyCount = war.slotPoints.Count;
		StrongHolds.m_u32SlotPoint = war.slotPoints.ToArray();
		StrongHolds.m_u32MaxPoint = 0;
		war.slotPoints.ForEach(p => StrongHolds.m_u32MaxPoint += p);
		Main.gUIManager.pageGuildWarMsg.UpdateBBS(0, war.times, war.writers.ConvertAll(w => server.Find(w).nickname), war.texts);
		PanelGuildWar page = Main.gUIManager.panelGuildWar;
		if (status == 3 && page.GuildWarState != PanelGuildWar.GW_STATE.GW_STATE_FIGHT && GuildWarNotice.WarStarted != null)
		{
			GuildWarNotice.WarStarted(now);
		}
		uint[] mission;
		if (war.missions.TryGetValue(self.accountId, out mission))
		{
			becareBuildTIME = mission[0];
			becareStrongholdId = mission[1];
			becareMissionId = mission[2];
		}
		page.TowerVSScore = new List<uint>(war.scores);
		page.GuildWarUpdate(status, statusEnd, now + 10, new List<ushort>(war.level), new List<ushort>(war.hp), new List<uint>(war.exp), new List<int>(war.fronts), war.enemy);
		Dradenia.Network.GWShopData shop = new Dradenia.Network.GWShopData();
		foreach (GameServer.Goods g in server.copperShop.FindAll(g => g.typeID != 0))
		{
			ChargeShopData row = new ChargeShopData { id = g.id, itemId = g.itemId, itemNum = g.itemNum, name = g.name, icon = g.icon, description = g.description, costType = g.costType, costItemId = g.costItemId, price = g.price, limit = g.limit, saleEnd = g.saleEnd, typeID = g.typeID };
			Main.mPlayerData.mCopperShopTable[g.id] = row;
			shop.goods.Add(row);
		}
		Main.gGlobal.gWShopData = shop;
		PanelGuildWarMainPopup popup = Main.gUIManager.panelGuildWarMainPopup;
		popup.InitProduct(shop);
		popup.SetInfo_Build(war.builds.ConvertAll(b => b[0]), war.builds.ConvertAll(b => b[1]), war.builds.ConvertAll(b => (int)b[2]));
		List<GameServer.Account> members = war.ranks.ConvertAll(r => server.Find(r[0]));
		popup.SetInfo_Fight(war.ranks.ConvertAll(r => ushort.Parse(r[1])), members.ConvertAll(a => a.nickname), members.ConvertAll(a => (int)a.accountId),
			war.ranks.ConvertAll(r => int.Parse(r[2])), war.ranks.ConvertAll(r => int.Parse(r[3])), war.ranks.ConvertAll(r => int.Parse(r[4])), war.ranks.ConvertAll(r => int.Parse(r[5])), members.ConvertAll(a => a.level));
		PageGuildAttacking attacking = page.GetComponentsInChildren<PageGuildAttacking>(true)[0];
		attacking.Event_Occupy_Attack_Name(player.GuildName);
		attacking.Event_War_Defend_Name(war.enemy);
		attacking.Event_Attack_Level(war.level[0]);
		attacking.Event_Occupy_Defend_Point(war.level[4]);
		attacking.Event_Execute_War_RemainTime(statusEnd);
		attacking.UpdateAttackDefendRatio();
	}

	// The guild war's session: the end of the player's town mission's cooldown, that mission and
	// its boost item; whether fight missions start without asking (1); the player.
	public uint becareBuildTIME, becareStrongholdId, becareMissionId;
	public int LimitEdition;
	public bool bCompleteTutorial { get { return Main.gUserData.isTutorialFinished; } }
	public Player selfInfo { get { return Main.gPlayer; } }

	// A town mission with its boost item (0 for none), for its town's phase, tower, experience (a
	// fight's is negative: the strike) and cooldown and the item's rate; the reply, a frame later,
	// brings the war, the bag and the mission's cooldown, and shows the town's missions again, or
	// the refusal.
	public void SendTownMission(uint missionID, uint itemID)
	{
		MissionData mission = Main.gGlobal.GuildWarMissions.GetMission(missionID);
		HonorChapterData town = Main.gGlobal.GuildWarConfigPage.GetChapter(mission.chapter);
		CashItemData item = Main.gGlobal.GetItem(itemID);
		int tower = town.Team == 1 ? (int)town.MapID : (int)town.MapID + 4;
		uint[] done = Connected() ? server.TownMission(sessionId, missionID, town.ChapterType, tower, System.Math.Abs(mission.missionEXP), mission.missionTime, item == null ? 0 : itemID, item == null ? 0 : System.Math.Abs(item.effectValue)) : null;
		byte status = 0;
		uint statusEnd = 0;
		GameServer.War war = done == null ? null : server.WarOf(sessionId, out status, out statusEnd);
		uint now = server.ServerTime;
		Main.instance.StartCoroutine(Reply(() =>
		{
			Main.HideWaitingPanel();
			// The war page, hidden while a fight mission's request was pending, shows again.
			Main.gUIManager.guildWarPanelVisible = true;
			if (done == null)
			{
				Main.ShowPopUpBox(Main.gGlobal.texts.GetText("MSG_GUILDWAR_TOWN_MISSION_REFUSED"), 0, null);
				return;
			}
			Bag(server.Of(sessionId));
			War(war, status, statusEnd, now);
			Main.gUIManager.panelGuildWarMainPopup.MissionEnd(missionID);
		}));
	}

	// A battle of the player's main line-up (with a helper's leader, when one is asked) against
	// another account's, in a mode: each unit's HP, attack and defence come from its card at its
	// level; the server stand-in fights it; the reply, a frame later, plays it in the battle scene,
	// opened by the two leaders' duel, and ends on its result.
	public void RequestBattle(uint opponent, byte mode, uint helper)
	{
		if (!Connected())
		{
			return;
		}
		GameServer.Account self = server.Of(sessionId), other = server.Of(opponent);
		List<GameServer.Card> ours = Team(self), theirs = Team(other), helpers = helper != 0 ? Team(server.Of(helper)) : null;
		// A side with no line-up can't fight: the server refuses it.
		if (ours.Count == 0 || theirs.Count == 0 || helpers != null && helpers.Count == 0)
		{
			Main.instance.StartCoroutine(Reply(() =>
			{
				Main.gUIManager.isInputEnabled = true;
				Main.ShowPopUpBox(Main.gGlobal.texts.GetText("MSG_BATTLE_REFUSED"), 0, null);
			}));
			return;
		}
		uint helperCard = 0;
		if (helper != 0)
		{
			GameServer.Card lead = helpers[0];
			ours.Add(lead);
			helperCard = lead.tableUid;
		}
		List<GameServer.Fighter> left = ours.ConvertAll(Fighter), right = theirs.ConvertAll(Fighter);
		List<int> startHP = left.ConvertAll(f => f.hp);
		startHP.AddRange(right.ConvertAll(f => f.hp));
		bool won;
		List<int[]> strikes = server.Fight(left, right, out won);
		NetList units = new NetList(), attributes = new NetList(), waves = new NetList();
		List<GameServer.Card> all = new List<GameServer.Card>(ours);
		all.AddRange(theirs);
		for (int i = 0; i < all.Count; i++)
		{
			uint unitId = (uint)(i < ours.Count ? i : 9 + i - ours.Count);
			PartnerMst mst = Main.gGlobal.masterData.partnerMst.getDataByUid(all[i].tableUid);
			units.Add(new UnitInfo { UserId = i < ours.Count ? self.accountId : other.accountId, HP = (uint)startHP[i], MaxHp = (uint)startHP[i], StartHp = (uint)startHP[i], UnitId = unitId, EquipWeapon = all[i].tableUid, TitleId = (uint)all[i].level, ModelId = (uint)mst.armyType });
			// MAXHP marks the side, as the unit's place: 9 and up the opponent's.
			attributes.Add(new ArmyAttribute { MAXHP = (int)unitId, SKILLPOWER = all[i].tableUid });
		}
		int received = 0, giving = 0, firstKill = 0;
		int[] hp = startHP.ToArray();
		foreach (int[] s in strikes)
		{
			waves.Add(new ResultWaves { Turn = s[0], SkillActivator = s[1], ActorId = s[1], BeAttackeds = new List<int> { s[2] }, Damages = new List<int> { -s[3] }, BuffWaves = new List<uint> { 0 }, StatusWaves = new List<uint> { 0 }, Rounds = new List<int> { s[0] }, Actions = new List<int> { 1 } });
			if (s[2] < ours.Count) received += s[3]; else giving += s[3];
			hp[s[2]] = System.Math.Max(0, hp[s[2]] - s[3]);
			if (hp[s[2]] == 0 && firstKill == 0)
			{
				firstKill = s[0];
			}
		}
		int ourLeft = 0, ourAll = 0;
		for (int i = 0; i < ours.Count; i++)
		{
			ourLeft += hp[i];
			ourAll += startHP[i];
		}
		Result result = new Result { isWin = won, opp = theirs[0].tableUid, received = (uint)received, giving = (uint)giving, openKillTurn = (uint)firstKill, rank = won ? 5 * ourLeft / ourAll : 0 };
		if (mode == (byte)BattleDefine.BattleType.BATTLE_TYPE_PVP)
		{
			int[] reward = server.PvpResult(sessionId, opponent, won);
			result.exp = (uint)reward[0];
			result.coin = (uint)reward[1];
			Main.gPlayer.copper = self.copper;
			Main.gPlayer.barrack = self.exp;
		}
		Main.gGlobal.duels.duels[ours[0].tableUid] = Duelist(self, ours[0], won);
		Main.gGlobal.duels.duels[theirs[0].tableUid] = Duelist(other, theirs[0], !won);
		List<BattleAttakAction> duels = new List<BattleAttakAction> { new BattleAttakAction { targetDown = (int)ours[0].tableUid, actorDown = (int)theirs[0].tableUid, rncontainer = won ? 1 : 0, mapBattleTurn = 1 } };
		Main.instance.StartCoroutine(Reply(() => Main.gUIManager.battleScene.ShowBattle(mode, units, attributes, waves, duels, other.nickname, (uint)other.level, helper, helperCard, result)));
	}

	// What a PvP fight against a player would bring; the reply, a frame later, matches the player as
	// the opponent and opens the prediction popup for a PvP fight against it.
	public void PkPredict(uint target)
	{
		GameServer.Account other = Connected() ? server.Of(target) : null;
		if (other == null)
		{
			return;
		}
		int[] p = server.PkPredict(sessionId, target);
		PkPredictInfo info = new PkPredictInfo { wonExp = p[0], wonCoin = p[1], lostExp = p[2], lostCoin = p[3], nickname = other.nickname, renown = other.honor, showId = target };
		Main.instance.StartCoroutine(Reply(() =>
		{
			Main.player.match_id = target;
			Main.gGlobal.playerData.matches[target] = new CMatchPvp { id = target, wins = other.pvpWins };
			PanelPKpredict panel = Main.gUIManager.panelPKPredict;
			panel.gameObject.SetActive(true);
			panel.pvpPreviewInfo(BattleDefine.BattleType.BATTLE_TYPE_PVP, target);
			panel.btnFrontLoad(info);
			panel.startAnimForkPopPanel();
		}));
	}

	// An account's main line-up, its partners in their positions.
	List<GameServer.Card> Team(GameServer.Account account)
	{
		List<GameServer.Card> team = new List<GameServer.Card>();
		foreach (uint uid in account.teams.GetValueOrDefault(0u, new uint[0]))
		{
			GameServer.Card card = account.partners.Find(p => p.uid == uid);
			if (card != null)
			{
				team.Add(card);
			}
		}
		return team;
	}

	// A card as a fighter: its HP, attack and defence at its level.
	static GameServer.Fighter Fighter(GameServer.Card card)
	{
		PartnerMst mst = Main.gGlobal.masterData.partnerMst.getDataByUid(card.tableUid);
		return new GameServer.Fighter { hp = mst.baseHp + mst.growHp * (card.level - 1), atk = mst.baseAtk + mst.growAtk * (card.level - 1), def = mst.baseDef + mst.growDef * (card.level - 1) };
	}

	// A battle's leader as its duel and result show it: the player's name, its card's level and
	// picture, its wins, and what it says when the player wins or loses against it.
	static PlayerDuel Duelist(GameServer.Account account, GameServer.Card card, bool wins)
	{
		PartnerMst mst = Main.gGlobal.masterData.partnerMst.getDataByUid(card.tableUid);
		return new PlayerDuel { card = new UserPartnerData(card.uid, mst, card.level, (int)card.state, card.favorite), name = account.nickname, fakename = mst.name, level = "Lv " + card.level, count = wins ? "1" : "0", imgPath = mst.imageName, winLine = mst.name + ": " + Main.gGlobal.texts.GetText("MSG_BATTLE_DUEL_WIN"), loseLine = mst.name + ": " + Main.gGlobal.texts.GetText("MSG_BATTLE_DUEL_LOSE") };
	}

	// A member's team, from the war's ranking: its player's profile.
	public void RequestTeamInfo(uint team, int page)
	{
		FriendInfo(team);
	}

	// Leaving the guild war's channel, and coming back to it, connect again.
	public void SwitchChannel_GuildWarOut() { Reconnect(); }
	public void ReconnectGuildWar() { Reconnect(); }

	// The guild's requests: a commission box opened (for its price and duration), a mission done,
	// the altar's effect or its reset. The reply, a frame later, is the guild again.
	public void StartGuildCommission(uint resourceID)
	{
		GuildCommissionResourceData row = Main.gGlobal.commissionResourceDict[resourceID];
		if (Connected())
		{
			bool done = server.StartGuildCommission(sessionId, resourceID, row.price, row.duration);
			GuildReply(done ? null : "MSG_GUILD_PAGE_LEVEL_UP_LEVEL_UP_REPLY_2");
		}
	}

	public void GuildMission(uint missionID)
	{
		if (Connected())
		{
			byte status = server.GuildMission(sessionId, missionID, Main.gGlobal.DataManager.GuildMissionParams.GetMission(missionID).requireGuildLevel);
			GameServer.Guild guild = server.GuildOf(sessionId);
			Main.instance.StartCoroutine(Reply(() =>
			{
				Guild();
				Main.gUIManager.pageMission.UpdateGuildMissionInMain(guild.level, missionID, server.ServerTime, 0, status);
			}));
		}
	}

	public void AltarBuff(byte effect)
	{
		if (Connected())
		{
			GuildReply(server.AltarBuff(sessionId, effect) ? null : "MSG_GUILD_PAGE_ALTAR_BUFF_REFUSED");
		}
	}

	public void AltarReset()
	{
		if (Connected())
		{
			server.AltarReset(sessionId);
			GuildReply(null);
		}
	}

	void GuildReply(string refusal)
	{
		Main.instance.StartCoroutine(Reply(() =>
		{
			Main.HideWaitingPanel();
			Guild();
			if (refusal != null)
			{
				Main.ShowPopUpBox(Main.gGlobal.texts.GetText(refusal), 0, null);
			}
		}));
	}

	// The player's running commissions again; the page then shows its slots and any that ended.
	public void ReqGet()
	{
		if (!Connected())
		{
			return;
		}
		List<byte[]> updates = server.CommissionState(sessionId);
		Main.instance.StartCoroutine(Reply(() =>
		{
			Main.HideWaitingPanel();
			updates.ForEach(update => Deliver(RPCdefs.RPC_RTPCommission_UP_STATE, update));
			// The slots open by the player's level, whether or not one runs.
			Main.gUIManager.panelCommission.StateCheck();
			Main.gUIManager.panelCommission.CheckComplete(2);
		}));
	}

	void Commission(byte[] update)
	{
		Main.instance.StartCoroutine(Reply(() =>
		{
			Main.HideWaitingPanel();
			GameServer.Account account = server.Of(sessionId);
			Main.gPlayer.copper = account.copper;
			Bag(account);
			if (update == null)
			{
				Main.ErrorMsg(Main.gGlobal.texts.GetText("MSG_COMMISSION_REFUSED"), 0, null);
				return;
			}
			Deliver(RPCdefs.RPC_RTPCommission_UP_STATE, update);
		}));
	}

	static void Deliver(RPCdefs id, byte[] body)
	{
		if (Main.gGlobal.rpcManagerTable.ContainsKey((ushort)id))
		{
			foreach (PersistantBehaviour handler in Object.FindObjectsOfType(typeof(PersistantBehaviour)))
			{
				handler.RecieveRPC((ushort)id, new tNetStreamData(body));
			}
		}
	}

	public Player loggedInUser { get { return Main.gPlayer; } }
	public Player user { get { return Main.gPlayer; } }

	// The survey's answers: each picked answer's id, its page and the text typed with it.
	public void PostSurveyComplete(System.Collections.Generic.List<uint> answerIds, System.Collections.Generic.List<ushort> pages, System.Collections.Generic.List<string> texts)
	{
		if (Connected())
		{
			Main.gPlayer.surveyMenuAnswer = server.PostSurvey(Main.gPlayer.accountId, answerIds, pages, texts);
			Main.HideWaitingPanel();
		}
	}

	public void RegisterAccount(string loginName, string password, string nickname)
	{
		if (Connected())
		{
			accountReplies.OnRegisterAccountResult(sessionId, server.CreateAccount(loginName, password, nickname), 0);
		}
	}

	// The system panel's requests; their replies go to the panel.
	public void RegisterGuest()
	{
		if (Connected())
		{
			Main.gUIManager.panelSystemSetting.Si_register_Success(server.RegisterGuest(Main.gPlayer.accountId));
		}
	}

	public void CheckLogin(string loginName, string password)
	{
		if (Connected())
		{
			Main.gUIManager.panelSystemSetting.Login_Success(server.CheckLogin(loginName, password));
		}
	}

	public void BuyItem(uint price)
	{
		if (Connected())
		{
			Main.gUIManager.panelSystemSetting.Si_shop_buy_item_Success(server.BuyItem(Main.gPlayer.accountId, price));
		}
	}
}
