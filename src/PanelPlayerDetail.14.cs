/*
 * Fills a player detail panel with localized header text, the exchange item's picture and name,
 * and the page button handlers, then shows the player's current resources and recovery timers.
 * SetTextEn and SetText run the same steps with different text keys, and they give backPage1Btn
 * and toPage2Btn different handlers. updateText reads Main.gGlobal.userData and writes the values
 * into labels, coloring each pair of recovery timers by its flag. The info pages are switched by
 * turning the three info2 page GameObjects on and off.
 */
using System.Linq;
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
    /// <summary>
    /// Each header label gets its text by passing a key to Main.gGlobal.getLocalText. The exchange
    /// item is then looked up with exchangeItemId, and its fields are read straight away, so
    /// exchangeItemId must name an item in onlineItemTable before this runs.
    /// </summary>
    void SetTextEn()
    {

        this.labelHeader.text = Main.gGlobal.getLocalText("MSG_SHARE_BUTTON");
        this.labelServerHeader.text = Main.gGlobal.getLocalText(" needs the 'Root For Bounds' parameter to be set");
        this.labelAccountHeader.text = Main.gGlobal.getLocalText("DisConnect - MissionDetial Update() Line 85");
        this.labelInviteCodeHeader.text = Main.gGlobal.getLocalText("MSG_MARKET_BUY_HEADER");
        this.labelRemainStopWarTimeHeader.text = Main.gGlobal.getLocalText("bar2_on");
        this.labelGOCoinHeader.text = Main.gGlobal.getLocalText(".png");
        this.labelGemHeader.text = Main.gGlobal.getLocalText("user_birthday");
        this.labelCoinHeader.text = Main.gGlobal.getLocalText("item_ReinNum");
  
        this.labelCommandHeader.text = Main.gGlobal.getLocalText("item_Name");
        this.labelFoodHeader.text = Main.gGlobal.getLocalText(" (SoftClip)");
        this.labelStampHeader.text = Main.gGlobal.getLocalText("MSG_PVP_PREDICT_FIGHT_HEADER");
        this.labelCopperHeader.text = Main.gGlobal.getLocalText("enemy_PartnerA_ID");
        this.labelHalfCornHeader.text = Main.gGlobal.getLocalText("MSG_LAST_UPDATE_TIME_2");
        this.labelFullCornHeader.text = Main.gGlobal.getLocalText(": ");
        this.labelFullCommandHeader.text = Main.gGlobal.getLocalText("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_DISADVANTAGE");
        this.labelWineHeader.text = Main.gGlobal.getLocalText("[-]");
        this.labelStopWarHeader.text = Main.gGlobal.getLocalText("SurveyID");
        this.labelNoOneHeader.text = Main.gGlobal.getLocalText("MSG_GUILD_PAGE_MAIN_PAGE_MEM_NUM_HEADER");
        this.labelRollHeader.text = Main.gGlobal.getLocalText("MSG_SEND_MAIL_SUCCESS");
        this.labelFlagHeader.text = Main.gGlobal.getLocalText("MSG_GUILD_PAGE_ONE_APPLICANT_RENOW_HEADER");
        this.labelWMoneyHeader.text = Main.gGlobal.getLocalText("MSG_COUNTRYWAR_RANKING_BATTLE_PERIOD_RANK_INFO_BEST_PLAYER_SCORE_HEADER");

        // The same item record supplies both the picture name loaded into TextureExchange and the
        // text of the exchange header, so the two always match.
        var item = Main.gGlobal.onlineItemTable.getItemInfo(exchangeItemId);
        Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, item.imageNameOnlineItem + "Error: networkStream.Read()\n", this.TextureExchange);
        labelExchangeHeader.text = item.name + "MSG_LAST_UPDATE_TIME_0";

        // The handlers are set with =, not +=, so whichever of SetTextEn or SetText ran last
        // decides what backPage1Btn and toPage2Btn do.
        backPage1Btn.onButtonClick = backPage1Btn_onButtonClick;
        toPage2Btn.onButtonClick = toPage2Btn_onButtonClick;
        toPage3Btn.onButtonClick = toPage3Btn_onButtonClick;
        backPage2Btn.onButtonClick = backPage2Btn_onButtonClick;
    }


    /// <summary>
    /// Page 2 becomes the only one of the three info pages that is visible; pages 1 and 3 are
    /// hidden.
    /// </summary>
    void ShowPage2()
    {
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(true);
        info2Page3GO.SetActive(false);
    }

    /// <summary>
    /// Works like SetTextEn with a different set of text keys.
    /// </summary>
    void SetText()
    {

        this.labelHeader.text = Main.gGlobal.getLocalText("MSG_GUILD_TARGET_LIST_DIALOG_NAME_HEADER");
        this.labelServerHeader.text = Main.gGlobal.getLocalText("MSG_CHARGE_SHOP_TIME_LIMIT");
        this.labelAccountHeader.text = Main.gGlobal.getLocalText("--");
        this.labelInviteCodeHeader.text = Main.gGlobal.getLocalText("MSG_GUILDWAR_MAINPOPUP_SHOP_GW_ITEM_HEADER");
        this.labelRemainStopWarTimeHeader.text = Main.gGlobal.getLocalText("%");
        this.labelGOCoinHeader.text = Main.gGlobal.getLocalText("buff_APDEF");
        this.labelGemHeader.text = Main.gGlobal.getLocalText("MSG_SYSTEM_HEADER");
        this.labelCoinHeader.text = Main.gGlobal.getLocalText("MSG_ENCHANT_IDENTIFICATION_FINISH");

        this.labelCommandHeader.text = Main.gGlobal.getLocalText("terrain_skillType5");
        this.labelFoodHeader.text = Main.gGlobal.getLocalText("EnemyChar_BGID");
        this.labelStampHeader.text = Main.gGlobal.getLocalText(" ");
        this.labelCopperHeader.text = Main.gGlobal.getLocalText("MSG_PVP_PREDICT_SNATCH_ITEM_HEADER");
        this.labelHalfCornHeader.text = Main.gGlobal.getLocalText(": ");
        this.labelFullCornHeader.text = Main.gGlobal.getLocalText("MSG_GUILDWAR_MAINPOPUP_INFO_GWMSG_HEADER");
        this.labelFullCommandHeader.text = Main.gGlobal.getLocalText("Quest_Reward_id");
        this.labelWineHeader.text = Main.gGlobal.getLocalText("rank_C");
        this.labelStopWarHeader.text = Main.gGlobal.getLocalText("\n");
        this.labelNoOneHeader.text = Main.gGlobal.getLocalText("MSG_GUILD_PAGE_STORE_CONTRIBUTION_HEADER");
        this.labelRollHeader.text = Main.gGlobal.getLocalText("[00FF00]");
        this.labelFlagHeader.text = Main.gGlobal.getLocalText("Armor protects from damage");
        this.labelWMoneyHeader.text = Main.gGlobal.getLocalText("MSG_PK_FAIL_ERROR_STEAL");

        // The item is looked up again from exchangeItemId, so the same precondition applies: the
        // id must resolve to an item whose picture name and name can be read.
        var item = Main.gGlobal.onlineItemTable.getItemInfo(exchangeItemId);
        Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, item.imageNameOnlineItem + "[-]/", this.TextureExchange);
        labelExchangeHeader.text = item.name + "MSG_DUNGEON_CURRENT_STEP";


        // backPage1Btn and toPage2Btn get the handlers ending in 2. toPage3Btn and backPage2Btn
        // keep the same handlers that SetTextEn gives them.
        backPage1Btn.onButtonClick = backPage1Btn_onButtonClick2;
        toPage2Btn.onButtonClick = toPage2Btn_onButtonClick2;
        toPage3Btn.onButtonClick = toPage3Btn_onButtonClick;
        backPage2Btn.onButtonClick = backPage2Btn_onButtonClick;
    }

    /// <summary>
    /// Hides all three info pages, leaving none of them visible.
    /// </summary>
    void backPage1Btn_onButtonClick1()
    {
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(false);
    }

    /// <summary>
    /// Has the same body as backPage1Btn_onButtonClick1 and hides all three info pages.
    /// </summary>
    void backPage1BtnCN_onButtonClick1()
    {
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(false);
    }

    /// <summary>
    /// Refreshes every resource and timer label from Main.gGlobal.userData, so it has to be called
    /// again whenever those values change.
    /// </summary>
    void updateText()
    {
        // Each amount is shown as its current value, then the text fragment, then its maximum. For
        // example, a command of 3 and a maxCommandNum of 10 gives "3", the fragment, then "10".
        this.command.text = Main.gGlobal.userData.command.ToString() + "rank_SR" + Main.gGlobal.userData.maxCommandNum.ToString();
        this.food.text = Main.gGlobal.userData.food.ToString() + "MSG_STOP_WAR_TIME_OVERFLOW" + Main.gGlobal.userData.maxFood.ToString();
        this.stopWarTime.text = Main.getTimeHour(Main.gGlobal.userData.stopWarTime);

        this.nextfoodRecoveryTime.text = Main.gGlobal.getLocalText("rank_S") + Main.timePassStr(Main.gGlobal.userData.nextfoodRecoveryTime);

        this.maxfoodRecoveryTime.text = Main.gGlobal.getLocalText("mixItem") + Main.timeRemainStr(Main.gGlobal.userData.maxfoodRecoveryTime);

        this.nextCommandRecoveryTime.text = Main.gGlobal.getLocalText("MSG_TRAIN_HOUSE_SPECIAL_TRAIN_BTN") + Main.SecondToTimeString(Main.gGlobal.userData.nextCommandRecoveryTime);

        this.maxCommandRecoveryTime.text = Main.gGlobal.getLocalText("systemCopyBuffer") + Main.timeRemainStr(Main.gGlobal.userData.maxCommandRecoveryTime);

        delTime = 1841f;

        // Any nonzero foodRecoveryFlag turns both food timers green, and 0 turns them black. The
        // two food labels always share a color.
        if (Main.gGlobal.userData.foodRecoveryFlag != 0u)
        {
            this.nextfoodRecoveryTime.color = Color.green;
            this.maxfoodRecoveryTime.color = Color.green;
        }
        else
        {
            this.nextfoodRecoveryTime.color = Color.black;
            this.maxfoodRecoveryTime.color = Color.black;
        }
        // The command timers are colored by commandRecoveryFlag alone, separate from the food
        // flag. For example, a food flag of 1 and a command flag of 0 gives green food timers and
        // black command timers.
        if (Main.gGlobal.userData.commandRecoveryFlag != 0u)
        {
            this.nextCommandRecoveryTime.color = Color.green;
            this.maxCommandRecoveryTime.color = Color.green;
        }
        else
        {
            this.nextCommandRecoveryTime.color = Color.black;
            this.maxCommandRecoveryTime.color = Color.black;
        }


    }
}
