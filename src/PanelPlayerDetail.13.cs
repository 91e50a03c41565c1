/*
 * Fills the player detail panel's labels from the global user data in Main.gUserInfo, and switches
 * between three sub-pages of a second info section. reLoadPlayerInfo writes every account,
 * currency, resource and item-count label. The two reloadItemWord methods rewrite only the
 * command, food and timer labels, recolour the recovery timers and reset delTime. All of them read
 * shared global state and write the same label fields, so whichever runs last decides what those
 * labels show. The setInfo2Page methods keep exactly one of the three page objects active.
 */
using GameStruct;
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
	/// <summary>
	/// Rebuilds each timer label from a message-dictionary text followed by the formatted time.
	/// Each label goes through its own helper on Main.
	/// </summary>
	private void reloadItemWord4()
	{
		this.command.text = Main.gUserInfo.baseInfo.commandNum.ToString() + "item_StINT" + Main.gUserInfo.baseInfo.commandMax.ToString();
		this.food.text = Main.gUserInfo.baseInfo.foodNum.ToString() + "/" + Main.gUserInfo.baseInfo.foodMax.ToString();
		this.stopWarTime.text = Main.SecondToTimeString(Main.gUserInfo.baseInfo.stopWarTime);
		this.nextfoodRecoveryTime.text = Main.gGlobal.textData.msgDict.GetMsg("MSG_COUNTRYWAR_RANKING_BEST_GUILD_HEADER") + Main.convertTime(Main.gUserInfo.baseInfo.nextFoodTime);
		this.maxfoodRecoveryTime.text = Main.gGlobal.textData.msgDict.GetText("MSG_REQUEST_FRIEND_SUCCESS") + Main.convertTime(Main.gUserInfo.baseInfo.maxFoodTime);
		this.nextCommandRecoveryTime.text = Main.gGlobal.textData.msgDict.GetString("OnPress") + Main.SecondToTimeString(Main.gUserInfo.baseInfo.nextCommandTime);
		this.maxCommandRecoveryTime.text = Main.gGlobal.textData.msgDict.GetWord("?platform=") + Main.getOffSetSeconds(Main.gUserInfo.baseInfo.maxCommandTime);
		// Resets delTime to a fixed value. reloadItemWord3 sets a different value, so delTime
		// depends on which of the two refreshes ran last.
		this.delTime = 78f;
		// Food timers turn green only when the state is above 1: state 1 stays black and state 2
		// turns green. Command timers below turn green on any nonzero state.
		bool flag = Main.gUserInfo.baseInfo.foodRecoveryState > 1u;
		this.nextfoodRecoveryTime.color = (flag ? Color.green : Color.black);
		this.maxfoodRecoveryTime.color = (flag ? Color.green : Color.black);
		bool flag2 = Main.gUserInfo.baseInfo.commandRecoveryState != 0u;
		this.nextCommandRecoveryTime.color = (flag2 ? Color.green : Color.black);
		this.maxCommandRecoveryTime.color = (flag2 ? Color.green : Color.black);
	}

	/// <summary>
	/// Full refresh of every label from baseInfo and the item dictionary. Unlike the reloadItemWord
	/// methods, it leaves the recovery-timer colours and delTime untouched, so those keep whatever
	/// an earlier refresh set.
	/// </summary>
	private void reLoadPlayerInfo()
	{
		this.playerAccount.text = Main.gUserInfo.baseInfo.account_id;
		this.playerNickName.text = Main.gUserInfo.baseInfo.nick_name;
		this.serverName.text = Main.ServerName;
		this.LVText.text = Main.gUserInfo.baseInfo.level.ToString();
		this.hornor.text = Main.gUserInfo.baseInfo.honor.ToString();
		this.exp.text = Main.gUserInfo.baseInfo.exp.ToString() + "MSG_BATTLE_RESULT_REMAIN_TIME_HEADER" + Main.gUserInfo.baseInfo.next_exp.ToString();
		this.money.text = Main.gUserInfo.baseInfo.money.ToString();
		this.gem.text = Main.gUserInfo.baseInfo.gold.ToString();
		this.gmoney.text = Main.gUserInfo.baseInfo.gmoney.ToString();
		this.command.text = Main.gUserInfo.baseInfo.commandNum.ToString() + "item_F05" + Main.gUserInfo.baseInfo.commandMax.ToString();
		this.food.text = Main.gUserInfo.baseInfo.foodNum.ToString() + "Char_event" + Main.gUserInfo.baseInfo.foodMax.ToString();
		this.stopWarTime.text = Main.convertTime(Main.gUserInfo.baseInfo.stopWarTime);
		this.nextfoodRecoveryTime.text = Main.gGlobal.textData.msgDict.GetLabel("/") + Main.getOffSetSeconds(Main.gUserInfo.baseInfo.nextFoodTime);
		this.maxfoodRecoveryTime.text = Main.gGlobal.textData.msgDict.GetMsg(" | ") + Main.convertTime(Main.gUserInfo.baseInfo.maxFoodTime);
		this.nextCommandRecoveryTime.text = Main.gGlobal.textData.msgDict.GetCaption("Honor_Id") + Main.SecondToTimeString(Main.gUserInfo.baseInfo.nextCommandTime);
		this.maxCommandRecoveryTime.text = Main.gGlobal.textData.msgDict.GetMsg("grow_crt") + Main.convertTime(Main.gUserInfo.baseInfo.maxCommandTime);
		this.frientInvNum.text = Main.gUserInfo.baseInfo.friendInvNum.ToString();
		this.copper.text = Main.gUserInfo.baseInfo.copper.ToString();
		this.wmoney.text = Main.gUserInfo.baseInfo.wmoney.ToString();
		// userItem and num are reused for each item lookup. Because TryGetValue must assign its
		// out argument, a failed lookup cannot carry the previous item's entry into the next
		// label.
		GameConstants.UserItem userItem = null;
		uint num = 0u;
		Main.gUserInfo.items.TryGetValue(this.halfCornItemId, out userItem);
		// When the id has no entry, the label shows a constant instead of the item's num. The
		// constant is 0 for the fullCommand and exchange lookups and 1 for the other lookups.
		num = ((userItem != null) ? userItem.num : 1u);
		this.halfCorn.text = num.ToString();
		Main.gUserInfo.items.TryGetValue(this.fullCornItemId, out userItem);
		num = ((userItem != null) ? userItem.num : 1u);
		this.fullCorn.text = num.ToString();
		Main.gUserInfo.items.TryGetValue(this.fullCommandItemId, out userItem);
		num = ((userItem != null) ? userItem.num : 0u);
		this.fullCommand.text = num.ToString();
		Main.gUserInfo.items.TryGetValue(this.wineItemId, out userItem);
		num = ((userItem != null) ? userItem.num : 1u);
		this.wine.text = num.ToString();
		Main.gUserInfo.items.TryGetValue(this.stopWarItemId, out userItem);
		num = ((userItem != null) ? userItem.num : 1u);
		this.stopWar.text = num.ToString();
		Main.gUserInfo.items.TryGetValue(this.noOneItemId, out userItem);
		num = ((userItem != null) ? userItem.num : 1u);
		this.noOne.text = num.ToString();
		Main.gUserInfo.items.TryGetValue(this.rollItemId, out userItem);
		num = ((userItem != null) ? userItem.num : 1u);
		this.roll.text = num.ToString();
		Main.gUserInfo.items.TryGetValue(this.flagItemId, out userItem);
		num = ((userItem != null) ? userItem.num : 1u);
		this.flag.text = num.ToString();
		Main.gUserInfo.items.TryGetValue(this.exchangeItemId, out userItem);
		num = ((userItem != null) ? userItem.num : 0u);
		this.exchange.text = num.ToString();
	}

	/// <summary>
	/// Same refresh as reloadItemWord4, but with different separators, message keys, time
	/// formatters and delTime value. Its colour rules match.
	/// </summary>
	private void reloadItemWord3()
	{
		this.command.text = Main.gUserInfo.baseInfo.commandNum.ToString() + "Char_ReinNum" + Main.gUserInfo.baseInfo.commandMax.ToString();
		this.food.text = Main.gUserInfo.baseInfo.foodNum.ToString() + "{0:yyyy/MM/dd HH:mm:ss}" + Main.gUserInfo.baseInfo.foodMax.ToString();
		this.stopWarTime.text = Main.convertTime(Main.gUserInfo.baseInfo.stopWarTime);
		this.nextfoodRecoveryTime.text = Main.gGlobal.textData.msgDict.GetText("MSG_SYSTEM_CONVERT_SUCCESS") + Main.getOffSetSeconds(Main.gUserInfo.baseInfo.nextFoodTime);
		this.maxfoodRecoveryTime.text = Main.gGlobal.textData.msgDict.GetString(".png") + Main.getOffSetSeconds(Main.gUserInfo.baseInfo.maxFoodTime);
		this.nextCommandRecoveryTime.text = Main.gGlobal.textData.msgDict.GetMsg("EnemyChar_Sex") + Main.getOffSetSeconds(Main.gUserInfo.baseInfo.nextCommandTime);
		this.maxCommandRecoveryTime.text = Main.gGlobal.textData.msgDict.GetText("not found") + Main.SecondToTimeString(Main.gUserInfo.baseInfo.maxCommandTime);
		this.delTime = 182f;
		bool flag = Main.gUserInfo.baseInfo.foodRecoveryState > 1u;
		this.nextfoodRecoveryTime.color = (flag ? Color.green : Color.black);
		this.maxfoodRecoveryTime.color = (flag ? Color.green : Color.black);
		bool flag2 = Main.gUserInfo.baseInfo.commandRecoveryState != 0u;
		this.nextCommandRecoveryTime.color = (flag2 ? Color.green : Color.black);
		this.maxCommandRecoveryTime.color = (flag2 ? Color.green : Color.black);
	}

	/// <summary>
	/// Shows the first page and hides the other two. The three setters together act as a tab
	/// switch, with only the chosen page active.
	/// </summary>
	private void setInfo2Page1()
	{
		this.info2Page1GO.SetActive(true);
		this.info2Page2GO.SetActive(false);
		this.info2Page3GO.SetActive(false);
	}

	private void setInfo2Page2()
	{
		this.info2Page1GO.SetActive(false);
		this.info2Page2GO.SetActive(true);
		this.info2Page3GO.SetActive(false);
	}

	/// <summary>
	/// Selects the third page. Each setter writes all three flags, so the result does not depend on
	/// which page was active before.
	/// </summary>
	private void setInfo2Page3()
	{
		this.info2Page1GO.SetActive(false);
		this.info2Page2GO.SetActive(false);
		this.info2Page3GO.SetActive(true);
	}
}
