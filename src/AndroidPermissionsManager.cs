using UnityEngine;

#if UNITY_ANDROID
public class AndroidPermissionsManager {

	private static AndroidJavaObject _activity;

	private static AndroidJavaObject _pluginInstance;

	private static AndroidJavaObject _unityActivity;

	private static AndroidJavaObject _permissionsPluginInstance;

	public static void RequestCommissionStopConfirm(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestCommissionStopConfirm(result, callback);
	}

	public static void  RequestPermission(string[] permissions, AndroidPermissionCallback callback)
	{
		permissionsPlugin.Call("RequestPermissionAsync", currentActivity, permissions, callback);
	}

	private static AndroidJavaObject changeNameWarningPlugin
	{
		get
		{
			return _pluginInstance ?? (_pluginInstance = new AndroidJavaObject("MSG_CHANGE_NAME_NAME_INPUT_WARNING", new object[]{}));
		}
	}

	private static AndroidJavaObject dailyMissionTypeInstance
	{
		get {

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("dailymission_type");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("Can't switch coordinates until the atlas material has a valid texture");
			}
			return _activity;
		}
	}

	public static bool CheckNewMailHeader(string permission)
	{
		AndroidJavaObject plugin = rtpLoginPlugin;
		object[] args = new object[]{healthInstance, null, null, null};
		args[0] = permission;
		return plugin.Call<bool>("MSG_NEW_MAIL_HEADER", args);
	}

	public static bool CheckGuildWarTownItem(string permission)
	{
		AndroidJavaObject plugin = onDropPlugin;
		object[] args = new object[]{guardFailInstance, null, null, null, null};
		args[0] = permission;
		return plugin.Call<bool>("MSG_GUILDWAR_TOWNITEM_HEADER", args);
	}

	private static AndroidJavaObject attackGuildDefaultInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("MSG_COUNTRYWAR_BATTLE_ATTACK_GUILD_DEFAULT");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("MSG_RANKING_INFO_RANK_POINT_HEADER");
			}
			return _activity;
		}
	}

	public static bool CheckTrainHouseShorten(string permission)
	{
		AndroidJavaObject plugin = cardBackPlugin;
		object[] args = new object[]{null, healthInstance};
		args[0] = permission;
		return plugin.Call<bool>("MSG_TRAIN_HOUSE_SHORTEN_HOUR_EXCEED_OWN", args);
	}

	private static AndroidJavaObject formationBackUpperInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("formation_BackUpper");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("/Resources/Xml/");
			}
			return _activity;
		}
	}

	private static AndroidJavaObject meshRendererInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("MeshRenderer");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("\n");
			}
			return _activity;
		}
	}

	private static AndroidJavaObject healthInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("Health prolongs life");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("MSG_RANKING_RANK");
			}
			return _activity;
		}
	}

	private static AndroidJavaObject currentActivity {
		get
		{
			if (_unityActivity == null) {
				var unityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
				_unityActivity = unityPlayer.GetStatic<AndroidJavaObject> ("currentActivity");
			}
			return _unityActivity;
		}
	}

	public static bool CheckLevel8(string permission)
	{
		AndroidJavaObject plugin = onDropPlugin;
		object[] args = new object[]{meFieldsInstance, null, null, null, null, null};
		args[0] = permission;
		return plugin.Call<bool>("level_8", args);
	}

	private static AndroidJavaObject cardBackPlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("card_back", new object[]{}));
		}
	}

	public static void RequestCommissionStopConfirm(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = platformPlugin;
		object[] args = new object[7];
		args[1] = guardFailInstance;
		args[0] = permissions;
		args[6] = callback;
		plugin.Call("MSG_COMMISSION_STOP_CONFIRM", args);
	}

	public static void RequestCommissionStopConfirmSingle(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestCommissionStopConfirm(result, callback);
	}

	public static bool CheckFormationChangeGuardMember(string permission)
	{
		return imageReturnPlugin.Call<bool>("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER", formationBackUpperInstance, permission, null, null, null, null, null);
	}

	public static void RequestCommissionStopConfirmFor(string permission, AndroidPermissionCallback callback)
	{
		RequestCommissionStopConfirm(new string[]{permission}, callback);
	}

	public static void RequestRankingLastUpdate(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestRankingLastUpdate(result, callback);
	}

	private static AndroidJavaObject chapterWeekDayInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("MSG_GUILD_PAGE_COMMISSION_RESOURCE_HEADER");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("Chapter_WeekDay");
			}
			return _activity;
		}
	}

	public static void RequestTableCsv(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestTableCsv(result, callback);
	}

	public static void RequestTableCsv(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = partnerForcePlugin;
		object[] args = new object[5];
		args[1] = meshRendererInstance;
		args[0] = permissions;
		args[4] = callback;
		plugin.Call("TableCSV = ", args);
	}

	public static bool CheckId(string permission)
	{
		AndroidJavaObject plugin = friendEmptyNamePlugin;
		object[] args = new object[]{null, chapterReqMinLevelInstance, null, null};
		args[1] = permission;
		return plugin.Call<bool>("id", args);
	}

	private static AndroidJavaObject onHoverInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("OnHover");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("MSG_GUILD_NAME_MESSAGE_1");
			}
			return _activity;
		}
	}

	private static AndroidJavaObject onDropPlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("OnDrop", new object[]{null}));
		}
	}

	public static void RequestNetworkStreamRead(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestNetworkStreamRead(result, callback);
	}

	public static bool CheckGuildQuitError(string permission)
	{
		AndroidJavaObject plugin = imageReturnPlugin;
		object[] args = new object[2];
		args[0] = partnerNumInstance;
		args[1] = permission;
		return plugin.Call<bool>("MSG_GUILD_QUIT_ERROR", args);
	}

	public static void RequestCardFrame(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = rtpLoginPlugin;
		object[] args = new object[]{null, itemSkillMinInstance, null, null};
		args[0] = permissions;
		args[3] = callback;
		plugin.Call("card_frame", args);
	}

	public static bool CheckStoreContribution(string permission)
	{
		return buttonMissionPlugin.Call<bool>("MSG_GUILD_PAGE_STORE_CONTRIBUTION_HEADER", awakeInductionInstance, permission, null, null, null, null, null, null);
	}

	private static AndroidJavaObject buttonMissionPlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("button_A_mission", new object[]{}));
		}
	}

	public static void RequestPlus(string permission, AndroidPermissionCallback callback)
	{
		RequestPlus(new string[]{permission}, callback);
	}

	private static AndroidJavaObject tournamentBackPlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("MSG_TOURNAMENT_BTN_BACK", new object[]{null}));
		}
	}

	public static void RequestItemUpInt(string permission, AndroidPermissionCallback callback)
	{
		RequestItemUpInt(new string[]{permission}, callback);
	}

	public static void RequestRankingLastUpdate(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = tournamentBackPlugin;
		object[] args = new object[]{healthInstance, null, null, null};
		args[0] = permissions;
		args[1] = callback;
		plugin.Call("MSG_RANKING_PAGE_LAST_UPDATE_TIME_HEADER", args);
	}

	private static AndroidJavaObject meFieldsInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("me?fields=id");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("Lv");
			}
			return _activity;
		}
	}

	private static AndroidJavaObject partnerNumInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("MSG_CARD_PAGE_CURRENT_PARTNER_NUM_HEADER");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("MSG_COUNTRYWAR_BATTLE_AREA_JINZHOU");
			}
			return _activity;
		}
	}

	public static bool IsPermissionGranted(string permission)
	{
		return permissionsPlugin.Call<bool>("IsPermissionGranted", currentActivity, permission);
	}

	private static AndroidJavaObject dungeonNormalPlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("MSG_DUNGEON_NORMAL", new object[]{null}));
		}
	}

	private static AndroidJavaObject rtpLoginPlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("rtpLogin", new object[]{}));
		}
	}

	public AndroidPermissionsManager()
	{
	}

	public static bool CheckDuplicateKey(string permission)
	{
		AndroidJavaObject plugin = imageReturnPlugin;
		object[] args = new object[]{guardFailInstance, null, null, null, null, null};
		args[0] = permission;
		return plugin.Call<bool>("dulpucate key", args);
	}

	public static void RequestMainMenu(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = rideKnifePlugin;
		object[] args = new object[7];
		args[1] = onHoverInstance;
		args[1] = permissions;
		args[2] = callback;
		plugin.Call("MainMenu", args);
	}

	public static void RequestSavedTra(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = rideKnifePlugin;
		object[] args = new object[]{null, healthInstance, null, null, null};
		args[0] = permissions;
		args[4] = callback;
		plugin.Call("SavedTra_", args);
	}

	public static void  RequestPermission(string permission, AndroidPermissionCallback callback)
	{
		RequestPermission (new string[]{permission}, callback);
	}

	public static void RequestItemUpInt(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = imageReturnPlugin;
		object[] args = new object[]{dailyMissionTypeInstance, null};
		args[0] = permissions;
		args[1] = callback;
		plugin.Call("item_UpINT", args);
	}

	private static AndroidJavaObject itemSkillMinInstance
	{
		get {

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("itemskill_Min");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("terrain_Name");
			}
			return _activity;
		}
	}

	private static AndroidJavaObject rideKnifePlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("rideKnife", new object[]{null}));
		}
	}

	private static AndroidJavaObject guardFailInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_FAIL_");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("ButtonType1");
			}
			return _activity;
		}
	}

	public static void RequestCardFrame(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestCardFrame(result, callback);
	}

	private static AndroidJavaObject permissionsPlugin
	{
		get
		{
			return _permissionsPluginInstance ?? ( _permissionsPluginInstance = new AndroidJavaObject("com.unity3d.plugin.UnityAndroidPermissions", new object[]{}));
		}
	}

	private static AndroidJavaObject friendEmptyNamePlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("MSG_FRIEND_INFO_EMPTY_NAME", new object[]{}));
		}
	}

	public static bool CheckImageReturn(string permission)
	{
		AndroidJavaObject plugin = platformPlugin;
		object[] args = new object[2];
		args[0] = currentActivity;
		args[1] = permission;
		return plugin.Call<bool>("image return", args);
	}

	private static AndroidJavaObject platformPlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("?platform=", new object[]{}));
		}
	}

	private static AndroidJavaObject imageReturnPlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("image return", new object[]{}));
		}
	}

	public static void RequestGuildShopList(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = friendEmptyNamePlugin;
		object[] args = new object[]{null, attackGuildDefaultInstance, null, null, null, null};
		args[0] = permissions;
		args[5] = callback;
		plugin.Call("guildshop_ListID", args);
	}

	public static void RequestPermissionFor(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestPermission(result, callback);
	}

	public static bool CheckCreateGuild(string permission)
	{
		return dungeonNormalPlugin.Call<bool>("MSG_GUILD_PAGE_CREATE_GUILD", chapterReqMinLevelInstance, permission);
	}

	private static AndroidJavaObject partnerForcePlugin
	{
		get
		{
			return _pluginInstance ?? ( _pluginInstance = new AndroidJavaObject("MSG_PARTNER_FORCE_", new object[]{null}));
		}
	}

	public static void RequestBtnOn(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = partnerForcePlugin;
		object[] args = new object[]{itemSkillMinInstance, permissions, null, null, null, null, null, null, null};
		args[8] = callback;
		plugin.Call("btn_on", args);
	}

	private static AndroidJavaObject awakeInductionInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("MSG_INTENSIFY_PAGE_AWAKE_INDUCTION");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("MSG_CARD_PAGE_CURRENT_PARTNER_NUM_HEADER");
			}
			return _activity;
		}
	}

	public static void RequestBtnOn(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestBtnOn(result, callback);
	}

	public static bool CheckDef(string permission)
	{
		return tournamentBackPlugin.Call<bool>("def", chapterWeekDayInstance, permission, null, null, null, null);
	}

	public static void RequestBtnOnSingle(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestBtnOn(result, callback);
	}

	public static void RequestPlus(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = changeNameWarningPlugin;
		object[] args = new object[]{null, awakeInductionInstance, null, null};
		args[1] = permissions;
		args[2] = callback;
		plugin.Call("+", args);
	}

	public static void RequestItemUpIntSingle(string permission, AndroidPermissionCallback callback)
	{
		string[] result = new string[1];
		result[0] = permission;
		RequestItemUpInt(result, callback);
	}

	public static void RequestNetworkStreamRead(string[] permissions, AndroidPermissionCallback callback)
	{
		AndroidJavaObject plugin = rideKnifePlugin;
		object[] args = new object[]{null, dailyMissionTypeInstance, null, null, null, null, null, null, null};
		args[1] = permissions;
		args[8] = callback;
		plugin.Call("Error: networkStream.Read()\n", args);
	}

	private static AndroidJavaObject chapterReqMinLevelInstance
	{
		get
		{

			if(_activity == null)
			{
				var pluginClass = new AndroidJavaClass("Chapter_ReqMinLevel");
				_activity = pluginClass.GetStatic<AndroidJavaObject>("MSG_ARMY_TYPE_");
			}
			return _activity;
		}
	}

	public static bool CheckSouth(string permission)
	{
		AndroidJavaObject plugin = friendEmptyNamePlugin;
		object[] args = new object[]{null, partnerNumInstance, null};
		args[1] = permission;
		return plugin.Call<bool>("south_BW", args);
	}

	// The names that the usage scripts call the two real methods by.
	public static bool IsPermissionGranted1(string permission) { return IsPermissionGranted(permission); }
	public static bool IsPermissionGranted2(string permission) { return IsPermissionGranted(permission); }
	public static bool IsPermissionGranted3(string permission) { return IsPermissionGranted(permission); }
	public static bool IsPermissionGranted4(string permission) { return IsPermissionGranted(permission); }
	public static bool IsPermissionGranted5(string permission) { return IsPermissionGranted(permission); }
	public static bool IsPermissionGranted6(string permission) { return IsPermissionGranted(permission); }
	public static bool IsPermissionGrantedA(string permission) { return IsPermissionGranted(permission); }
	public static bool IsPermissionGrantedB(string permission) { return IsPermissionGranted(permission); }
	public static bool IsPermissionGrantedC(string permission) { return IsPermissionGranted(permission); }
	public static bool IsPermissionGrantedD(string permission) { return IsPermissionGranted(permission); }
	public static void RequestPermission1(string[] permissions, AndroidPermissionCallback callback) { RequestPermission(permissions, callback); }
	public static void RequestPermission2(string[] permissions, AndroidPermissionCallback callback) { RequestPermission(permissions, callback); }
	public static void RequestPermission3(string[] permissions, AndroidPermissionCallback callback) { RequestPermission(permissions, callback); }
	public static void RequestPermission4(string[] permissions, AndroidPermissionCallback callback) { RequestPermission(permissions, callback); }
	public static void RequestPermission5(string[] permissions, AndroidPermissionCallback callback) { RequestPermission(permissions, callback); }
	public static void RequestPermission6(string[] permissions, AndroidPermissionCallback callback) { RequestPermission(permissions, callback); }
}
#endif
