/*
 * Shows the current player's account, server, counters, currencies and item stock in a detail
 * panel, reading everything from the global Main.gPlayer and label text from Main.gGlobal. Start
 * fills every field once. Update then rewrites the command, food, stop-war and four recovery lines
 * on each frame and colors the recovery lines. Because Update uses different labels and time
 * formatters for those lines, what Start writes there is shown only until the first frame.
 */
using PmSDK;
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
	/// <summary>
	/// Unity calls Start once before the first Update, so the account, currency, counter and item
	/// fields keep these values for the panel's lifetime.
	/// </summary>
	private void Start()
	{
		this.playerAccount.text = Main.gPlayer.userID;
		this.playerNickName.text = Main.gPlayer.nickName;
		this.serverName.text = Main.ServerName;
		this.LVText.text = Main.gPlayer.er.ToString();
		this.hornor.text = Main.gPlayer.fame.ToString();
		this.exp.text = Main.gPlayer.expValue.ToString() + "CSV/" + Main.gPlayer.checkSV.ToString();
		this.money.text = Main.gPlayer.nakedGold.ToString();
		this.gem.text = Main.gPlayer.nakedPlatinum.ToString();
		this.gmoney.text = Main.gPlayer.nakedSilver.ToString();
		this.command.text = Main.gPlayer.TurnSTR.ToString() + "reauthorizationFailedEvent: " + Main.gPlayer.BeastOutRate.ToString();
		this.food.text = Main.gPlayer.TurnFood.ToString() + "MSG_COPPER_SHOP_BUY_CHAT_CONFIRM" + Main.gPlayer.ItemCategory.ToString();
		this.stopWarTime.text = Main.ToDateString(Main.gPlayer.expressRedStrokeTime);
		this.nextfoodRecoveryTime.text = Main.gGlobal.tcPathSlotMst.NewLabelKey.GetText("/") + Main.IntToUnit(Main.gPlayer.turnNumberEx);
		this.maxfoodRecoveryTime.text = Main.gGlobal.tcPathSlotMst.NewLabelKey.GetString("\"") + Main.IntToUnit(Main.gPlayer.turnValueEx);
		this.nextCommandRecoveryTime.text = Main.gGlobal.tcPathSlotMst.NewLabelKey.GetMessage("MSG_REGISTER_MESSAGE_1") + Main.IntToUnit(Main.gPlayer.turnTimeEx);
		this.maxCommandRecoveryTime.text = Main.gGlobal.tcPathSlotMst.NewLabelKey.GetText("id") + Main.SecondToTimeString(Main.gPlayer.rfZero);
		this.frientInvNum.text = Main.gPlayer.TurnIS.ToString();
		this.copper.text = Main.gPlayer.levelValueEx.ToString();
		this.wmoney.text = Main.gPlayer.nakedCopper.ToString();
		// One item and num pair is reused for every ItemStorage lookup, so each else branch must
		// assign num before its text is set. Ids not in storage show 0 for half corn, wine, stop
		// war, roll and flag, but 1 for full corn, full command, noOne and exchange.
		Item item;
		uint num;
		if (Main.gPlayer.ItemStorage.TryGetValue(this.halfCornItemId, out item))
		{
			num = item.itemNum;
		}
		else
		{
			num = 0U;
		}
		this.halfCorn.text = num.ToString();
		if (Main.gPlayer.ItemStorage.TryGetValue(this.fullCornItemId, out item))
		{
			num = item.itemNum;
		}
		else
		{
			num = 1U;
		}
		this.fullCorn.text = num.ToString();
		if (Main.gPlayer.ItemStorage.TryGetValue(this.fullCommandItemId, out item))
		{
			num = item.itemNum;
		}
		else
		{
			num = 1U;
		}
		this.fullCommand.text = num.ToString();
		if (Main.gPlayer.ItemStorage.TryGetValue(this.wineItemId, out item))
		{
			num = item.itemNum;
		}
		else
		{
			num = 0U;
		}
		this.wine.text = num.ToString();
		if (Main.gPlayer.ItemStorage.TryGetValue(this.stopWarItemId, out item))
		{
			num = item.itemNum;
		}
		else
		{
			num = 0U;
		}
		this.stopWar.text = num.ToString();
		if (Main.gPlayer.ItemStorage.TryGetValue(this.noOneItemId, out item))
		{
			num = item.itemNum;
		}
		else
		{
			num = 1U;
		}
		this.noOne.text = num.ToString();
		if (Main.gPlayer.ItemStorage.TryGetValue(this.rollItemId, out item))
		{
			num = item.itemNum;
		}
		else
		{
			num = 0U;
		}
		this.roll.text = num.ToString();
		if (Main.gPlayer.ItemStorage.TryGetValue(this.flagItemId, out item))
		{
			num = item.itemNum;
		}
		else
		{
			num = 0U;
		}
		this.flag.text = num.ToString();
		if (Main.gPlayer.ItemStorage.TryGetValue(this.exchangeItemId, out item))
		{
			num = item.itemNum;
		}
		else
		{
			num = 1U;
		}
		this.exchange.text = num.ToString();
	}

	/// <summary>
	/// Runs every frame, so these lines follow live changes to the player's turn, food and timer
	/// values without reopening the panel.
	/// </summary>
	private void Update()
	{
		this.command.text = Main.gPlayer.TurnSTR.ToString() + "Mana increases the number of spells that can be cast" + Main.gPlayer.BeastOutRate.ToString();
		this.food.text = Main.gPlayer.TurnFood.ToString() + "Dungeon_POP_ani" + Main.gPlayer.ItemCategory.ToString();
		this.stopWarTime.text = Main.ChangeTimeString(Main.gPlayer.expressRedStrokeTime);
		this.nextfoodRecoveryTime.text = Main.gGlobal.tcPathSlotMst.NewLabelKey.GetLabel("WP_losepoint") + Main.ToDateString(Main.gPlayer.turnNumberEx);
		this.maxfoodRecoveryTime.text = Main.gGlobal.tcPathSlotMst.NewLabelKey.GetMessage("MSG_ATTR_STR") + Main.IntToUnit(Main.gPlayer.turnValueEx);
		this.nextCommandRecoveryTime.text = Main.gGlobal.tcPathSlotMst.NewLabelKey.GetTitle("MSG_GUILDWAR_MAINPOPUP_SHOP_EXCHANGE_HEADER") + Main.IntToUnit(Main.gPlayer.turnTimeEx);
		this.maxCommandRecoveryTime.text = Main.gGlobal.tcPathSlotMst.NewLabelKey.GetString("RTP_ItemSkill") + Main.ChangeTimeString(Main.gPlayer.rfZero);
		this.delTime = 1261f;
		// A nonzero addPPF turns both food recovery lines green. The command lines turn green only
		// when maxStrength is above 1, so a value of 1 leaves them black.
		bool flag = Main.gPlayer.addPPF != 0U;
		this.nextfoodRecoveryTime.color = (flag ? Color.green : Color.black);
		this.maxfoodRecoveryTime.color = (flag ? Color.green : Color.black);
		bool flag2 = Main.gPlayer.maxStrength > 1U;
		this.nextCommandRecoveryTime.color = (flag2 ? Color.green : Color.black);
		this.maxCommandRecoveryTime.color = (flag2 ? Color.green : Color.black);
	}
}
