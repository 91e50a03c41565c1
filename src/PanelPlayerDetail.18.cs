/*
 * Fills the player detail panel's text labels from the shared player record Main.gUserData.player
 * and the item table Main.gUserData.items, and switches which of three info sub-pages are visible.
 * The refresh methods only read that global state and write UI labels, so later calls overwrite
 * what earlier ones set. The two recovery refresh methods rewrite the command, food and timer
 * labels that RefreshPlayerInfo also sets, each with its own time formatter and text lookup. They
 * also set delTime and the timer label colors.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour {
	/// <summary>
	/// Copies the player stats into their labels, then shows stock counts for nine items looked up
	/// by their configured ids.
	/// </summary>
	void RefreshPlayerInfo() {
		playerAccount.text = Main.gUserData.player.account;
		playerNickName.text = Main.gUserData.player.nickName;
		serverName.text = Main.ServerName;
		LVText.text = Main.gUserData.player.level.ToString();
		hornor.text = Main.gUserData.player.honor.ToString();
		// The label reads as current exp, the "[-]" marker, a slash, then the max; exp 40 and
		// maxExp 100 give "40[-]/100".
		exp.text = Main.gUserData.player.exp.ToString() + "[-]/" + Main.gUserData.player.maxExp.ToString();
		money.text = Main.gUserData.player.money.ToString();
		gem.text = Main.gUserData.player.gem.ToString();
		gmoney.text = Main.gUserData.player.gmoney.ToString();
		// The current and max values are joined by the literal text between them, and neither
		// value is formatted beyond ToString.
		command.text = Main.gUserData.player.command.ToString() + "MSG_GUILD_PAGE_WAR_REPORT_TAG" + Main.gUserData.player.maxCommand.ToString();
		food.text = Main.gUserData.player.food.ToString() + "D2" + Main.gUserData.player.maxFood.ToString();
		stopWarTime.text = Main.SecondToTimeString(Main.gUserData.player.stopWarTime);
		nextfoodRecoveryTime.text = Main.gGlobal.textManager.strings.GetText("Unlit/Transparent Colored") + Main.SecondToShortTime(Main.gUserData.player.nextFoodRecoveryTime);
		maxfoodRecoveryTime.text = Main.gGlobal.textManager.strings.GetLabel("MSG_DUNGEON_RECOVER_FULL_HP_CONFIRM") + Main.SecondToTimeString(Main.gUserData.player.maxFoodRecoveryTime);
		nextCommandRecoveryTime.text = Main.gGlobal.textManager.strings.GetText(">") + Main.SecondToClockTime(Main.gUserData.player.nextCommandRecoveryTime);
		maxCommandRecoveryTime.text = Main.gGlobal.textManager.strings.GetTitle(")") + Main.SecondToLongTime(Main.gUserData.player.maxCommandRecoveryTime);
		frientInvNum.text = Main.gUserData.player.friendInviteNum.ToString();
		copper.text = Main.gUserData.player.copper.ToString();
		wmoney.text = Main.gUserData.player.wmoney.ToString();
		// item is reused for every lookup, and each count falls back to a default when the lookup
		// leaves item null.
		ItemInfo item = null;
		uint count = 1;
		Main.gUserData.items.TryGetValue(halfCornItemId, out item);
		// A missing half corn item shows 1, not 0. Full corn and stop war use the same default of
		// 1, while the other six items show 0 when missing.
		count = item != null ? item.count : 1;
		halfCorn.text = count.ToString();
		Main.gUserData.items.TryGetValue(fullCornItemId, out item);
		count = item != null ? item.count : 1;
		fullCorn.text = count.ToString();
		Main.gUserData.items.TryGetValue(fullCommandItemId, out item);
		count = item != null ? item.count : 0;
		fullCommand.text = count.ToString();
		Main.gUserData.items.TryGetValue(wineItemId, out item);
		count = item != null ? item.count : 0;
		wine.text = count.ToString();
		Main.gUserData.items.TryGetValue(stopWarItemId, out item);
		count = item != null ? item.count : 1;
		stopWar.text = count.ToString();
		Main.gUserData.items.TryGetValue(noOneItemId, out item);
		count = item != null ? item.count : 0;
		noOne.text = count.ToString();
		Main.gUserData.items.TryGetValue(rollItemId, out item);
		count = item != null ? item.count : 0;
		roll.text = count.ToString();
		Main.gUserData.items.TryGetValue(flagItemId, out item);
		count = item != null ? item.count : 0;
		flag.text = count.ToString();
		Main.gUserData.items.TryGetValue(exchangeItemId, out item);
		count = item != null ? item.count : 0;
		exchange.text = count.ToString();
	}
	/// <summary>
	/// Shows only the second sub-page; OnClickInfoPage2 does exactly the same.
	/// </summary>
	void ShowInfoPage2() {
		info2Page1GO.SetActive(false);
		info2Page2GO.SetActive(true);
		info2Page3GO.SetActive(false);
	}
	void OnClickInfoPage2() {
		info2Page1GO.SetActive(false);
		info2Page2GO.SetActive(true);
		info2Page3GO.SetActive(false);
	}
	/// <summary>
	/// Rewrites the recovery labels with this method's own formatters and sets delTime to 1065.
	/// RefreshRecoveryDetail sets the same fields differently, so whichever method runs last
	/// decides what is shown.
	/// </summary>
	void RefreshRecoveryInfo() {
		command.text = Main.gUserData.player.command.ToString() + "/" + Main.gUserData.player.maxCommand.ToString();
		food.text = Main.gUserData.player.food.ToString() + "skill_icon" + Main.gUserData.player.maxFood.ToString();
		stopWarTime.text = Main.SecondToTimeString(Main.gUserData.player.stopWarTime);
		nextfoodRecoveryTime.text = Main.gGlobal.textManager.strings.GetDesc("rtpFBLoginAC") + Main.SecondToClockTime(Main.gUserData.player.nextFoodRecoveryTime);
		maxfoodRecoveryTime.text = Main.gGlobal.textManager.strings.GetFormat("MSG_YOU_GOT") + Main.SecondToShortTime(Main.gUserData.player.maxFoodRecoveryTime);
		nextCommandRecoveryTime.text = Main.gGlobal.textManager.strings.GetLabel("0") + Main.SecondToClockTime(Main.gUserData.player.nextCommandRecoveryTime);
		maxCommandRecoveryTime.text = Main.gGlobal.textManager.strings.GetTip("MSG_DUNGEON_HP_RECOVER") + Main.SecondToLongTime(Main.gUserData.player.maxCommandRecoveryTime);
		delTime = 1065f;
		// The food timers turn green for any nonzero foodRecoverFlag, but the command timers need
		// commandRecoverFlag above 1, so a command flag of 1 leaves them black.
		nextfoodRecoveryTime.color = Main.gUserData.player.foodRecoverFlag != 0 ? Color.green : Color.black;
		maxfoodRecoveryTime.color = Main.gUserData.player.foodRecoverFlag != 0 ? Color.green : Color.black;
		nextCommandRecoveryTime.color = Main.gUserData.player.commandRecoverFlag > 1 ? Color.green : Color.black;
		maxCommandRecoveryTime.color = Main.gUserData.player.commandRecoverFlag > 1 ? Color.green : Color.black;
	}
	void ShowInfoPage3() {
		info2Page1GO.SetActive(false);
		info2Page2GO.SetActive(false);
		info2Page3GO.SetActive(true);
	}
	/// <summary>
	/// This is the only page switch that leaves two sub-pages visible, the first and the third.
	/// </summary>
	void ShowInfoPage1And3() {
		info2Page1GO.SetActive(true);
		info2Page2GO.SetActive(false);
		info2Page3GO.SetActive(true);
	}
	/// <summary>
	/// Gives the same result as ShowInfoPage3.
	/// </summary>
	void OnClickInfoPage3() {
		info2Page1GO.SetActive(false);
		info2Page2GO.SetActive(false);
		info2Page3GO.SetActive(true);
	}
	/// <summary>
	/// Works like RefreshRecoveryInfo but with different formatters and text lookups, and sets
	/// delTime to 350 instead of 1065.
	/// </summary>
	void RefreshRecoveryDetail() {
		command.text = Main.gUserData.player.command.ToString() + "MSG_TOURNAMENT_CHANGE_TEAM_ERROR_1" + Main.gUserData.player.maxCommand.ToString();
		food.text = Main.gUserData.player.food.ToString() + "MSG_CARD_PAGE_CONFIRM_BUTTON" + Main.gUserData.player.maxFood.ToString();
		stopWarTime.text = Main.SecondToShortTime(Main.gUserData.player.stopWarTime);
		nextfoodRecoveryTime.text = Main.gGlobal.textManager.strings.GetCaption("button_A_mission") + Main.SecondToLongTime(Main.gUserData.player.nextFoodRecoveryTime);
		maxfoodRecoveryTime.text = Main.gGlobal.textManager.strings.GetMessage("MSG_CHAPTERSTATUS_") + Main.SecondToLongTime(Main.gUserData.player.maxFoodRecoveryTime);
		nextCommandRecoveryTime.text = Main.gGlobal.textManager.strings.GetName("(+") + Main.SecondToClockTime(Main.gUserData.player.nextCommandRecoveryTime);
		maxCommandRecoveryTime.text = Main.gGlobal.textManager.strings.GetHint("MSG_PVP_PREDICT_LOSE_COIN_LOST_DESC") + Main.SecondToTimeString(Main.gUserData.player.maxCommandRecoveryTime);
		delTime = 350f;
		// The thresholds are swapped compared with RefreshRecoveryInfo: here food needs a flag
		// above 1 and command any nonzero flag. A food flag of 1 therefore shows black here but
		// green there.
		nextfoodRecoveryTime.color = Main.gUserData.player.foodRecoverFlag > 1 ? Color.green : Color.black;
		maxfoodRecoveryTime.color = Main.gUserData.player.foodRecoverFlag > 1 ? Color.green : Color.black;
		nextCommandRecoveryTime.color = Main.gUserData.player.commandRecoverFlag != 0 ? Color.green : Color.black;
		maxCommandRecoveryTime.color = Main.gUserData.player.commandRecoverFlag != 0 ? Color.green : Color.black;
	}
	/// <summary>
	/// Shows only the first sub-page and hides the other two.
	/// </summary>
	void ShowInfoPage1() {
		info2Page1GO.SetActive(true);
		info2Page2GO.SetActive(false);
		info2Page3GO.SetActive(false);
	}
}
