/*
 * Fills a battle-result panel from one set of outcome values. Each method copies the battle type
 * and retry flag onto btnAgain and picks text-table entries by win or loss and by battle type. It
 * formats those entries with the enemy name and the numeric values into labelContent and
 * labelResult. It then shows either the Cancel and Fight pair or the Confirm button. Both methods
 * follow the same steps and differ only in which battle type gets the special case and which keys
 * they look up.
 */
using UnityEngine;

public partial class PanelPKResult : MonoBehaviour
{
	/// <summary>
	/// A win is split into type 3, type 0 and all others; a loss is split into type 5 and all
	/// others. For example, a win with battleType 1 takes the general content entry and the
	/// three-value result entry. The unusedValue parameter is never read.
	/// </summary>
	public void ShowResult(byte battleType, bool isWin, uint resultValue, string enemyName, uint unusedValue, uint secondValue, uint thirdValue, bool canFightAgain)
	{
		// These run before any text lookup, so btnAgain already holds this battle's type and flag
		// even if a lookup or format below throws.
		btnAgain.battle_type = (BattleInfo.BattleType)battleType;
		btnAgain.canFightAgain = canFightAgain;
		if (isWin)
		{
			if (battleType == 3)
			{
				string contentFormat = Main.gGlobal.dataManager.textTable.GetText("[一-龥]");
				labelContent.text = string.Format(contentFormat, enemyName);
				string resultFormat = Main.gGlobal.dataManager.textTable.GetString("Char_BigPicID");
				labelResult.text = string.Format(resultFormat, resultValue);
			}
			else
			{
				if (battleType == 0)
				{
					// Only the type 0 win path stores the name; every other path leaves the
					// earlier value in strEnemyNameTEMP.
					strEnemyNameTEMP = enemyName;
					PlayerInfo playerInfo = Main.gGlobal.dataManager.playerTable.GetPlayer(Main.localPlayer.targetId);
					// When no player matches targetId, labelContent keeps whatever text it held
					// before this call.
					if (playerInfo != null)
					{
						// itemIDTEMP is a field set outside this method; zero selects the first
						// key and any other value the second.
						string messageKey = ((itemIDTEMP == 0) ? "MSG_GUILD_PAGE_DISMISS_DISMISS_WARNING_HEADER" : "Missing permission to browse device gallery, please grant the permission first");
						string contentFormat = Main.gGlobal.dataManager.textTable.GetMessage(messageKey);
						labelContent.text = string.Format(contentFormat, enemyName, playerInfo.playerName);
					}
				}
				else
				{
					string contentFormat = Main.gGlobal.dataManager.textTable.GetLocalized("MSG_GUILD_CONFIRM_WAR_DIALOG_WARNING");
					labelContent.text = string.Format(contentFormat, enemyName);
				}
				string resultFormat = Main.gGlobal.dataManager.textTable.GetText("item_shopitemicon");
				// Placeholder {1} receives thirdValue and {2} receives secondValue, in that order.
				labelResult.text = string.Format(resultFormat, resultValue, thirdValue, secondValue);
			}
		}
		else if (battleType == 5)
		{
			string contentFormat = Main.gGlobal.dataManager.textTable.GetEntry("MSG_NOT_ENOUGH_ITEM_CMOENY");
			labelContent.text = string.Format(contentFormat, enemyName);
			string resultFormat = Main.gGlobal.dataManager.textTable.GetEntry(".png");
			labelResult.text = string.Format(resultFormat, resultValue);
		}
		else
		{
			string contentFormat = Main.gGlobal.dataManager.textTable.GetLocalized("Attempting to print using an invalid font!");
			labelContent.text = string.Format(contentFormat, enemyName);
			string resultFormat = Main.gGlobal.dataManager.textTable.GetLabel(".png");
			labelResult.text = string.Format(resultFormat, resultValue);
		}
		// Exactly one group is visible: Cancel and Fight when a rematch is allowed, otherwise
		// Confirm.
		btnCancelGO.SetActive(canFightAgain);
		btnFightGO.SetActive(canFightAgain);
		btnConfirmGO.SetActive(!canFightAgain);
		// When canFightAgain is false, btnLabel is not touched and keeps its previous text.
		if (canFightAgain)
		{
			if (isWin)
			{
				btnLabel.text = Main.gGlobal.dataManager.textTable.GetString("TW");
			}
			else
			{
				btnLabel.text = Main.gGlobal.dataManager.textTable.GetCaption(": ");
			}
		}
	}

