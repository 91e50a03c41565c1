/*
 * Fills a player-detail panel's text fields from the global player record and item dictionary in
 * Main, and switches which of three info sub-pages is visible. _Init writes the point totals, the
 * war-stop time and four recovery timers, colours those timers by VIP level, and resets delTime.
 * page1Clicked rewrites the same fields plus account, level, currencies and item counts, using
 * some different time formatters and text helpers. page2Clicked and hideAllPage only toggle the
 * sub-page objects. Every method reads Main.userData, so it must be loaded before any of them
 * runs.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
	private void _Init()
	{
		// Each "current / max" label joins the current value, a fixed string literal and the
		// maximum; for example, commandPoint 5 and maxCommandPoint 10 give "5", then the literal,
		// then "10".
		command.text = Main.userData.player.commandPoint.ToString () + "MSG_POPUP_ITEM_GET_WMONEY" + Main.userData.player.maxCommandPoint.ToString ();
		food.text = Main.userData.player.g2.ToString () + "MSG_MAIL_PAGE_BATTLE_REPORT_TAG_HEADER" + Main.userData.player.maxG2.ToString ();

		// page1Clicked formats stpw with GetShortTimeStringFromSecond instead, so the war-stop
		// text's format depends on which method ran last.
		stopWarTime.text = Main.GetTimeStringFromSecondForDetail (Main.userData.player.stpw);

		// Each recovery label is an arText string followed by a formatted time; the food timers
		// use SecondToTimeString and the command timers use other formatters.
		nextfoodRecoveryTime.text = Main.gGlobal.datas.arText.getArString ("Audio/rtp_sfx23") + Main.SecondToTimeString(Main.userData.player.nextRecoverySecond);
		maxfoodRecoveryTime.text = Main.gGlobal.datas.arText.getArStringMax ("msgTitle_1") + Main.SecondToTimeString(Main.userData.player.maxRecoverySecond);
		nextCommandRecoveryTime.text = Main.gGlobal.datas.arText.getArStringNext (".png") + Main.GetTimeStringFromSecond(Main.userData.player.nextCommandSecond);
		maxCommandRecoveryTime.text = Main.gGlobal.datas.arText.getArStringCommand ("title") + Main.GetShortTimeStringFromSecond(Main.userData.player.maxCommandSecond);
		delTime=120;

		// The test is strictly greater than 1, so vip 0 or 1 gives black and vip 2 or higher gives
		// green; the food timers follow vip and the command timers follow vip2, independently.
		bool changeB = (Main.userData.player.vip > 1);
		nextfoodRecoveryTime.color = changeB ? Color.green : Color.black;
		maxfoodRecoveryTime.color = changeB ? Color.green : Color.black;
		
		bool changeBC = (Main.userData.player.vip2 > 1);
		nextCommandRecoveryTime.color = changeBC ? Color.green : Color.black;
		maxCommandRecoveryTime.color = changeBC ? Color.green : Color.black;
	}
	
	private void hideAllPage()
	{
		info2Page1GO.SetActive(false);
		info2Page2GO.SetActive(false);
		info2Page3GO.SetActive(false);
	}
	
	/// <summary>
	/// Despite its name, this only refreshes the texts and does not change which sub-page is
	/// active.
	/// </summary>
	private void page1Clicked()
	{
		playerAccount.text = Main.userData.player.account;
		playerNickName.text = Main.userData.player.playerName;
		serverName.text = Main.ServerName;
		LVText.text = Main.userData.player.lv.ToString ();
		hornor.text = Main.userData.player.honourPt.ToString ();
		exp.text = Main.userData.player.ptd.ToString () + "MSG_GUILD_ACTION_ERROR_1" + Main.userData.player.maxExpValue.ToString ();
		money.text = Main.userData.player.money.ToString ();
		gem.text = Main.userData.player.gem.ToString ();
		gmoney.text = Main.userData.player.gmoney.ToString ();
		command.text = Main.userData.player.commandPoint.ToString () + "card_back" + Main.userData.player.maxCommandPoint.ToString ();
		food.text = Main.userData.player.g2.ToString () + "Prefab/UI/OneFriendInfo" + Main.userData.player.maxG2.ToString ();
		stopWarTime.text = Main.GetShortTimeStringFromSecond (Main.userData.player.stpw);
		nextfoodRecoveryTime.text = Main.gGlobal.datas.arText.getArString ("formation_learn_type") + Main.SecondToTimeString (Main.userData.player.nextRecoverySecond);
		maxfoodRecoveryTime.text = Main.gGlobal.datas.arText.getArStringMaxFood ("MSG_LAST_UPDATE_TIME_3") + Main.SecondToTimeString (Main.userData.player.maxRecoverySecond);
		nextCommandRecoveryTime.text = Main.gGlobal.datas.arText.getArStringNextCommand ("Challenge_ChapterID") + Main.GetShortTimeStringFromSecond (Main.userData.player.nextCommandSecond);
		maxCommandRecoveryTime.text = Main.gGlobal.datas.arText.getArStringMaxCommand ("Char_MaxLV") + Main.GetTimeStringFromSecond (Main.userData.player.maxCommandSecond);
		frientInvNum.text = Main.userData.player.invfc.ToString ();
		
		copper.text = (Main.userData.player.copper4).ToString ();
	
		wmoney.text = Main.userData.player.wmoney.ToString ();
		uint i;
		ItemInfos temp;
		// When the key is absent, TryGetValue sets temp to its default, which the null checks
		// below treat as a missing item.
		Main.userData.items.TryGetValue (halfCornItemId, out temp);
		//if temp is null set to 1 for app review usage 
		i = temp == null ? 1 : temp.count;
		halfCorn.text = i.ToString ();
		Main.userData.items.TryGetValue(fullCornItemId, out temp);
		i = (temp != null) ? temp.count : 0;
		fullCorn.text = i.ToString ();
		Main.userData.items.TryGetValue(fullCommandItemId, out temp);
		i = (temp != null) ? temp.count : 0;
		fullCommand.text = i.ToString ();
		Main.userData.items.TryGetValue(wineItemId, out temp);
		i = (temp != null) ? temp.count : 0;
		wine.text = i.ToString ();
		Main.userData.items.TryGetValue(stopWarItemId, out temp);
		i = (temp != null) ? temp.count : 0;
		stopWar.text = i.ToString ();
		
		Main.userData.items.TryGetValue(noOneItemId, out temp);
		// Like halfCorn, a missing noOne item shows 1 rather than the 0 used for the other items.
		i = (temp != null) ? temp.count : 1;
		noOne.text = i.ToString ();
		
		Main.userData.items.TryGetValue(rollItemId, out temp);
		i = (temp != null) ? temp.count : 0;
		roll.text = i.ToString ();
		
		Main.userData.items.TryGetValue(flagItemId, out temp);
			i = (temp != null) ? temp.count : 0;
		flag.text = i.ToString ();
		
		Main.userData.items.TryGetValue(exchangeItemId, out temp);
			i = (temp != null) ? temp.count : 0;
		exchange.text = i.ToString ();
	}
	
	/// <summary>
	/// Activates only the second sub-page and refreshes no text.
	/// </summary>
	private void page2Clicked()
	{
		info2Page1GO.SetActive(false);
		info2Page2GO.SetActive(true);
		info2Page3GO.SetActive(false);
	}
}
