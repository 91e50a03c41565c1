/*
 * Handles server notifications on the client connection: account-creation and login results, the
 * avatar name list, and avatar info pushed at login, on level-up or at other times. The result
 * handlers turn a byte option or ushort code into an enum, then show a localized message box,
 * start another login or registration step, or write PlayerPrefs. The avatar-info handlers follow
 * one shared sequence: merge local state from the current global ServerAvatarInfo_Instance into
 * the new one, replace it, and update server time. They then hide the waiting panel and, if a
 * named scene object exists, toggle it and load an extra level additively. All handlers share
 * state through Main and Main.gGlobal.
 */
using System;
using System.Collections.Generic;
using Dradenia.Network;
using UnityEngine;
using System.Text;

/// <summary>
/// 接收与解析服务器的通知类消息
/// </summary>
public partial class NetConnection
{
    public virtual void _onReceive_notifyCreateAcct1(uint seqNo, byte csoption, byte resultCode)
    {
        // These run before the switch, so every outcome, including unmatched codes, leaves the
        // player status as InDisconnect with automatic reconnect turned off.
        Main.gPlayerStatus = PLAYER_STATUS.InDisconnect;
        Main.gGlobal.GMS_Instance.isNeedReconnect = false;

        Main.HideWaitingPanel();

        // The byte csoption alone chooses the branch; a value with no matching case does nothing
        // beyond the steps above.
        switch ((ResultConstant)csoption)
        {
            case ResultConstant.CREATE_ACCT_NIL:
                {
                    Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetMessage("android.permission.READ_EXTERNAL_STORAGE"), 1, null);
                    break;
                }
            case ResultConstant.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS:
                {
                    Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetText("MSG_ATTR_STR"), 0, null);

                    // When fblogin is positive, a clashing login name starts the external login
                    // again after the message is shown.
                    if (Main.fblogin > 0)
                        FBManager.Instance.Login();
                    break;
                }
            case ResultConstant.CREATE_ACCT_NICKNAME_ALREADY_EXISTS:
                {
                    Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetString("Prefab/Effect/WeatherEffect/LightRainEffect"), 1, null);

