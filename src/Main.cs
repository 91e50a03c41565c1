using UnityEngine;

// The first scene's behaviour, and the static hub that the scripts call as Main.*.
public class Main : MonoBehaviour
{
	public static Main instance;
	public static UIManager gUIManager;
	public static GameObject currentPanel;
	public static Player gPlayer;
	public static Global gGlobal;
	public static Global gameData { get { return gGlobal; } }
	// The player under the player detail's names, and the server's.
	public static Player gPlayerInfo { get { return gPlayer; } }
	public static Player player { get { return gPlayer; } }
	public static string GetStringById(string key) { return gGlobal.texts.GetText(key); }
	public static Player UserPlayer { get { return gPlayer; } }
	public static SkillTable SkillTable { get { return gGlobal.skillTable; } }
	// The shops' names for the player, the player's store, the connection and the clock.
	public static Player USER_PROFILE { get { return gPlayer; } }
	// The tutorial's names: its saved step (the player), and a panel or dialog it opens by type.
	public static Player tutorialData { get { return gPlayer; } }
	public static bool isDailyRewardPopupWait;
	public static void ShowPanel(int type, string message) { ShowWaitingPanel(type, message); }
	public static void ShowDialog(int type, string message) { ShowWaitingPanel(type, message); }
	public static PlayerData mDataCenter { get { return mPlayerData; } }
	public static PlayerData gShopData { get { return mPlayerData; } }
	public static NetManager networkManager { get { return netManager; } }
	public static System.DateTime GetFakeServerTime() { return CurrentDateTime(); }
	public static string CoolDownSec2String(uint seconds) { return SecondToTimeString(seconds); }

	// Opens a menu tab: the shop's sale confirm goes back to the shop's tab (8).
	public static void SwitchTabPanel(int tab, string message)
	{
		gUIManager.ShowPanel(gUIManager.panelCopperShopGO);
	}
	public static string ServerName { get { return netManager.settings.Host; } }
	public static Global gState { get { return gGlobal; } }
	public static NetManager netManager;
	public static NetManager gSession { get { return netManager; } }
	public static NetManager session { get { return netManager; } }
	public static UserData gUserData = new UserData();
	public static UserData userData { get { return gUserData; } }
	public static UIData gUIDataManager { get { return gGlobal.uiData; } }
	public static TouchInput gTouch = new TouchInput();
	public static User gUser = new User();
	public static UIMainPanel s_UIMainPanel = new UIMainPanel();

	// The collection screen's sort options.
	public enum eSortCardOption : sbyte
	{
		IN_USE_CARD,
		CARD_PRECIOUSNESS,
		GENERAL_INTELLIGENCE,
		GENERAL_INFANTRY,
		GENERAL_FORCE_LUBU,
		GENERAL_CLASS_HUASHI,
		GENERAL_CLASS_WIDOW,
		GENERAL_CLASS_ZHANSHEN,
		GENERAL_CLASS_TRADER,
		GENERAL_CLASS_LIANGSHI,
		A_CARD,
		C_CARD,
		SORT_CARD_OPTION_NUM
	}
	public static ImageManager gImgManager;
	// Pictures come from asset bundles (imgAB) or from files, Resources and downloads.
	public static bool imgAB;
	public static System.Collections.Generic.List<AssetBundle> imgBundles = new System.Collections.Generic.List<AssetBundle>();
	public static PLAYER_STATUS gPlayerStatus;
	public static int fblogin, guestAcct;
	public static bool Master_Music_Switch = true, isGameVersionVerifying, IsCreatingAccount;
	public static PlayerData mPlayerData;
	public static PlayerData gPlayerData { get { return mPlayerData; } }
	public static PlayerData gLocalPlayer { get { return mPlayerData; } }
	public static PlayerData mGPropertyValue { get { return mPlayerData; } }
	public static PlayerData gGuild_Control { get { return mPlayerData; } }
	public static PlayerData dataCenter { get { return mPlayerData; } }
	public static PlayerData commissionData { get { return mPlayerData; } }
	public static PlayerData guildManager { get { return mPlayerData; } }
	public static PlayerData localPlayer { get { return mPlayerData; } }
	// The player's guild, its altar and the player's post, as the guild pages read them.
	public GuildInfo mGuildInfo { get { return mPlayerData.myGuild; } }
	public GuildInfo altarInfo { get { return mPlayerData.myGuild; } }
	public int guildPosition { get { return mPlayerData.guildPost; } }

