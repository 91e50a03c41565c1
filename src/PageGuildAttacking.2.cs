/*
 * Copies the current guild war state from Main.Instance.GuildWar into this page. A one-time setup
 * check runs first, then the names, score and levels, then a series of tower and stronghold
 * entries, and finally a layout pass.
 */
using UnityEngine;
using P31RestKit;

public partial class PageGuildAttacking : MonoBehaviour
{
	/// <summary>
	/// Starts false. RefreshGuildWarInfo reads it to decide whether Initialize must run before any
	/// of the update calls.
	/// </summary>
	private bool isInitialized;
	private void RefreshGuildWarInfo()
	{
		// Setup is placed ahead of the update calls so they act on whatever Initialize prepares.
		// Without this check, the first refresh would skip that setup.
		if (!isInitialized)
		{
			Initialize();
		}
		// Only the attacker side gets a score here. The defender side gets just its name and
		// level.
		UpdateAttackerName(Main.Instance.GuildWar.AttackerName);
		UpdateDefenderName(Main.Instance.GuildWar.DefenderName);
		UpdateAttackerScore(Main.Instance.GuildWar.AttackerScore);
		UpdateAttackerLevel(Main.Instance.GuildWar.AttackerLevel);
		UpdateDefenderLevel(Main.Instance.GuildWar.DefenderLevel);
		// Each structure call takes a leading integer, then that structure's owner, durability,
		// max durability and status, all read directly from the guild war data.
		UpdateAllyStronghold(1, Main.Instance.GuildWar.AllyStrongholdAOwner, Main.Instance.GuildWar.AllyStrongholdADurability, Main.Instance.GuildWar.AllyStrongholdAMaxDurability, Main.Instance.GuildWar.AllyStrongholdAStatus);
		UpdateEnemyTower(0, Main.Instance.GuildWar.EnemyTowerAOwner, Main.Instance.GuildWar.EnemyTowerADurability, Main.Instance.GuildWar.EnemyTowerAMaxDurability, Main.Instance.GuildWar.EnemyTowerAStatus);
		UpdateEnemyStronghold(4, Main.Instance.GuildWar.EnemyStrongholdAOwner, Main.Instance.GuildWar.EnemyStrongholdADurability, Main.Instance.GuildWar.EnemyStrongholdAMaxDurability, Main.Instance.GuildWar.EnemyStrongholdAStatus);
		UpdateEnemyTower(6, Main.Instance.GuildWar.EnemyTowerBOwner, Main.Instance.GuildWar.EnemyTowerBDurability, Main.Instance.GuildWar.EnemyTowerBMaxDurability, Main.Instance.GuildWar.EnemyTowerBStatus);
		UpdateAllyTower(0, Main.Instance.GuildWar.AllyTowerAOwner, Main.Instance.GuildWar.AllyTowerADurability, Main.Instance.GuildWar.AllyTowerAMaxDurability, Main.Instance.GuildWar.AllyTowerAStatus);
		UpdateAllyStronghold(5, Main.Instance.GuildWar.AllyStrongholdBOwner, Main.Instance.GuildWar.AllyStrongholdBDurability, Main.Instance.GuildWar.AllyStrongholdBMaxDurability, Main.Instance.GuildWar.AllyStrongholdBStatus);
		UpdateAllyStronghold(1, Main.Instance.GuildWar.AllyStrongholdCOwner, Main.Instance.GuildWar.AllyStrongholdCDurability, Main.Instance.GuildWar.AllyStrongholdCMaxDurability, Main.Instance.GuildWar.AllyStrongholdCStatus);
		UpdateAllyStronghold(0, Main.Instance.GuildWar.AllyStrongholdDOwner, Main.Instance.GuildWar.AllyStrongholdDDurability, Main.Instance.GuildWar.AllyStrongholdDMaxDurability, Main.Instance.GuildWar.AllyStrongholdDStatus);
		UpdateEnemyTower(-111, Main.Instance.GuildWar.EnemyTowerCOwner, Main.Instance.GuildWar.EnemyTowerCDurability, Main.Instance.GuildWar.EnemyTowerCMaxDurability, Main.Instance.GuildWar.EnemyTowerCStatus);
		UpdateAllyTower(-99, Main.Instance.GuildWar.AllyTowerBOwner, Main.Instance.GuildWar.AllyTowerBDurability, Main.Instance.GuildWar.AllyTowerBMaxDurability, Main.Instance.GuildWar.AllyTowerBStatus);
		// Runs last, after every value is written, so the layout works from the updated content.
		RefreshLayout();
	}
}