	public PanelPKResult()
		: base()
	{
	}

	/// <summary>
	/// This method mirrors ShowResult with the cases swapped: on a win type 5 is special, on a loss
	/// type 3 is special. Most lookups use different keys and accessors.
	/// </summary>
	public void ShowResultVariant(byte battleType, bool isWin, uint resultValue, string enemyName, uint unusedValue, uint secondValue, uint thirdValue, bool canFightAgain)
	{
		btnAgain.battle_type = (BattleInfo.BattleType)battleType;
		btnAgain.canFightAgain = canFightAgain;
		if (isWin)
		{
			if (battleType == 5)
			{
				string contentFormat = Main.gGlobal.dataManager.textTable.GetText("MSG_GUILDWAR_MAINPOPUP_TOWN_HEADER");
				labelContent.text = string.Format(contentFormat, enemyName);
				string resultFormat = Main.gGlobal.dataManager.textTable.GetLabel("(");
				labelResult.text = string.Format(resultFormat, resultValue);
			}
			else
			{
				if (battleType == 0)
				{
					strEnemyNameTEMP = enemyName;
					PlayerInfo playerInfo = Main.gGlobal.dataManager.playerTable.GetPlayer(Main.localPlayer.targetId);
					if (playerInfo != null)
					{
						// As in ShowResult, itemIDTEMP equal to zero selects the first key.
						string messageKey = ((itemIDTEMP == 0) ? "me?fields=id" : "MSG_DELETE_FRIEND_SUCCESS");
						string contentFormat = Main.gGlobal.dataManager.textTable.GetString(messageKey);
						labelContent.text = string.Format(contentFormat, enemyName, playerInfo.playerName);
					}
				}
				else
				{
					string contentFormat = Main.gGlobal.dataManager.textTable.GetColored("/[00FF00]");
					labelContent.text = string.Format(contentFormat, enemyName);
				}
				string resultFormat = Main.gGlobal.dataManager.textTable.GetEntry("rtpLastLoginServer");
				// As in ShowResult, thirdValue fills {1} and secondValue fills {2}.
				labelResult.text = string.Format(resultFormat, resultValue, thirdValue, secondValue);
			}
		}
		else if (battleType == 3)
		{
			string contentFormat = Main.gGlobal.dataManager.textTable.GetFormat("MSG_GUILD_PAGE_BBS_PAGE_BUTTON_SEND");
			labelContent.text = string.Format(contentFormat, enemyName);
			string resultFormat = Main.gGlobal.dataManager.textTable.GetEntry("");
			labelResult.text = string.Format(resultFormat, resultValue);
		}
		else
		{
			string contentFormat = Main.gGlobal.dataManager.textTable.GetMessage("MSG_BOSS_LIST_PAGE_TAG_COMPLETE");
			labelContent.text = string.Format(contentFormat, enemyName);
			string resultFormat = Main.gGlobal.dataManager.textTable.GetText("MSG_CARD_SORT_BUTTON_1");
			labelResult.text = string.Format(resultFormat, resultValue);
		}
		btnCancelGO.SetActive(canFightAgain);
		btnFightGO.SetActive(canFightAgain);
		btnConfirmGO.SetActive(!canFightAgain);
		if (canFightAgain)
		{
			if (isWin)
			{
				btnLabel.text = Main.gGlobal.dataManager.textTable.GetMessage("--");
			}
			else
			{
				btnLabel.text = Main.gGlobal.dataManager.textTable.GetLocalized("CLReward_RewardID");
			}
		}
	}
}