	public void SendAltarBuffRequest(byte effect) { netManager.AltarBuff(effect); }
	public void SendAltarResetRequest() { netManager.AltarReset(); }

	// The guild pages' resource labels drawn again.
	public void ApplyResourceString()
	{
		if (gUIManager.panelGuild != null)
		{
			gUIManager.panelGuild.SetResource(mPlayerData.guildResource);
		}
	}
	public static MusicControl gMusicControl = new MusicControl();

	// The scene's waiting panel and its message, the message box, the start's log-in window, and
	// the register panel's inputs.
	public GameObject waitingPanel;
	public UILabel waitingLabel;
	public PanelPopupMessage popup;
	public GameObject startLoginWindow;
	public AudioSource soundSource;
	public UIInput registerLoginInput, registerPasswordInput, registerNicknameInput;
	// The server this client talks to, and the log-in it starts with.
	public string serverHost = "127.0.0.1";
	public string loginName, password;

	// The server's time when it was last told, and the player clock's time then.
	static uint serverTime;
	static float serverTimeSetAt;

	public static Main Instance
	{
		get { return instance; }
	}

	public static UIManager panelManager
	{
		get { return gUIManager; }
	}

	void Awake()
	{
		instance = this;
		gPlayer = new Player();
		mPlayerData = new PlayerData();
		gGlobal = new Global();
		gGlobal.LoadTables();
		gUIManager = new UIManager();
		currentPanel = null;
		netManager = new NetManager(new Settings { Host = serverHost, Timeout = 30 });
		gImgManager = gameObject.AddComponent<ImageManager>();
		gImgManager.urlPath = "http://" + serverHost;
	}

	void Start()
	{
		RTPCommission_messages.Startup();
		gUIManager.InitPanels();
		netManager.Login(loginName, password);
	}

	public static void ShowWaitingPanel(int type, string message)
	{
		instance.waitingLabel.text = message;
		instance.waitingPanel.SetActive(true);
	}

	public static void ShowWaitingPanel(WaitingPanelType type, string message) { ShowWaitingPanel((int)type, message); }
	public static void ShowLoadingPanel(int type, string message) { ShowWaitingPanel(type, message); }
	public static System.DateTime GetLocalTime() { return System.DateTime.Now; }

	// Records what the player has done that the tutorial looks for.
	public static void SetTutorialAchievement(TutorialCondition condition, string detail)
	{
		gPlayer.tutorialAchievements.Add(condition);
	}

	// Asks the server for the page of a ranking that holds the given rank.
	public void RequestRankList(byte rankType, uint rank)
	{
		netManager.RequestRankList(rankType, rank);
	}

	public static void HideWaitingPanel()
	{
		instance.waitingPanel.SetActive(false);
	}

	// The guild war's scripts reach the game, the player, its guild's war and the server by
	// these names.
	public static Main self { get { return instance; } }
	public Player user { get { return gPlayer; } }
	public static Player dataLoader { get { return gPlayer; } }
	public static Global gGuildWarData { get { return gGlobal; } }
	public static NetManager gNet { get { return netManager; } }
	public void sendGuildGetBaseInfoReq() { netManager.RequestGuildInfo(); }
	public void sendGuildGetWarInfoReq() { netManager.GetGuildWarInfo(); }
	public static void ShowWaitingBox(int type, string message) { ShowWaitingPanel(type, message); }
	public static void ShowBusyPanel(int type, string message) { ShowWaitingPanel(type, message); }
	// The guild war popup's names for the player's wallet, guild and bag, the item settings, the
	// player, the server's team info and the clock.
	public static PlayerData EGameCustomerData { get { return mPlayerData; } }
	public static PlayerData UserInfo { get { return mPlayerData; } }
	public static PlayerData gProp { get { return mPlayerData; } }
	public static PlayerData GoldWarNetGlobal { get { return mPlayerData; } }
	public PlayerData userProfile { get { return mPlayerData; } }
	public uint guildWarScore { get { return mPlayerData.guildResource; } }
	public System.Collections.Generic.Dictionary<uint, PlayerItem> GWarExchangeMaterialList { get { return mPlayerData.itemTable; } }
	public static Global gTable { get { return gGlobal; } }
	public static Player playerInfo { get { return gPlayer; } }
	public static NetManager gWebPlayerCache { get { return netManager; } }
	public static string FormatCountDown(uint seconds) { return SecondToTimeString(seconds); }
	public static string SecondToTimeText(uint seconds) { return SecondToTimeString(seconds); }
	public static System.DateTime Get_CurrentTime_DateTime() { return CurrentDateTime(); }
	public static System.DateTime TimeToTSSNew() { return CurrentDateTime(); }
	// The battle scripts' names for the clock, a time's text, a sound, and the player's friends.
	public static System.DateTime GetPosixtime() { return CurrentDateTime(); }
	public static void PlaySound(string clip) { playSound(clip); }
	public static Player fBuddys { get { return gPlayer; } }
	// The time left until the stamp.
	public static string ConvertRemainingTime(uint stamp) { return stampToTimeString(stamp); }

