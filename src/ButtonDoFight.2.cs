/*
 * Starts a fight against the stored target_id from one of four handlers, each picking its path
 * from battleType. When offline, each handler skips the network and calls the tutorial manager,
 * then closes its own UI. When online, each stores the target on the net manager first. For NONE
 * or the handler's main type, it checks the fight count, then the stamina cost, and only then
 * sends a PvP request and sets fightStarted. Other matching types send a guild or special fight,
 * and a type that matches no branch returns without doing anything.
 */
using UnityEngine;

public partial class ButtonDoFight : HidePopup
{
	private void DoPvpFight()
	{
		// Offline play skips every server check and goes straight to a local tutorial battle.
		if (!Main.netManager.isOnline)
		{
			Main.gUIManager.tutorialManager.DoTutorialBattle();
			ClosePopup();
			return;
		}
		// The target id is stored before any check, so it stays set even when a later check stops
		// the fight.
		Main.netManager.fightTargetId = this.target_id;
		if (this.battleType == GameProtocol.BattleType.BATTLE_TYPE_NONE || this.battleType == GameProtocol.BattleType.BATTLE_TYPE_PVP)
		{
			// A fightCount above 1 blocks the fight with a two-button popup: a count of 2 shows
			// the popup, while 1 or 0 passes.
			if (Main.netManager.player.fightCount > 1u)
			{
				Main.ShowPopUpBox2Button(Main.gGlobal.config.textTable.GetText("/Resources/Xml/"), 1, true, null, null);
				return;
			}
			// The stamina check runs only after the count check. When the cost exceeds current
			// stamina, for example a cost of 5 with a stamina of 3, the stamina panel is shown and
			// no request is sent.
			if (Main.netManager.staminaCost > Main.netManager.player.stamina)
			{
				Main.gUIManager.staminaPopup.SetActive(true);
				Main.gUIManager.staminaPanel.Refresh();
				Main.gUIManager.staminaPanel.OpenPanel();
				return;
			}
			// The request carries the global fight mode, and fightStarted and the hide step follow
			// only after the send call.
			Main.netManager.SendPvpFight(this.target_id, Main.gGlobal.netManager.fightMode);
			Main.gUIManager.fightStarted = false;
			this.HidePanel();
			return;
		}
		else if (this.battleType == GameProtocol.BattleType.BATTLE_TYPE_GUILD_CONTEST)
		{
			// A guild contest fight needs a guildPost greater than 1, so posts of 0 or 1 get a
			// notice instead.
			if (Main.netManager.player.guildPost > 1)
			{
				Main.netManager.SendGuildFight(this.target_id);
				Main.gUIManager.fightStarted = false;
				this.ClosePopup();
				return;
			}
			Main.ShowNoticeBox(Main.gGlobal.config.textTable.GetString("MSG_GUILD_POST_DOWN"), 1, null);
			return;
		}
		else
		{
			// Only event battles reach the special-fight request, and any other type returns with
			// nothing sent.
			if (this.battleType == GameProtocol.BattleType.BATTLE_TYPE_EVENT)
			{
				Main.netManager.SendSpecialFight(this.target_id);
				Main.gUIManager.fightStarted = true;
				this.Dismiss();
			}
			return;
		}
	}

	private void DoSnatchFight()
	{
		if (!Main.netManager.isOnline)
		{
			Main.gUIManager.tutorialManager.DoTutorialBattle();
			this.CloseWindow();
			return;
		}
		Main.netManager.fightTargetId = this.target_id;
		// The gate order is the same as in DoPvpFight, and snatch battles still go through
		// SendPvpFight.
		if (this.battleType == GameProtocol.BattleType.BATTLE_TYPE_NONE || this.battleType == GameProtocol.BattleType.BATTLE_TYPE_SNATCH)
		{
			if (Main.netManager.player.fightCount > 1u)
			{
				Main.ShowPopUpBox2Button(Main.gGlobal.config.textTable.GetMessage("rtpLastLoginServer"), 0, false, null, null);
				return;
			}
			if (Main.netManager.staminaCost > Main.netManager.player.stamina)
			{
				Main.gUIManager.staminaPopup.SetActive(false);
				Main.gUIManager.staminaPanel.Refresh();
				Main.gUIManager.staminaPanel.ShowPanel();
				return;
			}
			Main.netManager.SendPvpFight(this.target_id, Main.gGlobal.netManager.fightMode);
			Main.gUIManager.fightStarted = true;
			this.HidePanel();
			return;
		}
		else
		{
			if (this.battleType == GameProtocol.BattleType.BATTLE_TYPE_GUILDWAR)
			{
				if (Main.netManager.player.guildPost > 1)
				{
					Main.netManager.SendGuildFight(this.target_id);
					Main.gUIManager.fightStarted = true;
					this.hide();
					return;
				}
				Main.ShowNoticeBox(Main.gGlobal.config.textTable.GetLabel("\n"), 0, null);
				return;
			}
			// Types other than NONE, SNATCH and GUILDWAR do nothing here.
			return;
		}
	}