                    break;
                }
            case ResultConstant.CREATE_ACCT_SUCCESS:
                {
                    Logger.logDeBug("buff009_p");

                    // The music switch is turned off only when creation succeeds.
                    Main.Master_Music_Switch = false;
                    // With fblogin at zero the user name is stored and a second key is emptied;
                    // otherwise two other keys are emptied. The Save call after this covers both
                    // branches.
                    if (Main.fblogin == 0)
                    {
                        PlayerPrefs.SetString("MSG_PVP_PREDICT_SNATCH_ITEM_HEADER", Main.gGlobal.UserName);
                        PlayerPrefs.SetString("MSG_DUNGEON_COMPLETE_HEADER", string.Empty);
                    }
                    else
                    {
                        PlayerPrefs.SetString("button_B_mission", string.Empty);
                        PlayerPrefs.SetString("+", string.Empty);
                    }
                    PlayerPrefs.Save();

                    break;
                }
            case ResultConstant.CREATE_ACCT_LOGINNAME_TOO_LONG:
                {
                    Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetMessage("--"), 1, null);
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// 服务器通知武将信息
    /// </summary>
    /// <param name="avatarInfo"></param>
    public virtual void _onReceive_notifyAvatarInfo(AvatarInfo avatarInfo, uint serverTime)
    {
        // 记录之
        ServerAvatarInfo sai = (ServerAvatarInfo)avatarInfo;
        // InheritLocalState must receive the old global instance before the next line replaces it;
        // swapping the two lines would pass the new object to itself.
        sai.InheritLocalState(Main.gGlobal.ServerAvatarInfo_Instance);
        Main.gGlobal.ServerAvatarInfo_Instance = sai;

        //设置当前服务器时间
        Main.SetServerTime(serverTime);

        // 隐藏collector
        Main.HideWaitingPanel();

        // GameObject.Find returns null when no active object has this name, and then only the
        // data, time and panel updates above take effect.
        GameObject comp = GameObject.Find("MSG_INTENSIFY_MESSAGE_6");
        if (comp != null)
        {
            comp.SetActive(true);

            // Additive loading adds the level's contents without unloading the current scene.
            Application.LoadLevelAdditive("RegistersrvId:");

            // The panel is hidden again after the level load is started.
            Main.HideWaitingPanel();
        }

    }

    /// <summary>
    /// 服务器通知武将列表
    /// </summary>
    /// <param name="avatarNameList"></param>
    /// <param name="avatarLogInFlagList"></param>
    public virtual void _onReceive_notifyAvatarList(List<string> avatarNameList, List<ushort> avatarLogInFlagList)
    {
        // Both lists are indexed by the same i, so a null list or a length mismatch drops the
        // whole notification.
        if (avatarNameList == null || avatarLogInFlagList == null || avatarNameList.Count != avatarLogInFlagList.Count)
        {
            return;
        }

        for (int i = 0; i < avatarLogInFlagList.Count; i++)
        {
            // A flag of 0 clears both lists before adding its name, so it discards everything
            // gathered so far. For example, names [A,B,C] with flags [1,0,2] give AvatarLogInList
            // [B] and AllRecommendAvatarLogInList [C]. With no 0 flag, nothing is cleared and
            // names add to what earlier notifications left.
            if (avatarLogInFlagList[i] == 0)
            {
                Main.gGlobal.AvatarLogInList.Clear();
                Main.gGlobal.AllRecommendAvatarLogInList.Clear();
                Main.gGlobal.AvatarLogInList.Add(avatarNameList[i]);
            }
            else if (avatarLogInFlagList[i] == 1)
            {
                Main.gGlobal.AvatarLogInList.Add(avatarNameList[i]);
            }
            else
            {
                Main.gGlobal.AllRecommendAvatarLogInList.Add(avatarNameList[i]);
            }
        }
    }

    /// <summary>
    /// Uses the same ResultConstant cases as account creation, but marks the player as InConnect
    /// and also handles a banned account.
    /// </summary>
    public virtual void _onReceive_notifyLoginResult(uint seqNo, byte csoption, byte resultCode)
    {
        Main.gPlayerStatus = PLAYER_STATUS.InConnect;
        Main.gGlobal.GMS_Instance.isNeedReconnect = false;

        Main.HideWaitingPanel();

        switch ((ResultConstant)csoption)
        {
            case ResultConstant.CREATE_ACCT_NIL:
                {
                    Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetText("rank_C"), 0, null);
                    break;
                }
            case ResultConstant.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS:
                {
                    Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetWording("MSG_MARKET_PAGE_GEM_TAG_HEADER"), 1, null);

                    if (Main.fblogin > 0)
                        FBManager.GetInstance().Login();

                    break;
                }
            case ResultConstant.CREATE_ACCT_NICKNAME_ALREADY_EXISTS:
                {
                    // Unlike the other branches, this one uses ShowPopUpBox instead of a message
                    // box.
                    Main.ShowPopUpBox(Main.gGlobal.GMS_Dictionary.Messages.GetText("soldier_2nd_type"), 1, null);

                    break;
                }
            case ResultConstant.CREATE_ACCT_SUCCESS:
                {
                    Logger.logDeBug("lancerLancer");

                    // Only a successful result closes the start login window before the stored
                    // keys are updated.
                    Main.CloseStartLoginWindow(true);
                    if (Main.fblogin == 0)
                    {
                        PlayerPrefs.SetString("/", Main.gGlobal.UserName);
                        PlayerPrefs.SetString("MSG_TRAIN_HOUSE_SHORTEN_HOUR4", string.Empty);
                    }
                    else
                    {
                        PlayerPrefs.SetString("skill_icon", string.Empty);
                        PlayerPrefs.SetString("rtpPwd", string.Empty);
                    }
                    PlayerPrefs.Save();

                    break;
                }
            case ResultConstant.LOGIN_ACCOUNT_BANNED:
                {
                    Main.ShowPopUpBox(Main.gGlobal.GMS_Dictionary.Messages.GetLine("\n"), 0, null);
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Same flow as _onReceive_notifyAvatarInfo, but time goes through ResetServerInfo and the
    /// found object is deactivated rather than activated.
    /// </summary>
    public virtual void _onReceive_notifyAvatarInfo_login(AvatarInfo avatarInfo, uint serverTime)
    {
        // 记录之
        ServerAvatarInfo sai = (ServerAvatarInfo)avatarInfo;
        sai.InheritLocalState(Main.gGlobal.ServerAvatarInfo_Instance);
        Main.gGlobal.ServerAvatarInfo_Instance = sai;

        //设置当前服务器时间
        Main.ResetServerInfo(serverTime);

        // 隐藏collector
        Main.HideWaitingPanel();

        GameObject comp = GameObject.Find("MSG_COPPER_PAGE_BUY_ITEM_CONFIRM");
        if (comp != null)
        {
            comp.SetActive(false);

            Application.LoadLevelAdditive("MSG_COUNTRYWAR_FORMATION_CHANGE_CONFIEM_GUARD_MEMBER");

            Main.HideWaitingPanel();
        }

    }

    public virtual void _onReceive_notifyLogin(ushort loginResult)
    {
        Logger.LogMessage("formation_mod_ApDef");
        // The result is stored globally before the switch because the check after the switch reads
        // it again.
        Main.gGlobal.LastLoginResult = (LoginResultType)loginResult;

        switch (Main.gGlobal.LastLoginResult)
        {
            case LoginResultType.LOGIN_FAILED_ACC_NOT_EXISTS:
                {
                    Main.HideWaitingPanel();
                    // A missing account under fblogin 1 goes straight to registration with login
                    // step 8 instead of showing a message.
                    if (Main.fblogin == 1)
                    {
                        Logger.logInfo("ChainTeamEnemy_Name");
                        Main.SendLoginStep(8, string.Empty);
                        Main.RegisterAccount();
                    }
                    else
                    {
                        Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetMessage("MSG_GUILD_PAGE_STORE_CANNOT_BUY"), 1, null);
                    }
                    break;
                }
            case LoginResultType.LOGIN_FAILED_WRONG_PASSWORD:
                {
                    Main.HideWaitingPanel();
                    Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetLabel("Sound"), 0, null);
                    break;
                }
            case LoginResultType.LOGIN_SUCCESSED_NEED_KICK:
                {
                    Main.HideWaitingPanel();
                    Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetHint("MSG_CHANGE_NAME_ATTR_HEADER"), 0, null);
                    break;
                }
            case LoginResultType.LOGIN_SUCCESSED:
                {
                    // Success clears the static first-login flag and, unlike the failure branches,
                    // leaves the waiting panel as it is.
                    if (ServerAvatarInfo.IsFirstLogin)
                    {
                        ServerAvatarInfo.IsFirstLogin = false;
                    }
                    break;
                }
            case LoginResultType.LOGIN_NEED_RECONNECT:
                {
                    // A reconnect request is passed to the GMS instance without hiding the waiting
                    // panel.
                    Main.gGlobal.GMS_Instance.Reconnect();
                    break;
                }
            case LoginResultType.LOGIN_FAILED_ACC_LOCKED:
                {
                    Main.HideWaitingPanel();
                    Main.ShowMessageBox(Main.gGlobal.GMS_Dictionary.Messages.GetNotice("MSG_ATTRI_TYPE_"), 0, null);
                    break;
                }
            default:
                // Codes with no case are only logged with their raw numeric value.
                Logger.LogMessage("Lv " + loginResult);
                break;
        }

        // Runs after any branch: with fblogin at zero, any result other than LOGIN_VERSION_WRONG
        // or the zero value logs out of FBManager.
        if (Main.fblogin == 0 && Main.gGlobal.LastLoginResult != LoginResultType.LOGIN_VERSION_WRONG && Main.gGlobal.LastLoginResult != 0)
        {
            FBManager.GetInstance().Logout();
        }
    }

    /// <summary>
    /// Follows the same merge, replace, ResetServerInfo and hide sequence as the login avatar-info
    /// handler.
    /// </summary>
    public virtual void _onReceive_notifyLevelUp(AvatarInfo avatarInfo, uint serverTime)
    {
        // 记录之
        ServerAvatarInfo sai = (ServerAvatarInfo)avatarInfo;
        sai.InheritLocalState(Main.gGlobal.ServerAvatarInfo_Instance);
        Main.gGlobal.ServerAvatarInfo_Instance = sai;

        //设置当前服务器时间
        Main.ResetServerInfo(serverTime);

        // 隐藏collector
        Main.HideWaitingPanel();

        // If the named object exists, it is deactivated and another level is loaded additively,
        // then the panel is hidden once more.
        GameObject requestAttrPoint = GameObject.Find("MSG_CONFIRM_LEVEL_UP");
        if (requestAttrPoint != null)
        {
            requestAttrPoint.SetActive(false);

            Application.LoadLevelAdditive("bar2_on");

            Main.HideWaitingPanel();
        }
    }
}
