/*
 * Fills the player detail panel's labels from the shared player state in Main.gPlayer and its
 * package, and from localized strings looked up with Main.gGlobal.GetShowMsg. workContent writes
 * the live values: account, currencies, level, recovery timers and the held count of each tracked
 * material item. initTextContent writes the static header labels, loads the exchange item's icon
 * and name, and hooks the page navigation buttons. init1Content and init2Content switch which info
 * pages are visible.
 */
using UnityEngine;



public partial class PanelPlayerDetail : MonoBehaviour
{
	/// <summary>
	/// Labels are not bound to the player data, so they only show fresh values when this method
	/// runs again after the data changes.
	/// </summary>
	void workContent ()
	{
	    playerAccount.text = Main.gPlayer.loginAccount;
	    playerNickName.text = Main.gPlayer.name;
		serverName.text = Main.ServerName;
	    LVText.text = Main.gPlayer.MetaLevel.ToString();
	    hornor.text = Main.gPlayer.Honor.ToString();
	    // Experience, command (19) and food (20) each show two numbers joined by a fixed literal
	    // in one label.
	    exp.text = Main.gPlayer.Exp.ToString() + "0" + Main.gPlayer.tMaxExp.ToString();
	    money.text = Main.gPlayer.Money.ToString();
	    gem.text = Main.gPlayer.Gem.ToString();
	    gmoney.text = Main.gPlayer.GMoney.ToString();
	    command.text = Main.gPlayer.PvpCommand.ToString() + "MSG_BOSS_LIST_PAGE_TAG_PROCESSING" + Main.gPlayer.PvpMaxCommand.ToString();
	    food.text = Main.gPlayer.Food.ToString() + "MSG_PVP_PREDICT_LOSE_COIN_LOST_DESC" + Main.gPlayer.stepFoodRecovery.ToString();
	    stopWarTime.text = Main.SecondToTimeString(Main.gPlayer.stopWarTime);
	    nextfoodRecoveryTime.text = Main.gGlobal.GetShowMsg("\n") + Main.getReaminTimeString (Main.gPlayer.nextFoodTime);
	    maxfoodRecoveryTime.text = Main.gGlobal.GetShowMsg("MSG_ENHACE_FAIL_MAIN_CARD_NULL") + Main.SecondToTimeString(Main.gPlayer.maxFoodTime);
	    nextCommandRecoveryTime.text = Main.gGlobal.GetShowMsg(")") + Main.SecondToTimeString(Main.gPlayer.nextCommandTime);
	    maxCommandRecoveryTime.text = Main.gGlobal.GetShowMsg("Chapter_ID") + Main.getReaminTimeString (Main.gPlayer.maxCommandTime);
	    frientInvNum.text = Main.gPlayer.friendsInvitations.Count.ToString ();
	    copper.text = Main.gPlayer.mPackage.getCopper().ToString ();
	    wmoney.text = Main.gPlayer.mPackage.getWarMoney().ToString ();
	    // mBox is reused by every lookup below, and each TryGetValue overwrites it, so each null
	    // check sees only its own lookup. The starting value of aCount is always replaced before
	    // it is shown.
	    GamePackageSceneInfo mBox;
	    uint aCount = 1;
	    Main.gPlayer.mPackage.mMaterialObject.TryGetValue(halfCornItemId, out mBox);
	    // The shown count is iLimit from the item's info. When no entry was found and mBox is
	    // null, the label shows 0.
	    aCount = mBox == null ? 0 : mBox.mItemInfo.iLimit;
	    halfCorn.text = aCount.ToString ();
	    Main.gPlayer.mPackage.mMaterialObject.TryGetValue(fullCornItemId, out mBox);
	    aCount = mBox == null ? 0 : mBox.mItemInfo.iLimit;
	    fullCorn.text = aCount.ToString ();
	    Main.gPlayer.mPackage.mMaterialObject.TryGetValue(fullCommandItemId, out mBox);
	    aCount = mBox == null ? 0 : mBox.mItemInfo.iLimit;
	    fullCommand.text = aCount.ToString ();
	    Main.gPlayer.mPackage.mMaterialObject.TryGetValue(wineItemId, out mBox);
	    aCount = mBox == null ? 0 : mBox.mItemInfo.iLimit;
	    wine.text = aCount.ToString ();
	    Main.gPlayer.mPackage.mMaterialObject.TryGetValue(stopWarItemId, out mBox);
	    aCount = mBox == null ? 0 : mBox.mItemInfo.iLimit;
	    stopWar.text = aCount.ToString ();
	    Main.gPlayer.mPackage.mMaterialObject.TryGetValue(noOneItemId, out mBox);
	    aCount = mBox == null ? 0 : mBox.mItemInfo.iLimit;
	    noOne.text = aCount.ToString ();
	    Main.gPlayer.mPackage.mMaterialObject.TryGetValue(rollItemId, out mBox);
	    // Unlike most items here, a missing roll item shows 1, not 0. The exchange item at 56 does
	    // the same.
	    aCount = mBox == null ? (uint)1 : mBox.mItemInfo.iLimit;
	    roll.text = aCount.ToString ();
	    Main.gPlayer.mPackage.mMaterialObject.TryGetValue(flagItemId, out mBox);
	    aCount = mBox == null ? 0 : mBox.mItemInfo.iLimit;
	    flag.text = aCount.ToString ();
	    Main.gPlayer.mPackage.mMaterialObject.TryGetValue(exchangeItemId, out mBox);
	    aCount = mBox == null ? (uint)1 : mBox.mItemInfo.iLimit;
	    exchange.text = aCount.ToString ();
	}
	