	public static void HideIntensifyResultPanel()
	{
		gUIManager.panelIntensity.resultPanel.gameObject.SetActive(false);
	}

	// Plays the animation that the prefab at the path holds, over the screen.
	public static void ShowAnimation(string path, int type, PanelPopupMessage.OnClickCallback callback)
	{
		GameObject prefab = Resources.Load(path) as GameObject;
		if (prefab != null)
		{
			GameObject anim = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
			anim.transform.parent = gUIManager.panelGuildWarGO.transform.parent;
		}
	}

	public static void ShowPopUpBox(string message, int type, PanelPopupMessage.OnClickCallback callback)
	{
		instance.popup.Show(message, type, callback);
	}

	public static void ShowMessageBox(string message, int type, PanelPopupMessage.OnClickCallback callback)
	{
		ShowPopUpBox(message, type, callback);
	}

	public static void ShowPopUpMessage(string message, int type, PanelPopupMessage.OnClickCallback callback)
	{
		ShowPopUpBox(message, type, callback);
	}

	// The other names of the message box: an error, a message by its text key, a question with
	// OK and Cancel.
	public static void ErrorMsg(string message, int type, PanelPopupMessage.OnClickCallback callback)
	{
		ShowPopUpBox(message, type, callback);
	}

	public static void ShowMessage(string key)
	{
		ShowPopUpBox(gGlobal.texts.GetText(key), 0, null);
	}

	public static void ShowRankEffect(string rank)
	{
		ShowMessage(rank);
	}

	public static void ShowPopUpBox2Button(string message, int type, bool closeOnly, PanelPopupMessage.OnClickCallback ok, PanelPopupMessage.OnClickCallback cancel)
	{
		ShowPopUpBox(message, 1, ok);
	}

	public static void ShowWaitingPanel(int type) { ShowWaitingPanel(type, string.Empty); }
	public static void ShowBlockerPanel() { ShowWaitingPanel(0); }
	public static void HideBlockerPanel() { HideWaitingPanel(); }

	// Now by the server's clock, in local time.
	public static System.DateTime CurrentDateTime()
	{
		return new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(GetServerTime()).ToLocalTime();
	}

	// Seconds as hours, minutes and seconds (01:02:03).
	public static string SecondToTimeString(uint seconds)
	{
		return (seconds / 3600).ToString("00") + ":" + (seconds / 60 % 60).ToString("00") + ":" + (seconds % 60).ToString("00");
	}

	public static string FormatSeconds(uint seconds) { return SecondToTimeString(seconds); }
	public static string ProtectTimeToString(uint seconds) { return SecondToTimeString(seconds); }
	public static string SecondToClockString(uint seconds) { return SecondToTimeString(seconds); }

	// A time by the server's clock, as the time left until it (00:00:00 once past) or as a date.
	public static string stampToTimeString(uint stamp)
	{
		return SecondToTimeString(stamp > GetServerTime() ? stamp - GetServerTime() : 0);
	}

	public static string gloTime2TimeString(uint stamp) { return stampToTimeString(stamp); }

