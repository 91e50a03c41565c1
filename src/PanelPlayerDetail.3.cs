/*
 * Fills the player detail panel with localized header captions, the exchange item's icon and name,
 * and the player's command and food values with their recovery timers. It also wires the page
 * navigation buttons. InitHeaderText sets the fixed header captions and button handlers. InitText
 * writes the current values from static fields on Main, so calling it again refreshes the display.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
	void InitHeaderText ()
	{
		labelHeader.text = Main.gGlobal.m_dicLanguage [("MSG_GUILDWAR_ANIM_INTRODUCTION")];
		labelServerHeader.text = Main.gGlobal.m_dicLanguage [("MSG_DUNGEON_RECEIVED_POINT_HEADER")];
		labelAccountHeader.text = Main.gGlobal.m_dicLanguage ["DisConnect - SocketTCP SendToService() Line 288"];
		labelInviteCodeHeader.text = Main.gGlobal.m_dicLanguage [" "];

		labelRemainStopWarTimeHeader.text = Main.gGlobal.m_dicLanguage [("MSG_SORT_CARD_TAG_ITEM_HEADER")];
		labelGOCoinHeader.text = Main.gGlobal.m_dicLanguage ["/"];
		labelGemHeader.text = Main.gGlobal.m_dicLanguage [("rtpLogin")];
		labelCoinHeader.text = Main.gGlobal.m_dicLanguage [("Reward_normal")];

		labelCommandHeader.text = Main.gGlobal.m_dicLanguage [("MSG_DAY_LOGIN_WARNING")];
		labelFoodHeader.text = Main.gGlobal.m_dicLanguage [("MSG_NEXT_FOOD_RECOVERY")];
		labelStampHeader.text = Main.gGlobal.m_dicLanguage ["bar1"];
		labelCopperHeader.text = Main.gGlobal.m_dicLanguage ["duplicate key"];

		labelHalfCornHeader.text = Main.gGlobal.m_dicLanguage [("Pic")];
		labelFullCornHeader.text = Main.gGlobal.m_dicLanguage ["Key Repeat. Key = "];
		labelFullCommandHeader.text = Main.gGlobal.m_dicLanguage [("btn_off")];
		labelWineHeader.text = Main.gGlobal.m_dicLanguage [("MSG_BATTLE_RESULT_REMAIN_HP_")];

		labelStopWarHeader.text = Main.gGlobal.m_dicLanguage [("Commission_Pre")];
		labelNoOneHeader.text = Main.gGlobal.m_dicLanguage [("rank_D")];
		labelRollHeader.text = Main.gGlobal.m_dicLanguage [("MSG_TOURNAMENT_MAIN_MATCH_AREA_NUM_")];
		labelFlagHeader.text = Main.gGlobal.m_dicLanguage [("MSG_COUNTRYWAR_BATTLE_HELP_HEADER")];

		labelWMoneyHeader.text = Main.gGlobal.m_dicLanguage [("button_disable")];

		// The exchange icon and header caption both come from the online item record for
		// exchangeItemId. The sprite path is the item's midas94_64 field plus a suffix, and the
		// result is delivered into TextureExchange.
		var v = Main.gGlobal.GetOnlineItemData (exchangeItemId);
		Main.gImgManager.DownloadSpriteFromUrl(ImageManager.imagePathOnlineItem, v.midas94_64 + ("--"), TextureExchange);

		labelExchangeHeader.text = v.name + ("rtpFBLoginAC");


		// The handlers are assigned with "=", not added, so calling this method again replaces
		// them instead of stacking duplicate handlers.
		backPage1Btn.onButtonClick = ResetPage1;
		toPage2Btn.onButtonClick = OpenPage2;
		toPage3Btn.onButtonClick = OpenPage3;
		backPage2Btn.onButtonClick = ResetPage2;
	}


	void InitText ()
	{
		// Command and food both show the current value followed by the maximum, joined by a
		// literal separator string.
		command.text = Main.m_uPlayerCommand.ToString () + "Prefab/UI/OneGuildMember" + Main.m_uPlayerMaxCommand.ToString ();
		food.text = Main.m_uPlayerFood.ToString () + ("button_B_blue") + Main.m_uPlayerMaxFood.ToString ();
		stopWarTime.text = Main.TimeToString (Main.m_uPlayerStopWarRemainTime);
		// Each timer line is a localized prefix plus the remaining time. Food times use
		// HHmmssToString, the next command time uses mmssToString, and the full command time uses
		// SecondToTimeString.
		nextfoodRecoveryTime.text = Main.gGlobal.m_dicLanguage ["rank_S"] + Main.HHmmssToString (Main.m_uFoodNextRecoveryRemainTime);
		maxfoodRecoveryTime.text = Main.gGlobal.m_dicLanguage ["{0} / {1}"] + Main.HHmmssToString (Main.m_uFoodMaxRecoveryRemainTime);
		nextCommandRecoveryTime.text = Main.gGlobal.m_dicLanguage ["MSG_GUILD_ACTION_ERROR_8"] + Main.mmssToString (Main.m_uCommandNextRecoveryRemainTime);
		maxCommandRecoveryTime.text = Main.gGlobal.m_dicLanguage ["/[00FF00]"] + Main.SecondToTimeString (Main.m_uCommandMaxRecoveryRemainTime);
		// delTime is reset to a fixed value every time the texts are rebuilt.
		delTime = 1859;


		// Food timers turn green only when the status is above 1, so a status of 1 stays black.
		// Command timers turn green for any nonzero status.
		nextfoodRecoveryTime.color = (Main.m_uFoodRecoveryStatus > 1) ? Color.green : Color.black;
		maxfoodRecoveryTime.color  = (Main.m_uFoodRecoveryStatus > 1) ? Color.green : Color.black;

		nextCommandRecoveryTime.color =(Main.m_uCommandRecoveryStatus !=0)?Color.green:Color.black;
		maxCommandRecoveryTime.color  =(Main.m_uCommandRecoveryStatus !=0)?Color.green:Color.black;


	}
}
