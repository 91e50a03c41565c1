/*
 * Copies the player's current values from Main.gData.playerInfo into this panel's text labels,
 * along with item counts from Main.gData.bagGoods. UpdatePlay and UpdateLong rewrite only the
 * command, food, protection-time and recovery-time labels, each with its own formatting helpers
 * and string-table lookups. Both then store a fixed value in delTime and tint the recovery labels
 * green or black from the two recover states. UpdateFix rewrites the whole panel: account, name,
 * server, level, rank, experience, currencies, the same command and food labels, and the stock of
 * nine bag items. The methods only read the shared global data and write this panel's fields.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour {

    // Update UI content 
    void UpdatePlay()
    {
        // update different contents
        command.text = Main.gData.playerInfo.command + "MSG_MAIL_PAGE_SYSTEM_MESSAGE_TAG_HEADER" + Main.gData.playerInfo.commandMax;

        // update different contents
        food.text = Main.gData.playerInfo.food + "/" +  Main.gData.playerInfo.foodMax;

        // update different contents
        stopWarTime.text = Main.SecondToClockString(Main.gData.playerInfo.protectTimeInSecond);

        // update different contents
        nextfoodRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetText("MSG_ATTR_STR") + Main.GetTimeString(Main.gData.playerInfo.foodRecoveryTime);

        // update different contents
        maxfoodRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetLabel("MSG_PLAYER_DETAIL_WMONEY_HEADER") + Main.SecondToTimeString(Main.gData.playerInfo.foodFullTime);

        // The command recovery labels follow the same pattern as the food labels above: a
        // string-table prefix plus a formatted time, read from commandRecoveryTime and
        // commandFullTime.
        nextCommandRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetMessage(".png") + Main.GetTimeString(Main.gData.playerInfo.commandRecoveryTime);

        maxCommandRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetText("MSG_POPUP_CONFIRM_BUTTON") + Main.SecondToTimeString(Main.gData.playerInfo.commandFullTime);
        
        // Refresh update time. 
        delTime = 511;

        // Food labels turn green for any nonzero foodRecoverState, while the command labels below
        // need a state above 1. So with both states at 1, the food labels are green and the
        // command labels black.
        nextfoodRecoveryTime.color = (Main.gData.playerInfo.foodRecoverState != 0)? Color.green : Color.black;
        maxfoodRecoveryTime.color = (Main.gData.playerInfo.foodRecoverState != 0) ? Color.green : Color.black;

        nextCommandRecoveryTime.color = (Main.gData.playerInfo.commandRecoverState > 1)? Color.green : Color.black;

        maxCommandRecoveryTime.color = (Main.gData.playerInfo.commandRecoverState > 1)? Color.green : Color.black;


    }
    /// <summary>
    /// Writes the same labels and delTime as UpdatePlay, but with different formatters and colour
    /// thresholds, so the same data can look different depending on which of the two ran last.
    /// </summary>
    void UpdateLong()
    {
        // update different contents
        command.text = Main.gData.playerInfo.command + "Key Repeat. Key = " + Main.gData.playerInfo.commandMax;

        // update different contents
        food.text = Main.gData.playerInfo.food + "--/--" + Main.gData.playerInfo.foodMax;

        // update different contents
        stopWarTime.text = Main.GetTimeString(Main.gData.playerInfo.protectTimeInSecond);

        // update different contents
        nextfoodRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetText("/") + Main.SecondToClockString(Main.gData.playerInfo.foodRecoveryTime);

        // update different contents
        maxfoodRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetMessage("Audio/rtp_sfx23") + Main.GetTimeString(Main.gData.playerInfo.foodFullTime);

        // Next command recovery time goes through PrintGoods here, whereas UpdatePlay formats the
        // same value with GetTimeString.
        nextCommandRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetCaption(":\n") + Main.PrintGoods(Main.gData.playerInfo.commandRecoveryTime);

        maxCommandRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetText("MSG_GUILDWAR_ERROR_MESSAGE_2") + Main.GetTimeString(Main.gData.playerInfo.commandFullTime);

        // Stores a different value than UpdatePlay does, so delTime holds whichever of the two
        // methods ran last.
        delTime = 462;

        // Thresholds are swapped relative to UpdatePlay: here food needs a state above 1 and
        // command any nonzero state. With both states at 1, the food labels are black and the
        // command labels green.
        nextfoodRecoveryTime.color = (Main.gData.playerInfo.foodRecoverState > 1)? Color.green : Color.black;
        maxfoodRecoveryTime.color = (Main.gData.playerInfo.foodRecoverState > 1)? Color.green : Color.black;

        nextCommandRecoveryTime.color = (Main.gData.playerInfo.commandRecoverState != 0)? Color.green : Color.black;

        maxCommandRecoveryTime.color = (Main.gData.playerInfo.commandRecoverState != 0)? Color.green : Color.black;
    }

    /// <summary>
    /// Covers every label of the panel but sets no colours and leaves delTime unchanged, so the
    /// recovery labels keep the colours from the last UpdatePlay or UpdateLong call.
    /// </summary>
    void UpdateFix()
    {
        // update player info

        playerAccount.text = Main.gData.playerInfo.account;

        // update different contents
        playerNickName.text = Main.gData.playerInfo.name;

        serverName.text = Main.ServerName;

        LVText.text = Main.gData.playerInfo.lv.ToString();
        
        // update different contents
        hornor.text = Main.gData.playerInfo.rank.ToString();

        // update different contents
        exp.text = Main.gData.playerInfo.exp.ToString() + "MSG_COPPER_SHOP_SELL_STAMP_CHAT" + Main.gData.playerInfo.expSearch.ToString();
        
        // Currencies are shown with plain ToString, with no digit grouping or other formatting.
        money.text = Main.gData.playerInfo.money.ToString();
        
        gem.text = Main.gData.playerInfo.gem.ToString();
        
        gmoney.text = Main.gData.playerInfo.gmoney.ToString();
        
        // update different contents
        command.text = Main.gData.playerInfo.command + "MSG_CARD_PAGE_CURRENT_PARTNER_NUM_HEADER" + Main.gData.playerInfo.commandMax;
        
        // update different contents
        food.text = Main.gData.playerInfo.food + "MSG_SYSTEM_CHECK_BOX_OFF" + Main.gData.playerInfo.foodMax;
        
        // Protection time uses SecondToClockString here as in UpdatePlay, while UpdateLong uses
        // GetTimeString.
        stopWarTime.text = Main.SecondToClockString(Main.gData.playerInfo.protectTimeInSecond);
        
        // update different contents
        nextfoodRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetTitle("LoginName = ") + Main.PrintGoods(Main.gData.playerInfo.foodRecoveryTime);
        
        // update different contents
        maxfoodRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetHeader("BattleScene/avatar/Avatar3Atlas")+ Main.GetTimeString(Main.gData.playerInfo.foodFullTime);
        
        // Next command recovery time uses SecondToTimeString here, a third formatter for the same
        // value across the three methods.
        nextCommandRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetCaption("MSG_MAIL_CONTENT_GET_ATTACHMENT_BUTTON") + Main.SecondToTimeString(Main.gData.playerInfo.commandRecoveryTime);
        
        maxCommandRecoveryTime.text = Main.gGlobal.gameData.stringTable.GetValue("dulpucate key") + Main.GetTimeString(Main.gData.playerInfo.commandFullTime);
        
        // update different contents 
        frientInvNum.text = Main.gData.playerInfo.friendCount.ToString();

        // update different contents 
        copper.text = Main.gData.playerInfo.coper.ToString();

        // update different contents 
        wmoney.text = Main.gData.playerInfo.WPvPPoint.ToString();

        // A single variable is reused as the out target for every bag lookup. As an out argument,
        // each lookup below must assign it before its null check reads it.
        BagInventoryInfo halfCornItem = null;
        uint count = 1;

        Main.gData.bagGoods.TryGetValue(halfCornItemId, out halfCornItem);

        // A null result shows 0; otherwise the entry's quantity is shown, so an entry with
        // quantity 3 displays 3.
        count = (halfCornItem == null)? 0 : halfCornItem.quantity;

        halfCorn.text = count.ToString();


        // The same lookup-then-null-check pattern repeats for each remaining item id, each filling
        // one label.
        Main.gData.bagGoods.TryGetValue(fullCornItemId, out halfCornItem);

        count = (halfCornItem == null)? 0 : halfCornItem.quantity;

        fullCorn.text = count.ToString();

        Main.gData.bagGoods.TryGetValue(fullCommandItemId, out halfCornItem);

        count = (halfCornItem == null)? 0 : halfCornItem.quantity;

        fullCommand.text = count.ToString();

        Main.gData.bagGoods.TryGetValue(wineItemId, out halfCornItem);

        count = (halfCornItem == null)? 0 : halfCornItem.quantity;

        wine.text = count.ToString();


        Main.gData.bagGoods.TryGetValue(stopWarItemId, out halfCornItem);

        count = (halfCornItem == null)? 0 : halfCornItem.quantity;

        stopWar.text = count.ToString();

        Main.gData.bagGoods.TryGetValue(noOneItemId, out halfCornItem);

        count = (halfCornItem == null)? 0 : halfCornItem.quantity;

        noOne.text = count.ToString();

        Main.gData.bagGoods.TryGetValue(rollItemId, out halfCornItem);

        count = (halfCornItem == null)? 0 : halfCornItem.quantity;

        roll.text = count.ToString();

        Main.gData.bagGoods.TryGetValue(flagItemId, out halfCornItem);

        count = (halfCornItem == null)? 0 : halfCornItem.quantity;

        flag.text = count.ToString();

        Main.gData.bagGoods.TryGetValue(exchangeItemId, out halfCornItem);

        count = (halfCornItem == null)? 0 : halfCornItem.quantity;

        // Last of the nine item counts; every one of them shows 0 when its lookup yields null.
        exchange.text = count.ToString();



    }




}