	public static string stampToDateTime(uint stamp)
	{
		return new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds(stamp).ToLocalTime().ToString("yyyy/MM/dd HH:mm:ss");
	}
	public static string SecondToShortTimeString(uint seconds) { return SecondToTimeString(seconds); }
	public static string FormatTime(uint seconds) { return SecondToTimeString(seconds); }
	public static System.DateTime ServerDateTime() { return CurrentDateTime(); }
	public static void SetWaitState(int type, string message) { ShowWaitingPanel(type, message); }

	public static void ShowNotice(string message, int type, PanelPopupMessage.OnClickCallback callback)
	{
		ShowPopUpBox(message, type, callback);
	}

	public static void TabMsg(int type, string message)
	{
		ShowWaitingPanel(type, message);
	}

	// A sound effect from Resources, unless sound is muted.
	public static void playSound(string clip)
	{
		if (!IsSoundMute())
		{
			instance.soundSource.PlayOneShot(Resources.Load<AudioClip>(clip));
		}
	}

	// The battle's player bar, shown or hidden as a battle starts and ends.
	public static void SwitchBattlePlayerUI(GameObject playerUI, bool show, int mode)
	{
		playerUI.SetActive(show);
	}

	public static uint GetServerTime()
	{
		return serverTime + (uint)(Time.realtimeSinceStartup - serverTimeSetAt);
	}

	public static void SetServerTime(uint time)
	{
		serverTime = time;
		serverTimeSetAt = Time.realtimeSinceStartup;
	}

	public static void ResetServerInfo(uint time) { SetServerTime(time); }
	public static void SyncServerTime(uint time) { SetServerTime(time); }
	public static void UpdateServerTick(uint time) { SetServerTime(time); }

	// Account creation: one state under the names the reply handlers set it by.
	public static void SetAccountCreated(bool created) { IsCreatingAccount = !created; }
	public static void SetNewAccount(bool isNew) { IsCreatingAccount = isNew; }

	// A guest account is one not registered yet (guestAcct 0).
	public static bool IsGuestLogin
	{
		get { return guestAcct == 0; }
		set { guestAcct = value ? 0 : 1; }
	}

	public static void SetGuestLogin(bool guest) { IsGuestLogin = guest; }

	public static void CloseStartLoginWindow(bool close)
	{
		instance.startLoginWindow.SetActive(!close);
	}

	public static void SendLoginStep(int step, string detail)
	{
		Logger.LogMessage("login step " + step + " " + detail);
	}

	// Registers the account: the register panel's names when it shows, else the current log-in.
	public static void RegisterAccount()
	{
		string nickname = gPlayer.name;
		if (instance.registerLoginInput != null && instance.registerLoginInput.gameObject.activeInHierarchy)
		{
			gGlobal.LoginName = instance.registerLoginInput.text;
			gGlobal.Password = instance.registerPasswordInput.text;
			nickname = instance.registerNicknameInput.text;
		}
		netManager.RegisterAccount(gGlobal.LoginName, gGlobal.Password, nickname);
	}

	// The sound settings, kept in PlayerPrefs.
	static void SetFlag(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
	}

	static bool Flag(string key)
	{
		return PlayerPrefs.GetInt(key, 0) == 1;
	}

	public static void SetMusicMute(bool mute) { SetFlag("MusicMute", mute); }
	public static void SetSoundMute(bool mute) { SetFlag("SoundMute", mute); }
	public static void SetAwakeEffect(bool on) { SetFlag("AwakeEffect", on); }
	public static void SetNpMusicMute(bool mute) { SetFlag("NpMusicMute", mute); }
	public static void SetNpSoundOn(bool on) { SetFlag("NpSoundOn", on); }
	public static void SetNpAwakEffect(bool on) { SetFlag("NpAwakeEffect", on); }
	public static bool IsMusicMute() { return Flag("MusicMute"); }
	public static bool IsSoundMute() { return Flag("SoundMute"); }
	public static bool IsAwakEffect() { return Flag("AwakeEffect"); }
	public static bool IsAwakeEffectOff() { return !IsAwakEffect(); }
	public static bool IsAwakeReinEffectOff() { return IsAwakeEffectOff(); }
	public static bool IsNpMusicMute() { return Flag("NpMusicMute"); }
	public static bool IsNpAwakEffect() { return Flag("NpAwakeEffect"); }
}
