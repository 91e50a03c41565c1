using UnityEngine;

// The game's connection to its server: each request goes to the server stand-in, and each reply to
// the game's handler for it. Settings name the server's host; only this machine answers.
public class NetManager
{
	public Settings settings;
	public bool isNeedReconnect;
	public NetConnection connection = new NetConnection();
	public AccountReplyHandler accountReplies = new AccountReplyHandler();
	GameServer server;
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
		}
	}

	static ServerAvatarInfo Avatar(GameServer.Account account)
	{
		ServerAvatarInfo avatar = new ServerAvatarInfo();
		avatar.name = account.nickname;
		avatar.accountId = account.accountId;
		avatar.level = account.level;
		avatar.gold = account.gold;
		avatar.loginTotalDays = account.loginTotalDays;
		avatar.campFlag = account.campFlag;
		avatar.ownerFriendList.AddRange(account.friends);
		avatar.ownerMail.AddRange(account.mail);
		avatar.surveyMenuAnswer = account.surveyAnswered;
		avatar.ʊʌʋʋʋʍʌʍʋʌʍʋʋʍʌʌʊʊʌʊʊʊʌ = account.tutorialDone;
		Main.gUserData = Cards(account);
		Main.guestAcct = account.registered ? 1 : 0;
		return avatar;
	}

	// The account's partners and items, with the master data they stand for.
	static UserData Cards(GameServer.Account account)
	{
		UserData cards = new UserData();
		cards.isTutorialFinished = account.tutorialDone;
		foreach (GameServer.Card c in account.partners)
		{
			PartnerMst mst = Main.gGlobal.masterData.partnerMst.getDataByUid(c.tableUid);
			cards.partnerDict[c.uid] = new UserPartnerData(c.uid, mst, c.level, (int)c.state, c.favorite);
			if (!cards.collectedGroupIdList.Contains(mst.groupId))
			{
				cards.collectedGroupIdList.Add(mst.groupId);
			}
		}
		foreach (GameServer.Card c in account.items)
		{
			cards.itemDict[c.uid] = new UserItemData(c.uid, Main.gGlobal.masterData.collectItemMst.findCollectParam(c.tableUid), c.level, c.state, c.favorite);
			if (!cards.collectedItemUidList.Contains(c.tableUid))
			{
				cards.collectedItemUidList.Add(c.tableUid);
			}
		}
		return cards;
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
