using System.Collections.Generic;

// The game's shared data, reached as Main.gGlobal.
public class Global
{
	public List<string> roleInfo;
	public DailyMissionInfo dailyMissionInfo = new DailyMissionInfo();

	// The one text table, and the holders that the scripts reach it through.
	public TextTable texts = new TextTable("Texts");
	public TextTables GMS_Dictionary, Localization;

	// The log-in, and the other names the scripts read it by.
	public string LoginName = "", Password = "";
	public string UserName { get { return LoginName; } set { LoginName = value; } }
	public string UserPassword { get { return Password; } set { Password = value; } }
	public string LoginPassword { get { return Password; } set { Password = value; } }
	public string ServerSelect = "", UDID = "";
	public LoginResultType LastLoginResult;
	public ConnectionState NetworkState = new ConnectionState();
	public ConnectionState LoginInfo { get { return NetworkState; } }

	public List<string> AvatarLogInList = new List<string>(), AllRecommendAvatarLogInList = new List<string>();
	public List<string> RewardNames = new List<string>(), ExtraRewardNames = new List<string>();
	public PlayerDataMessage PlayerData;
	public MsgCardOverviewRes CardOverview;

	public Global()
	{
		GMS_Dictionary = Localization = new TextTables(texts);
	}

	public static string GetString(string key)
	{
		return Main.gGlobal.texts.GetText(key);
	}

	public NetManager GMS_Instance
	{
		get { return Main.netManager; }
	}

	// The player as the server's avatar record.
	public ServerAvatarInfo ServerAvatarInfo_Instance
	{
		get { return Main.gPlayer as ServerAvatarInfo; }
		set { Main.gPlayer = value; }
	}
}