	private void DoPvpFightWithSetup()
	{
		if (!Main.netManager.isOnline)
		{
			// This offline branch asks the tutorial manager to skip the tutorial fight rather than
			// run one.
			Main.gUIManager.tutorialManager.SkipTutorialFight();
			this.HidePanel();
			return;
		}
		Main.netManager.fightTargetId = this.target_id;
		if (this.battleType == GameProtocol.BattleType.BATTLE_TYPE_NONE || this.battleType == GameProtocol.BattleType.BATTLE_TYPE_PVP)
		{
			if (Main.netManager.player.fightCount > 1u)
			{
				Main.ShowPopUpBox2Button(Main.gGlobal.config.textTable.GetValue("strongEnemy"), 1, true, null, null);
				return;
			}
			if (Main.netManager.staminaCost > Main.netManager.player.stamina)
			{
				Main.gUIManager.staminaPopup.SetActive(false);
				// SetupPanel is called in place of Refresh before the stamina panel is shown.
				Main.gUIManager.staminaPanel.SetupPanel();
				Main.gUIManager.staminaPanel.ShowPanel();
				return;
			}
			Main.netManager.SendPvpFight(this.target_id, Main.gGlobal.netManager.fightMode);
			Main.gUIManager.fightStarted = false;
			this.ClosePopup();
			return;
		}
		else
		{
			// World boss fights use the special-fight request with no guildPost check.
			if (this.battleType == GameProtocol.BattleType.BATTLE_TYPE_WORLD_BOSS)
			{
				Main.netManager.SendSpecialFight(this.target_id);
				Main.gUIManager.fightStarted = false;
				this.Dismiss();
			}
			return;
		}
	}

	private void DoTutorialPvpFight()
	{
		if (!Main.netManager.isOnline)
		{
			Main.gUIManager.tutorialManager.DoTutorialFight();
			this.ClosePopup();
			return;
		}
		Main.netManager.fightTargetId = this.target_id;
		if (this.battleType == GameProtocol.BattleType.BATTLE_TYPE_NONE || this.battleType == GameProtocol.BattleType.BATTLE_TYPE_PVP)
		{
			if (Main.netManager.player.fightCount > 1u)
			{
				Main.ShowPopUpBox2Button(Main.gGlobal.config.textTable.GetEntry("MSG_GUILD_PAGE_EXPEL_WARNING"), 0, true, null, null);
				return;
			}
			if (Main.netManager.staminaCost > Main.netManager.player.stamina)
			{
				Main.gUIManager.staminaPopup.SetActive(true);
				Main.gUIManager.staminaPanel.Refresh();
				Main.gUIManager.staminaPanel.DisplayPanel();
				return;
			}
			Main.netManager.SendPvpFight(this.target_id, Main.gGlobal.netManager.fightMode);
			Main.gUIManager.fightStarted = true;
			this.HideAll();
			return;
		}
		else
		{
			// Guild boss fights share the guildPost above 1 rule, but a failed check shows a plain
			// popup box rather than a notice.
			if (this.battleType == GameProtocol.BattleType.BATTLE_TYPE_GUILD_BOSS)
			{
				if (Main.netManager.player.guildPost > 1)
				{
					Main.netManager.SendGuildFight(this.target_id);
					Main.gUIManager.fightStarted = false;
					this.HideWindow();
					return;
				}
				Main.ShowPopUpBox(Main.gGlobal.config.textTable.Lookup("MSG_STOP_WAR_TIME_OVERFLOW"), 1, null);
				return;
			}
			return;
		}
	}
}
