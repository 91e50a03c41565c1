/*
 * Fills a player detail panel with localized headers, current player stats and stock counts of
 * specific items, and wires its page-navigation buttons. InitPage1 sets every header from the text
 * table, loads the icon and name of the exchange item, and attaches click handlers. The InitPage2
 * and Show* methods switch three shared child objects on or off to pick which block is visible.
 * ShowPlayerInfo copies values from the global player record into labels at the moment it is
 * called.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
	/// <summary>
	/// Header text comes from the data center's text table through various getters. The exchange
	/// item also drives the exchange icon and header, so exchangeItemId must be set before this
	/// runs.
	/// </summary>
	private void InitPage1()
	{
		labelHeader.text = Main.gGlobal.dataCenter.textTable.GetText("RTP/charImg/");
		labelServerHeader.text = Main.gGlobal.dataCenter.textTable.GetTitle("Unknow Error");
		labelAccountHeader.text = Main.gGlobal.dataCenter.textTable.GetLabel("v");
		labelInviteCodeHeader.text = Main.gGlobal.dataCenter.textTable.GetCaption("MSG_GUILD_CONFIRM_WAR_DIALOG_BUTTON_START_WAR");
		labelRemainStopWarTimeHeader.text = Main.gGlobal.dataCenter.textTable.GetText("rtp_bundle_location");
		labelGOCoinHeader.text = Main.gGlobal.dataCenter.textTable.GetName("skill_functionDes");
		labelGemHeader.text = Main.gGlobal.dataCenter.textTable.GetText("MSG_CARD_SORT_BUTTON_4");
		labelCoinHeader.text = Main.gGlobal.dataCenter.textTable.GetTip("rank_B");
		labelCommandHeader.text = Main.gGlobal.dataCenter.textTable.GetHint("MSG_LAST_UPDATE_TIME_2");
		labelFoodHeader.text = Main.gGlobal.dataCenter.textTable.GetMessage(".png");
		labelStampHeader.text = Main.gGlobal.dataCenter.textTable.GetHint("MSG_PARTNER_FORCE_");
		labelCopperHeader.text = Main.gGlobal.dataCenter.textTable.GetTip("Lv ");
		labelHalfCornHeader.text = Main.gGlobal.dataCenter.textTable.GetLabel("");
		labelFullCornHeader.text = Main.gGlobal.dataCenter.textTable.GetPhrase("buff_Effect_H");
		labelFullCommandHeader.text = Main.gGlobal.dataCenter.textTable.GetTip("\n[00FF00]+");
		labelWineHeader.text = Main.gGlobal.dataCenter.textTable.GetCaption("android.permission.READ_EXTERNAL_STORAGE");
		labelStopWarHeader.text = Main.gGlobal.dataCenter.textTable.GetText("MSG_SHARE_REWARD_GOT");
		labelNoOneHeader.text = Main.gGlobal.dataCenter.textTable.GetDescription("Prefab/Effect/WeatherEffect/FogEffect");
		labelRollHeader.text = Main.gGlobal.dataCenter.textTable.GetPhrase(".png");
		labelFlagHeader.text = Main.gGlobal.dataCenter.textTable.GetLabel("Prefab/UI/PageDot");
		labelWMoneyHeader.text = Main.gGlobal.dataCenter.textTable.GetDescription(" Mobile");
		// One item lookup feeds both the icon file name and the header label, so the two always
		// describe the same item.
		ItemData a = Main.gGlobal.dataCenter.itemTable.GetItem(exchangeItemId);
		// The texture is requested by icon name plus a fixed suffix from the online item image
		// path, and the image manager passes the result to TextureExchange.
		Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, a.iconName + "OnClick", TextureExchange);
		labelExchangeHeader.text = a.name + "MSG_PK_LIST_PAGE_REFRESH_BUTTON";
		// Handlers are assigned, not added, so running InitPage1 again replaces each handler
		// rather than stacking a second one.
		backPage1Btn.onButtonClick = new GOButton.OnButtonClickEvent(OnBackPage1Click);
		toPage2Btn.onButtonClick = new GOButton.OnButtonClickEvent(OnToPage2Click);
		toPage3Btn.onButtonClick = new GOButton.OnButtonClickEvent(OnToPage3Click);
		backPage2Btn.onButtonClick = new GOButton.OnButtonClickEvent(OnBackPage2Click);
	}

	private void InitPage2()
	{
		// This starting state, with objects one and three shown and two hidden, matches
		// ShowInfoPage2 and ShowInfoPage3.
		info2Page1GO.SetActive(true);
		info2Page2GO.SetActive(false);
		info2Page3GO.SetActive(true);
	}

	private void ShowInfoPage1()
	{
		// All three info objects are shown together here.
		info2Page1GO.SetActive(true);
		info2Page2GO.SetActive(true);
		info2Page3GO.SetActive(true);
	}

	private void ShowInfoPage2()
	{
		// Each Show method sets all three objects explicitly, so the outcome does not depend on
		// which page was visible before.
		info2Page1GO.SetActive(true);
		info2Page2GO.SetActive(false);
		info2Page3GO.SetActive(true);
	}

	private void ShowInfoPage3()
	{
		info2Page1GO.SetActive(true);
		info2Page2GO.SetActive(false);
		info2Page3GO.SetActive(true);
	}

	private void ShowLandPage1()
	{
		// Only the second object stays visible.
		info2Page1GO.SetActive(false);
		info2Page2GO.SetActive(true);
		info2Page3GO.SetActive(false);
	}

	private void ShowLandPage2()
	{
		// Only the third object stays visible.
		info2Page1GO.SetActive(false);
		info2Page2GO.SetActive(false);
		info2Page3GO.SetActive(true);
	}

	private void ShowPlayerInfo()
	{
		// Labels take a snapshot of the player record, so they update only when this method is
		// called again.
		playerAccount.text = Main.player.playerInfo.account;
		playerNickName.text = Main.player.playerInfo.nickName;
		serverName.text = Main.ServerName;
		LVText.text = Main.player.playerInfo.level.ToString();
		hornor.text = Main.player.playerInfo.honor.ToString();
		// Paired values such as current and max experience are joined with a fixed string between
		// them.
		exp.text = Main.player.playerInfo.exp.ToString() + "MSG_GUILD_ACTION_ERROR_1" + Main.player.playerInfo.maxExp.ToString();
		money.text = Main.player.playerInfo.money.ToString();
		gem.text = Main.player.playerInfo.gem.ToString();
		gmoney.text = Main.player.playerInfo.gmoney.ToString();
		command.text = Main.player.playerInfo.command.ToString() + "MSG_COUNTRYWAR_BOSS_DETAIL_TIME_REMAINING" + Main.player.playerInfo.maxCommand.ToString();
		food.text = Main.player.playerInfo.food.ToString() + "MSG_GUILD_PAGE_BBS_PAGE_INPUT_WATER_MARK" + Main.player.playerInfo.maxFood.ToString();
		// Different helpers format each time value: FormatTime, FormatCountdown or FormatDuration,
		// with text-table prefixes on the recovery timers.
		stopWarTime.text = Main.FormatTime(Main.player.playerInfo.stopWarTime);
		nextfoodRecoveryTime.text = Main.gGlobal.dataCenter.textTable.GetMessage(".png") + Main.FormatCountdown(Main.player.playerInfo.nextFoodRecoveryTime);
		maxfoodRecoveryTime.text = Main.gGlobal.dataCenter.textTable.GetDescription("skill_hp") + Main.FormatDuration(Main.player.playerInfo.maxFoodRecoveryTime);
		nextCommandRecoveryTime.text = Main.gGlobal.dataCenter.textTable.GetPhrase("MSG_TOURNAMENT_DO_BET_DONE") + Main.FormatTime(Main.player.playerInfo.nextCommandRecoveryTime);
		maxCommandRecoveryTime.text = Main.gGlobal.dataCenter.textTable.GetHint(".png") + Main.FormatDuration(Main.player.playerInfo.maxCommandRecoveryTime);
		frientInvNum.text = Main.player.playerInfo.friendInviteNum.ToString();
		copper.text = Main.player.playerInfo.copper.ToString();
		wmoney.text = Main.player.playerInfo.wmoney.ToString();
		// One variable is reused for every item lookup. TryGetValue always writes its out
		// parameter, so a miss sets it back to null and no earlier item's count carries over.
		PlayerItem a = null;
		uint b = 1u;
		Main.player.items.TryGetValue(halfCornItemId, out a);
		// A missing item shows a count of 0. For example, if the player holds none of
		// halfCornItemId, a is null and halfCorn displays "0".
		b = ((a != null) ? a.count : 0u);
		halfCorn.text = b.ToString();
		Main.player.items.TryGetValue(fullCornItemId, out a);
		b = ((a != null) ? a.count : 0u);
		fullCorn.text = b.ToString();
		Main.player.items.TryGetValue(fullCommandItemId, out a);
		b = ((a != null) ? a.count : 0u);
		fullCommand.text = b.ToString();
		Main.player.items.TryGetValue(wineItemId, out a);
		b = ((a != null) ? a.count : 0u);
		wine.text = b.ToString();
		Main.player.items.TryGetValue(stopWarItemId, out a);
		b = ((a != null) ? a.count : 0u);
		stopWar.text = b.ToString();
		Main.player.items.TryGetValue(noOneItemId, out a);
		b = ((a != null) ? a.count : 0u);
		noOne.text = b.ToString();
		Main.player.items.TryGetValue(rollItemId, out a);
		b = ((a != null) ? a.count : 0u);
		roll.text = b.ToString();
		Main.player.items.TryGetValue(flagItemId, out a);
		b = ((a != null) ? a.count : 0u);
		flag.text = b.ToString();
		// The exchange item count is read from the same id that InitPage1 used for the icon and
		// header.
		Main.player.items.TryGetValue(exchangeItemId, out a);
		b = ((a != null) ? a.count : 0u);
		exchange.text = b.ToString();
	}
}
