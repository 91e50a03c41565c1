/*
 * Copies the current user's profile values and selected inventory counts onto this panel's text
 * labels, and switches which info sub-pages are shown. Labels change only when InitInfoPageLabel
 * runs, so they are a snapshot and go stale until it is called again.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
	/// <summary>
	/// Needs Main.gUser, its baseInfo and item collection, and every label field to be set
	/// beforehand. Any of them being null throws partway through and leaves the later labels
	/// untouched.
	/// </summary>
	private void InitInfoPageLabel()
	{
		playerAccount.text = Main.gUser.baseInfo.userName;
		playerNickName.text = Main.gUser.baseInfo.userNickName;
		serverName.text = Main.ServerName;
		LVText.text = Main.gUser.baseInfo.level.ToString();
		hornor.text = Main.gUser.baseInfo.honor.ToString();
		exp.text = Main.gUser.baseInfo.currentExp.ToString()+"name_c"+Main.gUser.baseInfo.expNext.ToString();
		money.text = Main.gUser.baseInfo.money.ToString();
		gem.text = Main.gUser.baseInfo.gem.ToString();
		gmoney.text =Main.gUser.baseInfo.gMoney.ToString();
		command.text = Main.gUser.baseInfo.warrior.ToString()+"Self Grid NULL"+Main.gUser.baseInfo.warriorMax.ToString();
		food.text = Main.gUser.baseInfo.food.ToString()+"ShareRewardText"+Main.gUser.baseInfo.foodMax.ToString();
		stopWarTime.text = Main.SecondsToTimeText(Main.gUser.baseInfo.stopWarTime);
		nextfoodRecoveryTime.text = Main.gGlobal.textConfig.textTable.GetText("Prefab/Effect/WeatherEffect/RainingEffect") + Main.SecondToTimeString(Main.gUser.baseInfo.foodRecoveryTime);
		maxfoodRecoveryTime.text = Main.gGlobal.textConfig.textTable.GetTextValue("rank_B") + Main.SecondsToTimeText(Main.gUser.baseInfo.foodRecoveryMaxTime);
		nextCommandRecoveryTime.text = Main.gGlobal.textConfig.textTable.GetMessage("MSG_WARRIOR_RATE") + Main.SecondsToClockText(Main.gUser.baseInfo.warriorRecoveryTime);
		maxCommandRecoveryTime.text = Main.gGlobal.textConfig.textTable.GetString("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER") + Main.SecondToTimeString(Main.gUser.baseInfo.warriorRecoveryMaxTime);
		frientInvNum.text = Main.gUser.baseInfo.inviteFriendsLeftCount.ToString();
		copper.text = Main.gUser.baseInfo.copper.ToString();
		wmoney.text = Main.gUser.baseInfo.wMoney.ToString();
		// itemData and itemNum are reused for every lookup below. The initial 1 in itemNum is
		// overwritten before it is ever shown.
		ItemData itemData = null;
		uint itemNum = 1;
		// Reuse is sound because C# requires TryGetValue to write its out parameter on every call,
		// so a previous item's data cannot carry over.
		Main.gUser.item.TryGetValue(halfCornItemId, out itemData);
		// An item missing from the inventory shows 0 here and for most items below. Wine and roll
		// fall back to 0 as well.
		itemNum = itemData != null ? itemData.num : 0;
		// For example, if halfCornItemId is absent the label reads "0", and if it is held with num
		// 12 it reads "12".
		halfCorn.text = itemNum.ToString();
		Main.gUser.item.TryGetValue(fullCornItemId, out itemData);
		itemNum = itemData != null ? itemData.num : 0;
		fullCorn.text = itemNum.ToString();
		Main.gUser.item.TryGetValue(fullCommandItemId, out itemData);
		itemNum = itemData != null ? itemData.num : 0;
		fullCommand.text = itemNum.ToString();
		Main.gUser.item.TryGetValue(wineItemId, out itemData);
		itemNum = itemData != null ? itemData.num : 0;
		wine.text = itemNum.ToString();
		Main.gUser.item.TryGetValue(stopWarItemId, out itemData);
		itemNum = itemData != null ? itemData.num : 0;
		stopWar.text = itemNum.ToString();
		Main.gUser.item.TryGetValue(noOneItemId, out itemData);
		itemNum = itemData != null ? itemData.num : 0;
		noOne.text = itemNum.ToString();
		Main.gUser.item.TryGetValue(rollItemId, out itemData);
		itemNum = itemData != null ? itemData.num : 0;
		roll.text = itemNum.ToString();
		Main.gUser.item.TryGetValue(flagItemId, out itemData);
		itemNum = itemData != null ? itemData.num : 0;
		flag.text = itemNum.ToString();
		Main.gUser.item.TryGetValue(exchangeItemId, out itemData);
		itemNum = itemData != null ? itemData.num : 0;
		exchange.text = itemNum.ToString();
	}

	/// <summary>
	/// Hides the first sub-page and shows the second and third together. Nothing here switches back
	/// or reloads the data shown on these pages.
	/// </summary>
	private void OnPlayerMessageButton()
	{
		info2Page1GO.SetActive(false);
		info2Page2GO.SetActive(true);
		info2Page3GO.SetActive(true);
	}
}
