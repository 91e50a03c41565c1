/*
 * Two methods fill the result panel after a battle. Each stores the battle type and the
 * fight-again flag on btnAgain, then picks message-table format strings by win or loss and battle
 * type. It formats the enemy name and point values into labelContent and labelResult, and shows
 * either the cancel and fight buttons or the confirm button. ShowResultAlternate follows the same
 * flow as ShowResult but branches on different battle-type numbers and uses other message keys.
 */
using UnityEngine;

public partial class PanelPKResult : MonoBehaviour
{
	public void ShowResult(byte battleType, bool isWin, uint point, string enemyName, uint rank, uint gainValue, uint totalValue, bool canFightAgain)
	{
		// The byte is cast straight to the BATTLE_TYPE enum. It is stored on btnAgain before any
		// branch runs, so it is set whichever text path follows.
		btnAgain.battle_type = (PanelBattleCondition.BATTLE_TYPE)battleType;
		btnAgain.canFightAgain = canFightAgain;
		if (isWin)
		{
			// A win of type 5 formats the content with the enemy name only, and the result with
			// the point value only.
			if (battleType == 5)
			{
				string format = Main.gGlobal.dataManager.messageTable.GetMessage("MSG_TOURNAMENT_MAIN_MATCH_AREA_NUM_");
				labelContent.text = string.Format(format, enemyName);
				string format2 = Main.gGlobal.dataManager.messageTable.GetMessageText("MSG_DUNGEON_COMPLETE_HIGHEST_POINT");
				labelResult.text = string.Format(format2, point);
			}
			else
			{
				if (battleType == 0)
				{
					// The enemy name is kept on the instance in strEnemyNameTEMP, which other
					// members of the partial class can read.
					strEnemyNameTEMP = enemyName;
					Mail mailByUID = Main.gGlobal.dataManager.mailManager.GetMailByUID(Main.gPlayer.selectedMailUID);
					// If no mail matches selectedMailUID, labelContent keeps whatever text it had.
					// labelResult is still set below.
					if (mailByUID != null)
					{
						// A nonzero itemIDTEMP selects the first key; zero selects the second.
						string text = (itemIDTEMP != 0u) ? "MSG_CHARGE_SHOP_TIME_LIMIT" : " ";
						string format3 = Main.gGlobal.dataManager.messageTable.GetLocalizedMessage(text);
						// {0} is the enemy name and {1} is the mail's receiver_name.
						labelContent.text = string.Format(format3, enemyName, mailByUID.receiver_name);
					}
				}
				else
				{
					string format4 = Main.gGlobal.dataManager.messageTable.GetLocalizedText("\n");
					labelContent.text = string.Format(format4, enemyName);
				}
				string format5 = Main.gGlobal.dataManager.messageTable.GetText(":\n");
				// The arguments do not follow parameter order: {0} is point, {1} is totalValue and
				// {2} is gainValue.
				labelResult.text = string.Format(format5, point, totalValue, gainValue);
			}
		}
		else if (battleType == 8)
		{
			string format6 = Main.gGlobal.dataManager.messageTable.GetMessage("MSG_CHAPTERSTATUS_");
			labelContent.text = string.Format(format6, enemyName);
			string format7 = Main.gGlobal.dataManager.messageTable.GetString("MSG_LAST_UPDATE_TIME_1");
			labelResult.text = string.Format(format7, point);
		}
		else
		{
			string format8 = Main.gGlobal.dataManager.messageTable.GetLocalizedString("MSG_COPPER_PAGE_GENERAL_TAG_HEADER");
			labelContent.text = string.Format(format8, enemyName);
			string format9 = Main.gGlobal.dataManager.messageTable.GetMessageString("MSG_NOT_ENOUGH_ITEM_CON");
			labelResult.text = string.Format(format9, point);
		}
		// Cancel and fight appear together only when a rematch is allowed, and confirm only when
		// it is not.
		btnCancelGO.SetActive(canFightAgain);
		btnFightGO.SetActive(canFightAgain);
		btnConfirmGO.SetActive(!canFightAgain);
		// When no rematch is allowed, btnLabel keeps its previous text.
		if (canFightAgain)
		{
			if (isWin)
			{
				btnLabel.text = Main.gGlobal.dataManager.messageTable.GetText("[-]/");
			}
			else
			{
				btnLabel.text = Main.gGlobal.dataManager.messageTable.GetMessageText("MSG_GUILD_SEND_JOIN_REQUEST_DIALOG_CANCEL_BUTTON");
			}
		}
	}

