/*
 * Four click handlers on a popup that try to start a fight against target_id, choosing the path by
 * battleType. Each handler first checks that the player is ready. If not, it shows a notice and
 * closes the popup. Otherwise it records the target in fightTargetId and takes one of three paths.
 * Free, PvP and snatch fights are gated by battleState and bag capacity, NPC-style fights are
 * gated by stamina, and special fights start directly. A successful start sets singleFightMode
 * before one of the hide variants closes the popup. A battleType matching no branch changes only
 * fightTargetId and leaves the popup open.
 */
using UnityEngine;

public partial class ButtonDoFight : HidePopup
{
    void OnClick()
    {
        // Readiness is checked before anything else, so on this path no fight state is touched,
        // not even fightTargetId.
        if (!Main.gPlayer.isReady)
        {
            Main.gUIManager.readyNotice.ShowFightNotice();
            hide();
        }
        else
        {
            // The target is stored before any type or resource check, so it changes even when a
            // later check blocks the fight.
            Main.gPlayer.fightTargetId = target_id;
            if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_FREE || battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_PVP)
            {
                // battleState is unsigned, so only 0 and 1 get past this check. Higher values show
                // the two-button popup and return with this popup still open.
                if (Main.gPlayer.info.battleState > 1u)
                {
                    Main.ShowPopUpBox2Button(Main.gGlobal.gameConfig.texts.GetString("MainPopup"), 0, false, null, null);
                    return;
                }
                
                // The comparison is strict, so a full bag still allows the fight. For example, 50
                // items with a maxBagCount of 50 proceeds, while 51 opens the bag panel instead
                // and this popup stays visible.
                if (Main.gPlayer.bagCount > Main.gPlayer.info.maxBagCount)
                {
                    Main.gUIManager.bagFullObject.SetActive(true);
                    Main.gUIManager.bagPanel.Refresh();
                    Main.gUIManager.bagPanel.Open();
                }
                else
                {
                    // The formation comes from gGlobal.gPlayer, while the target and mode flags
                    // use gPlayer.
                    Main.gPlayer.StartFight(target_id, Main.gGlobal.gPlayer.formationId);
                    Main.gUIManager.singleFightMode = false;
                    hideAll();
                }
            }
            else if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_NPC)
            {
                // Needs at least 2 stamina; a player with exactly 1 gets the message box and the
                // popup stays open.
                if (Main.gPlayer.info.stamina > 1)
                {
                    Main.gPlayer.StartNpcFight(target_id);
                    Main.gUIManager.singleFightMode = false;
                    hideAll();
                }
                else
                {
                    Main.ShowMessageBox(Main.gGlobal.gameConfig.texts.GetString("--"), 0, null);
                }
            }
            else if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_FAKER)
            {
                // This type skips the battleState, bag and stamina checks entirely.
                Main.gPlayer.StartSpecialFight(target_id);
                Main.gUIManager.singleFightMode = false;
                hideToNpc();
            }
        }

    }
    /// <summary>
    /// Follows the same readiness, target, then battle-type pattern as OnClick, but for SNATCH,
    /// GUILD_CONTEST and DROP_SHOP. It opens the bag with ShowPanel and sets singleFightMode to
    /// true only on the free or snatch path.
    /// </summary>
    void OnSingleClick()
    {
        if (!Main.gPlayer.isReady)
        {
            Main.gUIManager.readyNotice.ShowSingleFightNotice();
            hideAll();
        }
        else
        {
            Main.gPlayer.fightTargetId = target_id;
            if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_FREE || battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_SNATCH)
            {
                if (Main.gPlayer.info.battleState > 1u)
                {
                    Main.ShowPopUpBox2Button(Main.gGlobal.gameConfig.texts.GetText("DisConnect - SocketTCP SendToService() Line 245"), 0, false, null, null);
                    return;
                }

                if (Main.gPlayer.bagCount > Main.gPlayer.info.maxBagCount)
                {
                    Main.gUIManager.bagFullObject.SetActive(true);
                    Main.gUIManager.bagPanel.Refresh();
                    Main.gUIManager.bagPanel.ShowPanel();
                }
                else
                {
                    Main.gPlayer.StartFight(target_id, Main.gGlobal.gPlayer.formationId);
                    Main.gUIManager.singleFightMode = true;
                    hideToSingle();
                }
            }
            else if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_GUILD_CONTEST)
            {
                // Here 1 stamina is enough, unlike the threshold of 2 used in OnClick and
                // OnGuideClick.
                if (Main.gPlayer.info.stamina > 0)
                {
                    Main.gPlayer.StartNpcFight(target_id);
                    Main.gUIManager.singleFightMode = false;
                    hideToNpc();
                }
                else
                {
                    Main.ShowPopUpBox(Main.gGlobal.gameConfig.texts.GetLabel("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER"), 1, null);
                }
            }
            else if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_DROP_SHOP)
            {
                Main.gPlayer.StartSpecialFight(target_id);
                Main.gUIManager.singleFightMode = false;
                hideToSingle();
            }
        }
    }
    /// <summary>
    /// Guide variant: it closes with hideToGuide when the player is not ready, and sets
    /// singleFightMode to true after a free or PvP start.
    /// </summary>
    void OnGuideClick()
    {
        if (!Main.gPlayer.isReady)
        {
            Main.gUIManager.readyNotice.ShowGuideFightNotice();
            hideToGuide();
        }
        else
        {
            Main.gPlayer.fightTargetId = target_id;
            if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_FREE || battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_PVP)
            {
                // Stricter than the other handlers: any nonzero battleState blocks the fight, and
                // this popup call passes true as its third argument.
                if (Main.gPlayer.info.battleState > 0u)
                {
                    Main.ShowPopUpBox2Button(Main.gGlobal.gameConfig.texts.GetString(".png"), 0, true, null, null);
                    return;
                }

                if (Main.gPlayer.bagCount > Main.gPlayer.info.maxBagCount)
                {
                    // On this path bagFullObject is switched off rather than on while the bag
                    // panel is refreshed and shown.
                    Main.gUIManager.bagFullObject.SetActive(false);
                    Main.gUIManager.bagPanel.Refresh();
                    Main.gUIManager.bagPanel.ShowPanel();
                }
                else
                {
                    Main.gPlayer.StartFight(target_id, Main.gGlobal.gPlayer.formationId);
                    Main.gUIManager.singleFightMode = true;
                    hideAll();
                }
            }
            else if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_GUILD_CONTEST)
            {
                // Needs at least 2 stamina before the contest fight starts.
                if (Main.gPlayer.info.stamina > 1)
                {
                    Main.gPlayer.StartNpcFight(target_id);
                    Main.gUIManager.singleFightMode = false;
                    hideToContest();
                }
                else
                {
                    Main.ShowPopUpBox(Main.gGlobal.gameConfig.texts.GetTip("shopItem036.png"), 1, null);
                }
            }
            else if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_FAKER_SP)
            {
                // Special fights for FAKER_SP start without any resource check and close through
                // hideToSpecial.
                Main.gPlayer.StartSpecialFight(target_id);
                Main.gUIManager.singleFightMode = false;
                hideToSpecial();
            }
        }
    }
    /// <summary>
    /// Same gating as OnSingleClick, but it reuses the plain fight notice and hide() when the
    /// player is not ready, and leaves singleFightMode false on every path.
    /// </summary>
    void OnGuideSingleClick()
    {
        if (!Main.gPlayer.isReady)
        {
            Main.gUIManager.readyNotice.ShowFightNotice();
            hide();
        }
        else
        {
            Main.gPlayer.fightTargetId = target_id;
            if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_FREE || battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_SNATCH)
            {
                if (Main.gPlayer.info.battleState > 1u)
                {
                    Main.ShowPopUpBox2Button(Main.gGlobal.gameConfig.texts.GetMessage("WarCity_Type"), 0, false, null, null);
                    return;
                }

                if (Main.gPlayer.bagCount > Main.gPlayer.info.maxBagCount)
                {
                    Main.gUIManager.bagFullObject.SetActive(true);
                    Main.gUIManager.bagPanel.Refresh();
                    Main.gUIManager.bagPanel.ShowPanel();
                }
                else
                {
                    Main.gPlayer.StartFight(target_id, Main.gGlobal.gPlayer.formationId);
                    Main.gUIManager.singleFightMode = false;
                    hideToGuideSingle();
                }
            }
            else if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_CONTEST)
            {
                // One stamina suffices for CONTEST fights; at zero the single-button popup appears
                // and nothing starts.
                if (Main.gPlayer.info.stamina > 0)
                {
                    Main.gPlayer.StartNpcFight(target_id);
                    Main.gUIManager.singleFightMode = false;
                    hideToContest();
                }
                else
                {
                    Main.ShowPopUpBox(Main.gGlobal.gameConfig.texts.GetString("MSG_PARTNER_FORCE_"), 1, null);
                }
            }
            else if (battleType == BATTLE_RESULT.BATTLE_TYPE.BATTLE_TYPE_CAMPAIGN)
            {
                // CAMPAIGN fights start with no checks and close via hideToGuide.
                Main.gPlayer.StartSpecialFight(target_id);
                Main.gUIManager.singleFightMode = false;
                hideToGuide();
            }
        }
    }
}