	/// <summary>
	/// Shows info pages 1 and 2 and hides page 3.
	/// </summary>
	void init1Content ()
	{
		info2Page1GO.SetActive(true);
		info2Page2GO.SetActive(true);
		info2Page3GO.SetActive(false);
	}
	
	/// <summary>
	/// Shows all three info pages.
	/// </summary>
	void init2Content ()
	{
		info2Page1GO.SetActive(true);
		info2Page2GO.SetActive(true);
		info2Page3GO.SetActive(true);
	}
	
	void initTextContent()
	{
	    // Each header label takes its text from GetShowMsg with a fixed key. Changing a key
	    // changes the text shown.
	    labelHeader.text = Main.gGlobal.GetShowMsg ("MSG_DO_QUEST_FAIL");
		labelServerHeader.text = Main.gGlobal.GetShowMsg ("purchase cancel");
		labelAccountHeader.text = Main.gGlobal.GetShowMsg ("chapterName");
		labelInviteCodeHeader.text = Main.gGlobal.GetShowMsg ("MSG_LAST_UPDATE_TIME_2");
		labelRemainStopWarTimeHeader.text = Main.gGlobal.GetShowMsg ("MSG_MARKET_PAGE_CHARGE_BUTTON");
		labelGOCoinHeader.text = Main.gGlobal.GetShowMsg ("Challenge_StartDay");
		labelGemHeader.text = Main.gGlobal.GetShowMsg ("Shared/Icons/");
		labelCoinHeader.text = Main.gGlobal.GetShowMsg ("OnDrop");
		labelCommandHeader.text = Main.gGlobal.GetShowMsg ("Armor protects from damage");
		labelFoodHeader.text = Main.gGlobal.GetShowMsg ("MSG_GUILD_BATTLE_REPORT_DIALOG_CONTENT_MESSAGE_2");
		labelStampHeader.text = Main.gGlobal.GetShowMsg ("guildshop_Status");
		labelCopperHeader.text = Main.gGlobal.GetShowMsg (".png");
		labelHalfCornHeader.text = Main.gGlobal.GetShowMsg ("--");
		labelFullCornHeader.text = Main.gGlobal.GetShowMsg ("MSG_POPUP_ITEM_GET_HMONEY");
		labelFullCommandHeader.text = Main.gGlobal.GetShowMsg ("203.0.113.55");
		labelWineHeader.text = Main.gGlobal.GetShowMsg (".png");
		labelStopWarHeader.text = Main.gGlobal.GetShowMsg ("--------");
		labelNoOneHeader.text = Main.gGlobal.GetShowMsg ("maxfollowers");
		labelRollHeader.text = Main.gGlobal.GetShowMsg ("MSG_GUILD_ACTION_ERROR_3");
		labelFlagHeader.text = Main.gGlobal.GetShowMsg ("MSG_IAB_BUY_BUTTON");
		labelWMoneyHeader.text = Main.gGlobal.GetShowMsg ("Lv");

		// The exchange header comes from the exchange item record for exchangeItemId. Its icon
		// name plus a literal suffix picks the texture loaded into TextureExchange, and its name
		// plus a suffix becomes the label.
		ExchangeItemData aItem = Main.gGlobal.exchangeItems.FindItem (exchangeItemId);
		Main.gImgManager.getOnlineUITexture (ImageManager.imagePathOnlineItem, aItem.icon+"match_id",TextureExchange);
		labelExchangeHeader.text = aItem.name + "CB_LoginResult";

		// Handlers are set by assignment, so calling this method again replaces them instead of
		// adding duplicates.
		backPage1Btn.onButtonClick = backPage1Content;
		toPage2Btn.onButtonClick = toPage2Content;
		toPage3Btn.onButtonClick = toPage3Content;
		backPage2Btn.onButtonClick = backPage2Content;
	}
}