	public void ShowResultAlternate(byte battleType, bool isWin, uint point, string enemyName, uint rank, uint gainValue, uint totalValue, bool canFightAgain)
	{
		// flag is always true, so canFightAgain != flag below equals !canFightAgain.
		bool flag = true;
		btnAgain.battle_type = (PanelBattleCondition.BATTLE_TYPE)battleType;
		btnAgain.canFightAgain = canFightAgain;
		if (isWin)
		{
			// Here a win special-cases type 3 where ShowResult uses 5, and the mail branch is type
			// 1 instead of 0.
			if (battleType == 3)
			{
				string format = Main.gGlobal.dataManager.messageTable.GetTextByKey("[-]");
				labelContent.text = string.Format(format, enemyName);
				string format2 = Main.gGlobal.dataManager.messageTable.GetMessageString("Audio/rtp_sfx14");
				labelResult.text = string.Format(format2, point);
			}
			else
			{
				if (battleType == 1)
				{
					strEnemyNameTEMP = enemyName;
					Mail mailByUID = Main.gGlobal.dataManager.mailManager.GetMailByUID(Main.gPlayer.selectedMailUID);
					// As in ShowResult, a missing mail leaves labelContent unchanged.
					if (mailByUID != null)
					{
						string text = (itemIDTEMP != 0u) ? "OnDrag" : "MSG_CHANGE_NAME_YES_BUTTON";
						string format3 = Main.gGlobal.dataManager.messageTable.GetMessageByKey(text);
						labelContent.text = string.Format(format3, enemyName, mailByUID.receiver_name);
					}
				}
				else
				{
					string format4 = Main.gGlobal.dataManager.messageTable.GetText("--");
					labelContent.text = string.Format(format4, enemyName);
				}
				string format5 = Main.gGlobal.dataManager.messageTable.GetMessageByKey("[-]");
				// The argument order here is point, then totalValue, then gainValue.
				labelResult.text = string.Format(format5, point, totalValue, gainValue);
			}
		}
		else if (battleType == 1)
		{
			// The loss special case is type 1, so type 1 takes the mail path on a win and this
			// path on a loss.
			string format6 = Main.gGlobal.dataManager.messageTable.GetText("MSG_SELL_CARD_MESSAGE_1");
			labelContent.text = string.Format(format6, enemyName);
			string format7 = Main.gGlobal.dataManager.messageTable.GetTextByKey("MSG_CARD_DETAIL_ADD_ATTRI_HEADER_SPACE");
			labelResult.text = string.Format(format7, point);
		}
		else
		{
			string format8 = Main.gGlobal.dataManager.messageTable.GetTextByKey(".png");
			labelContent.text = string.Format(format8, enemyName);
			string format9 = Main.gGlobal.dataManager.messageTable.GetLocalizedText("MSG_GUILD_EFFECT_FOOD_SPEED_UP");
			labelResult.text = string.Format(format9, point);
		}
		btnCancelGO.SetActive(canFightAgain);
		btnFightGO.SetActive(canFightAgain);
		btnConfirmGO.SetActive(canFightAgain != flag);
		// btnLabel is only rewritten when the fight-again buttons are visible.
		if (canFightAgain)
		{
			if (isWin)
			{
				btnLabel.text = Main.gGlobal.dataManager.messageTable.GetStringByKey("Commission_INTBonus_Rate");
			}
			else
			{
				btnLabel.text = Main.gGlobal.dataManager.messageTable.GetMessageByKey("--");
			}
		}
	}
}
