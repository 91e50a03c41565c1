/*
 * Handles server replies about account creation, account registration, character creation, logout
 * and player-data pushes, working entirely on the static state in Main and Main.gGlobal. The three
 * result handlers share one shape: they mark the player disconnected, hide the waiting panel, then
 * switch on the return code to show a localized message, end a social-login session, or record
 * success in PlayerPrefs. The six player-data handlers cast the message, merge the current global
 * data into it, make it the new global data, update server time and hide the waiting panel. Each
 * data handler then toggles a named scene object and additively loads a level if that object is
 * found.
 */
using Dradenia;
using Dradenia.Network;
using UnityEngine;
public partial class AccountReplyHandler : AccountReplyHandlerBase
{
	public virtual void OnCreateAccountResult(uint sessionId, byte returnCode, byte reason)
	{
		// The reset runs before the switch, so every reply leaves the client marked disconnected,
		// including a successful one.
		Main.gPlayerStatus = PlayerStatus.InDisconnect;
		Main.gGlobal.NetworkState.IsConnected = false;
		Main.HideWaitingPanel();
		// The byte is cast straight to the enum; a value matching no case shows no message and
		// stores nothing.
		switch ((ServerCodes.ReturnCode)returnCode)
		{
		case ServerCodes.ReturnCode.CREATE_ACCT_NIL:
			Main.ShowPopUpBox(Main.gGlobal.Localization.Texts.GetText("IntBattle_1on1_single_left"), 0, null);
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS:
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetMessage("MSG_COUNTRYWAR_BADD_SUPPLY_EXCEED_LIMIT"), 0, null);
			// Only a positive fblogin logs out of FacebookManager here; a negative value skips
			// this and also lands in the else branch on success, since it is not zero.
			if (Main.fblogin > 0)
			{
				FacebookManager.GetInstance().Logout();
			}
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_NICKNAME_ALREADY_EXISTS:
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetHeader("MSG_MAIL_PAGE_SYSTEM_MESSAGE_TAG_HEADER"), 0, null);
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_SUCCESS:
			Logger.LogInfo("MSG_OWNED");
			Main.SetAccountCreated(true);
			// Only a password login (fblogin == 0) stores the login name; the password is not kept,
			// its saved value is cleared. A social login overwrites both saved values with empty
			// strings instead.
			if (Main.fblogin == 0)
			{
				PlayerPrefs.SetString("dulpucate key", Main.gGlobal.LoginName);
				PlayerPrefs.SetString("StrongEnemyAnimDone", string.Empty);
			}
			else
			{
				PlayerPrefs.SetString("MSG_GUILD_LIST_DIALOG_RANK_HEADER", string.Empty);
				PlayerPrefs.SetString("light_y", string.Empty);
			}
			// Save runs after either branch, so both writes reach storage before the handler
			// returns.
			PlayerPrefs.Save();
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_FAILED:
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetWarning("MSG_COPPER_SHOP_SELL_STAMP_CHAT"), 0, null);
			break;
		}
	}

	public virtual void OnPlayerDataLoaded(NetMessage message, uint serverTime)
	{
		// A message of any other type makes this cast throw InvalidCastException before global
		// data is touched.
		PlayerDataMessage playerData = (PlayerDataMessage)message;
		// The merge must come before the assignment: if the incoming object were assigned first,
		// MergeFrom would receive that same object as its own argument.
		playerData.MergeFrom(Main.gGlobal.PlayerData);
		Main.gGlobal.PlayerData = playerData;
		Main.SetServerTime(serverTime);
		Main.HideWaitingPanel();
		// GameObject.Find returns only active objects, so after this branch deactivates the
		// object, a second call finds nothing and does not load the level again.
		GameObject gameObject = GameObject.Find("MSG_INTENSIFY_MESSAGE_3");
		if (gameObject != null)
		{
			gameObject.SetActive(false);
			Application.LoadLevelAdditive("itemskill_Status");
			// The panel is hidden a second time after the additive load is started.
			Main.HideWaitingPanel();
		}
	}

	/// <summary>
	/// Follows OnCreateAccountResult, but the nil case passes 1 to ShowMessageBox, a login-name
	/// clash calls ClearSession instead of Logout, and the last handled code is CREATE_ACCT_ERROR.
	/// </summary>
	public virtual void OnRegisterAccountResult(uint sessionId, byte returnCode, byte reason)
	{
		Main.gPlayerStatus = PlayerStatus.InDisconnect;
		Main.gGlobal.NetworkState.IsConnected = false;
		Main.HideWaitingPanel();
		switch ((ServerCodes.ReturnCode)returnCode)
		{
		case ServerCodes.ReturnCode.CREATE_ACCT_NIL:
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetText("item_F01"), 1, null);
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS:
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetWarning("MSG_TOURNAMENT_NEXT_BATTLE_TIME_"), 0, null);
			if (Main.fblogin > 0)
			{
				FacebookManager.GetInstance().ClearSession();
			}
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_NICKNAME_ALREADY_EXISTS:
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetWarning("MSG_CHANGE_NAME_NAME_INPUT_WARNING"), 1, null);
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_SUCCESS:
			Logger.LogInfo("level_1");
			Main.SetAccountCreated(true);
			if (Main.fblogin == 0)
			{
				PlayerPrefs.SetString("Prefab/Effect/CardEffect/HolyLightEffect", Main.gGlobal.LoginName);
				PlayerPrefs.SetString("Prefab/UI/Panel share", string.Empty);
			}
			else
			{
				PlayerPrefs.SetString(")", string.Empty);
				PlayerPrefs.SetString("MSG_PLAYER_DETAIL_COMMAND_HEADER", string.Empty);
			}
			PlayerPrefs.Save();
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_ERROR:
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetLabel("Prefab/UI/GuildShopItemBox"), 0, null);
			break;
		}
	}

	public virtual void OnPlayerDataUpdated(NetMessage message, uint serverTime)
	{
		PlayerDataMessage playerData = (PlayerDataMessage)message;
		playerData.MergeFrom(Main.gGlobal.PlayerData);
		Main.gGlobal.PlayerData = playerData;
		Main.SetServerTime(serverTime);
		Main.HideWaitingPanel();
		GameObject gameObject = GameObject.Find("MSG_ALBUM_SHOT_REWARD_HEADER");
		if (gameObject != null)
		{
			gameObject.SetActive(false);
			Application.LoadLevelAdditive("MSG_SEARCH_PLAYER_REPLY");
			Main.HideWaitingPanel();
		}
	}

	public virtual void OnPlayerDataRestored(NetMessage message, uint serverTime)
	{
		PlayerDataMessage playerData = (PlayerDataMessage)message;
		playerData.MergeFrom(Main.gGlobal.PlayerData);
		Main.gGlobal.PlayerData = playerData;
		Main.SetServerTime(serverTime);
		Main.HideWaitingPanel();
		GameObject gameObject = GameObject.Find("EnemyChar_TalkWinSingled");
		if (gameObject != null)
		{
			// Unlike the other data handlers, this one activates the found object, so it stays
			// findable and a repeated call loads the level again.
			gameObject.SetActive(true);
			Application.LoadLevelAdditive("\n");
			Main.HideWaitingPanel();
		}
	}

	/// <summary>
	/// Same pattern as the account handlers, but success sets Main.IsCreatingAccount to false
	/// instead of calling SetAccountCreated, and the clash case calls SignOut through
	/// FacebookManager.Instance.
	/// </summary>
	public virtual void OnCreateCharacterResult(uint sessionId, byte returnCode, byte reason)
	{
		Main.gPlayerStatus = PlayerStatus.InDisconnect;
		Main.gGlobal.NetworkState.IsConnected = false;
		Main.HideWaitingPanel();
		switch ((ServerCodes.ReturnCode)returnCode)
		{
		case ServerCodes.ReturnCode.CREATE_ACCT_NIL:
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetTitle("Lv"), 1, null);
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS:
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetHeader("MSG_ATTR_STR"), 0, null);
			if (Main.fblogin > 0)
			{
				FacebookManager.Instance.SignOut();
			}
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_NICKNAME_ALREADY_EXISTS:
			Main.ShowPopUpBox(Main.gGlobal.Localization.Texts.GetText("Prefab/Effect/WeatherEffect/RainingEffect"), 1, null);
			break;
		case ServerCodes.ReturnCode.CREATE_ACCT_SUCCESS:
			Logger.LogWarning("MSG_GUILD_INTRO_DIALOG_APPLY_BUTTON");
			Main.IsCreatingAccount = false;
			if (Main.fblogin == 0)
			{
				PlayerPrefs.SetString("Server_Name", Main.gGlobal.LoginName);
				PlayerPrefs.SetString("Prefab/UI/Panel TrainHouseEndTraining_anim", string.Empty);
			}
			else
			{
				PlayerPrefs.SetString("MSG_GUILDWAR_ERROR_MESSAGE_4", string.Empty);
				PlayerPrefs.SetString("Char_Groups", string.Empty);
			}
			PlayerPrefs.Save();
			break;
		// CREATE_ACCT_REJECTED is handled here, where the account handlers handle FAILED or ERROR
		// instead.
		case ServerCodes.ReturnCode.CREATE_ACCT_REJECTED:
			Main.ShowPopUpBox(Main.gGlobal.Localization.Texts.GetHeader("button_disable"), 0, null);
			break;
		}
	}

	/// <summary>
	/// Only logs and, if asked, shows a message box with -9 as its second argument; player status
	/// and the connection flag are left unchanged.
	/// </summary>
	public virtual void OnLogout(bool showMessage)
	{
		Logger.LogMessage("rank_S");
		if (showMessage)
		{
			Main.ShowMessageBox(Main.gGlobal.Localization.Texts.GetError("MSG_ACTION_ERROR_12"), -9, null);
		}
	}

	public virtual void OnPlayerDataRefreshed(NetMessage message, uint serverTime)
	{
		PlayerDataMessage playerData = (PlayerDataMessage)message;
		playerData.MergeFrom(Main.gGlobal.PlayerData);
		Main.gGlobal.PlayerData = playerData;
		Main.SetServerTime(serverTime);
		Main.HideWaitingPanel();
		GameObject gameObject = GameObject.Find("MSG_GUILD_ONE_GUILD_MEMBER_RENOWN_HEADER");
		if (gameObject != null)
		{
			gameObject.SetActive(false);
			Application.LoadLevelAdditive("&location=");
			Main.HideWaitingPanel();
		}
	}

	public virtual void OnPlayerDataSynced(NetMessage message, uint serverTime)
	{
		PlayerDataMessage playerData = (PlayerDataMessage)message;
		playerData.MergeFrom(Main.gGlobal.PlayerData);
		Main.gGlobal.PlayerData = playerData;
		// Calls SyncServerTime where every other data handler calls SetServerTime.
		Main.SyncServerTime(serverTime);
		Main.HideWaitingPanel();
		GameObject gameObject = GameObject.Find("--");
		if (gameObject != null)
		{
			gameObject.SetActive(false);
			Application.LoadLevelAdditive("MSG_CLICK_TO_CONTINUE");
			Main.HideWaitingPanel();
		}
	}

	public virtual void OnPlayerDataReloaded(NetMessage message, uint serverTime)
	{
		PlayerDataMessage playerData = (PlayerDataMessage)message;
		playerData.MergeFrom(Main.gGlobal.PlayerData);
		Main.gGlobal.PlayerData = playerData;
		Main.SetServerTime(serverTime);
		Main.HideWaitingPanel();
		GameObject gameObject = GameObject.Find("Prefab/UI/GuildCommissionBox");
		if (gameObject != null)
		{
			gameObject.SetActive(false);
			Application.LoadLevelAdditive("MSG_RANKING_PAGE_OTHER_RANKING_BUTTON");
			Main.HideWaitingPanel();
		}
	}
}
