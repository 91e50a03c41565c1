/*
 * Handles server replies about account creation, the card overview and reward name lists by
 * updating the shared state in Main.gGlobal, Main.gPlayerStatus and PlayerPrefs. The three
 * create-account handlers share one pattern. Each first sets the connection state and hides the
 * waiting panel, then switches on the result byte. On success each clears or stores saved
 * preference keys, choosing between two sets of keys by Main.fblogin, and flushes them with
 * PlayerPrefs.Save. The two reward-name methods rebuild the global reward lists from parallel name
 * and kind lists.
 */
using System;
using System.Collections.Generic;
using Dradenia.Network;
using UnityEngine;

public class MsgCreateAccountProc : MsgProcBase {
    /// <summary>
    /// The status becomes InConnect before the result is examined, so every result code, failures
    /// included, leaves the client marked connected. accountId and reason are not read. A result
    /// byte with no matching case falls to default, which shows nothing.
    /// </summary>
    public virtual void OnCreateAccount(uint accountId, byte result, byte reason)
    {
        Main.gPlayerStatus = PlayerStatus.InConnect;
        Main.gGlobal.LoginInfo.IsConnected = true;
        Main.HideWaitingPanel();

        switch((MsgCreateAccountRes.ResultCode)result)
        {
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_NIL:
                Main.ShowPopUpBox(Main.gGlobal.Localization.MsgTable.GetMsgStr("rank_A"),0,null);
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS:
                Main.ShowPopUpBox(Main.gGlobal.Localization.MsgTable.GetPopUpMsgStr("DLReward_icon_id"),0,null);
                // The Facebook logout happens only when fblogin is above zero. A zero or negative
                // value skips it.
                if(Main.fblogin>0){
                    FacebookLogin.Instance.Logout();
                }
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_NICKNAME_ALREADY_EXISTS:
                Main.ShowPopUpBox(Main.gGlobal.Localization.MsgTable.GetDialogMsgStr("MSG_GUILD_MODIFY_ANNO_DIALOG_CANCEL_BUTTON"),1,null);
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_SUCCESS:
                Logger.Log("MSG_LAST_UPDATE_TIME_3");
            Main.SetNewAccount(false);
                if(Main.fblogin==0){
                    PlayerPrefs.SetString("rtpPwd", string.Empty);
                    PlayerPrefs.SetString("MSG_CARD_DETAIL_SHOW_BASIC",(Main.gGlobal.LoginName));

                }else{
                    PlayerPrefs.SetString("buff014_p", string.Empty);
                    PlayerPrefs.SetString("MSG_WARNING_MESSAGE_1", string.Empty);
                }

                // Writes the keys set above to persistent storage, so they survive if the
                // application quits before Unity saves on its own.
                PlayerPrefs.Save();
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_IS_FB_UNAUTHORIZED:
                Main.ShowPopUpMessage(Main.gGlobal.Localization.MsgTable.GetPopUpMsgStr("rtpFBLoginAC"),0,null);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Kind 0 clears both lists and starts RewardNames again. Kind 1 appends to RewardNames, and
    /// any other kind appends to ExtraRewardNames. Example: names [a,b,c,d] with kinds [1,0,1,2]
    /// ends with RewardNames [b,c] and ExtraRewardNames [d]. The a is lost because the kind 0 at
    /// index 1 clears it.
    /// </summary>
    public virtual void SetRewardNames(List<string> names, List<ushort> kinds)
    {
        // Null lists or lists of unequal length return without touching the globals. Two empty
        // lists pass this check, the loop runs zero times, and the lists are left as they were.
        if(names == null || kinds == null || names.Count != kinds.Count){
            return;
        }

        for (int i = 0; i < kinds.Count; i++)
        {
            if(kinds[i] == 0)
            {
                Main.gGlobal.RewardNames.Clear();
                Main.gGlobal.ExtraRewardNames.Clear();
                Main.gGlobal.RewardNames.Add(names[i]);
            }else if(kinds[i] == 1)
            {
                Main.gGlobal.RewardNames.Add(names[i]);
            }else{
                Main.gGlobal.ExtraRewardNames.Add(names[i]);
            }
        }
    }

    public virtual void OnCardOverview(Protocol protocol, uint tick)
    {
        // The cast throws InvalidCastException if protocol is any other type. MergeFrom is called
        // with the stored overview before the incoming object replaces it as
        // Main.gGlobal.CardOverview.
        MsgCardOverviewRes a = (MsgCardOverviewRes)protocol;
        a.MergeFrom(Main.gGlobal.CardOverview);
        Main.gGlobal.CardOverview = a;

        Main.UpdateServerTick(tick);
        Main.HideWaitingPanel();

        // GameObject.Find returns null when no active object has this name. The additive scene
        // load only happens when such an object exists. LoadLevelAdditive keeps the objects of the
        // current scene loaded.
        GameObject autoLogin = GameObject.Find("rtpAutoLogin");
        if (autoLogin != null)
        {
            autoLogin.SetActive(false);
            Application.LoadLevelAdditive("Reward_coin");
            Main.HideWaitingPanel();
        }
    }
    /// <summary>
    /// Applies the same rules as SetRewardNames, so the same input gives the same RewardNames and
    /// ExtraRewardNames from either method.
    /// </summary>
    public virtual void UpdateRewardNames(List<string> names, List<ushort> kinds)
    {
        if(names == null || kinds == null || names.Count != kinds.Count){
            return;
        }

        for (int i = 0; i < kinds.Count; i++)
        {
            if(kinds[i] == 0)
            {
                Main.gGlobal.RewardNames.Clear();
                Main.gGlobal.ExtraRewardNames.Clear();
                Main.gGlobal.RewardNames.Add(names[i]);
            }else if(kinds[i] == 1)
            {
                Main.gGlobal.RewardNames.Add(names[i]);
            }else{
                Main.gGlobal.ExtraRewardNames.Add(names[i]);
            }
        }
    }
    /// <summary>
    /// Unlike OnCreateAccount, this handler marks the client disconnected. It resets the Facebook
    /// session rather than logging out, and on success calls SetGuestLogin(false). It handles
    /// CREATE_ACCT_IS_FB_EXPIRED, so CREATE_ACCT_IS_FB_UNAUTHORIZED reaches default here and shows
    /// nothing.
    /// </summary>
    public virtual void OnCreateAccountOffline(uint accountId, byte result, byte reason)
    {
        Main.gPlayerStatus = PlayerStatus.InDisconnect;
        Main.gGlobal.LoginInfo.IsConnected = false;
        Main.HideWaitingPanel();

        switch((MsgCreateAccountRes.ResultCode)result)
        {
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_NIL:
                Main.ShowPopUpMessage(Main.gGlobal.Localization.MsgTable.GetErrorMsgStr("/"),0,null);
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS:
                Main.ShowPopUpBox(Main.gGlobal.Localization.MsgTable.GetNoticeMsgStr("Lv"),0,null);
                if(Main.fblogin>0){
                    FacebookLogin.Instance.ResetSession();
                }
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_NICKNAME_ALREADY_EXISTS:
                Main.ShowPopUpMessage(Main.gGlobal.Localization.MsgTable.GetMsgStr("Prefab/UI/PvPRankOnePlayerInfo"),1,null);
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_SUCCESS:
                Logger.LogInfo("Prefab/effect/hurtNum");
            Main.SetGuestLogin(false);
                if(Main.fblogin==0){
                    PlayerPrefs.SetString("MSG_GUILD_BATTLE_REPORT_DIALOG_CONTENT_MESSAGE_5", string.Empty);
                    PlayerPrefs.SetString("MSG_SURVEY_REWARD_NAME", Main.gGlobal.LoginName);
                }else{
                    PlayerPrefs.SetString("MSG_REGISTER_MESSAGE_1", string.Empty);
                    PlayerPrefs.SetString("Renemy_TerrainID", string.Empty);
                }
                PlayerPrefs.Save();
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_IS_FB_EXPIRED:
                Main.ShowPopUpBox(Main.gGlobal.Localization.MsgTable.GetMsgStr("MSG_POPUP_ITEM_GET_STR_STONE"),1,null);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// This handler also marks the client disconnected, and on success assigns IsGuestLogin
    /// directly. It has a case for CREATE_ACCT_TOO_MANY_REQUEST, while both Facebook result codes
    /// fall to default here.
    /// </summary>
    public virtual void OnCreateAccountRetry(uint accountId, byte result, byte reason)
    {
        Main.gPlayerStatus = PlayerStatus.InDisconnect;
        Main.gGlobal.LoginInfo.IsConnected = false;
        Main.HideWaitingPanel();

        switch((MsgCreateAccountRes.ResultCode)result)
        {
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_NIL:
                Main.ShowPopUpMessage(Main.gGlobal.Localization.MsgTable.GetSystemMsgStr("MSG_GUILD_PAGE_FUNCTION_LM_TAG"),1,null);
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_LOGINNAME_ALREADY_EXISTS:
                Main.ShowPopUpBox(Main.gGlobal.Localization.MsgTable.GetNoticeMsgStr("{0:yyyy/MM/dd HH:mm}"),1,null);
                if(Main.fblogin>0){
                    // Gets the instance through GetInstance() rather than the Instance property
                    // used in OnCreateAccount. As elsewhere, it runs only when fblogin is above
                    // zero.
                    FacebookLogin.GetInstance().Logout();
                }
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_NICKNAME_ALREADY_EXISTS:
                Main.ShowPopUpBox(Main.gGlobal.Localization.MsgTable.GetErrorMsgStr("MSG_GUILDWAR_ERROR_MESSAGE_2"),0,null);
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_SUCCESS:
                Logger.LogDebug("MSG_MAIL_CONTENT_HEADER");
            Main.IsGuestLogin = false;
                // The same split on fblogin as in the other handlers: zero stores
                // Main.gGlobal.LoginName and blanks one key, while any other value blanks two
                // keys.
                if(Main.fblogin==0){
                    PlayerPrefs.SetString("--", string.Empty);
                    PlayerPrefs.SetString("Renemy_Name", Main.gGlobal.LoginName);
                }else{
                    PlayerPrefs.SetString("CompareAppVersion", string.Empty);
                    PlayerPrefs.SetString("/", string.Empty);
                }
                PlayerPrefs.Save();
                break;
            case MsgCreateAccountRes.ResultCode.CREATE_ACCT_TOO_MANY_REQUEST:
                Main.ShowPopUpBox(Main.gGlobal.Localization.MsgTable.GetWarningMsgStr("MSG_COUNTRYWAR_BATTLE_DEFEND_LV_HEADER"),0,null);
                break;
            default:
                break;
        }
    }
}
