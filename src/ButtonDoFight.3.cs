public partial class ButtonDoFight : HidePopup
{
	/// <summary>
	/// Copied into Main.player.fightTargetId and passed to whichever fight call the battle type
	/// selects.
	/// </summary>
	public uint target_id;

	public Protocol.BattleType battleType;

	/// <summary>
	/// Until the tutorial is done, a click runs the tutorial fight instead. Afterwards the target
	/// is recorded and battleType picks the path; a type no branch matches only records the target.
	/// </summary>
	private void clicked()
	{
		if (!Main.player.isTutorialDone)
		{
			Main.gUIManager.tutorialManager.DoTutorialFight();
			this.HidePopupWindow();
		}
		else
		{
			Main.player.fightTargetId = this.target_id;
			// NONE takes the same path as PVP.
			if (this.battleType == Protocol.BattleType.BATTLE_TYPE_NONE || this.battleType == Protocol.BattleType.BATTLE_TYPE_PVP)
			{
				// A restrictState of 2 or more blocks the fight and shows a popup.
				if (Main.player.info.restrictState > 1u)
				{
					Main.ShowPopUpBox2Button(Main.gGlobal.dataManager.textTable.GetText("MSG_CHANGE_NAME_INVITE_CODE_INPUT_HEADER"), 1, true, null, null);
					return;
				}
				// A team over its cost budget opens the team editor with a warning instead of
				// fighting.
				if (Main.player.teamCost > Main.player.info.maxTeamCost)
				{
					Main.gUIManager.teamCostWarning.SetActive(true);
					Main.gUIManager.teamEditPanel.Refresh();
					Main.gUIManager.teamEditPanel.ShowPanel();
				}
				else
				{
					Main.player.StartPvpFight(this.target_id, Main.gGlobal.player.selectedTeam);
					// Input is switched off after each fight request in all three paths.
					Main.gUIManager.isInputEnabled = false;
					this.HideForPvp();
				}
			}
			else if (this.battleType == Protocol.BattleType.BATTLE_TYPE_CONTEST)
			{
				// Needs contestLevel of at least 2; lower levels get a message popup.
				if (Main.player.info.contestLevel > 1)
				{
					Main.player.StartContestFight(this.target_id);
					Main.gUIManager.isInputEnabled = false;
					this.HidePopupWindow();
				}
				else
				{
					Main.ShowPopUpBox(Main.gGlobal.dataManager.textTable.GetMessage("Prefab/Effect/effect014_Item_Enchant"), 1, null);
				}
			}
			else if (this.battleType == Protocol.BattleType.BATTLE_TYPE_RAID)
			{
				Main.player.StartRaidFight(this.target_id);
				Main.gUIManager.isInputEnabled = false;
				this.HideForRaid();
			}
		}
	}
}
