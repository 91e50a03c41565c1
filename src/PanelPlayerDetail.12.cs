/*
 * Fills a player-detail panel's UILabel fields with a snapshot of the player's name, server,
 * level, currencies, command and food counters, recovery timers and selected inventory item
 * counts. ChineseInit and ZhTWInit are alternative routines: each writes every label once from the
 * shared Main.YL.playerData and Main.YL.playerInventory state. They differ only in the separator
 * literals, the language-table lookups and the time formatters they use. Neither method keeps the
 * labels updated, so they show values as of the call and must be run again after the player data
 * changes.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
    /// <summary>
    /// These fields start as null until Unity injects the references set in the Inspector; a label
    /// left unwired makes the first write to its text in either init method throw a
    /// NullReferenceException.
    /// </summary>
    [SerializeField]
    private UILabel serverName = null;
    [SerializeField]
    private UILabel playerAccount = null;
    [SerializeField]
    private UILabel playerNickName = null;

    /// <summary>
    /// Each of these four labels gets a string from the language table followed by a formatted
    /// duration, built separately in each init method.
    /// </summary>
    [SerializeField]
    private UILabel nextfoodRecoveryTime = null;
    [SerializeField]
    private UILabel maxfoodRecoveryTime = null;
    [SerializeField]
    private UILabel nextCommandRecoveryTime = null;
    [SerializeField]
    private UILabel maxCommandRecoveryTime = null;

    [SerializeField]
    private UILabel money = null;
    [SerializeField]
    private UILabel gem = null;
    [SerializeField]
    private UILabel copper = null;
    [SerializeField]
    private UILabel gmoney = null;
    [SerializeField]
    private UILabel wmoney = null;

    [SerializeField]
    private UILabel command = null;

    [SerializeField]
    private UILabel LVText = null;
    [SerializeField]
    private UILabel exp = null;
    [SerializeField]
    private UILabel food = null;
    [SerializeField]
    private UILabel hornor = null;
    [SerializeField]
    private UILabel stopWarTime = null;
    [SerializeField]
    private UILabel frientInvNum = null;

    /// <summary>
    /// Each of these labels shows how many of one inventory item the player holds, or 0 when the
    /// item is absent.
    /// </summary>
    [SerializeField]
    private UILabel halfCorn = null;
    [SerializeField]
    private UILabel fullCorn = null;
    [SerializeField]
    private UILabel fullCommand = null;
    [SerializeField]
    private UILabel wine = null;
    [SerializeField]
    private UILabel stopWar = null;
    [SerializeField]
    private UILabel noOne = null;
    [SerializeField]
    private UILabel roll = null;
    [SerializeField]
    private UILabel flag = null;
    [SerializeField]
    private UILabel exchange = null;

    /// <summary>
    /// Writes every label from current player data in one pass; it only reads shared state, so
    /// calling it again simply refreshes the text.
    /// </summary>
    void ChineseInit()
    {
        playerAccount.text = Main.YL.playerData.getPlayerName;
        playerNickName.text = Main.YL.playerData.PlayerNickName;
        serverName.text = Main.ServerName;

        LVText.text = Main.YL.playerData.getPlayerLv.ToString();
        hornor.text = Main.YL.playerData.PlayerHornor.ToString();
        // Experience is built as the current value, a fixed string literal, then the amount needed
        // for the current level, with no spaces added: 120 and 500 produce "120", the literal,
        // then "500".
        exp.text = Main.YL.playerData.getPlayerCurExp.ToString() + "MSG_INTENSIFY_RESULT_ENCHANT_HEADER" + Main.YL.playerData.getPlayerCurLvNeedExp.ToString();

        money.text = Main.YL.playerData.PlayerMoney.ToString();
        gem.text = Main.YL.playerData.PlayerGem.ToString();
        gmoney.text = Main.YL.playerData.getPlayerMoneyG.ToString();

        // The literal "[-]/" sits between current and maximum command counts, so 3 of 10 becomes
        // the text 3[-]/10.
        command.text = Main.YL.playerData.getCurCommandCnt.ToString()
                    + "[-]/"
                    + Main.YL.playerData.getMaxCommandCnt.ToString();
        food.text = Main.YL.playerData.getCurFoodCnt.ToString() + "MSG_REGISTER_MESSAGE_1" + Main.YL.playerData.getMaxFoodCnt.ToString();

        // In this routine the stop-war time is formatted with Main.TimeToString.
        stopWarTime.text = Main.TimeToString(Main.YL.playerData.getPlayerStopWarTime);

        // Each recovery line joins a string from Main.gGlobal.configLanguage.dictLanguage with a
        // duration. The lines use different accessors (GetText, GetTip, GetLabel) and different
        // formatters, so editing one line leaves the others unchanged.
        nextfoodRecoveryTime.text = Main.gGlobal.configLanguage.dictLanguage.GetText("/")
                                + Main.TimeToString(Main.YL.playerData.getFoodRcvyCostOfNext);
        maxfoodRecoveryTime.text = Main.gGlobal.configLanguage.dictLanguage.GetTip("buff_ADDEF")
                                    + Main.TimeLongToString(Main.YL.playerData.getFoodRcvyFillAllCost);

        nextCommandRecoveryTime.text = Main.gGlobal.configLanguage.dictLanguage.GetText(".png")
                                    + Main.SecondToTimeString(Main.YL.playerData.getCmdRcvyTime);
        maxCommandRecoveryTime.text = Main.gGlobal.configLanguage.dictLanguage.GetLabel("level_4")
                                    + Main.TimeToString(Main.YL.playerData.getCmdRcvyMaxCD);

        frientInvNum.text = Main.YL.playerData.getVisitCommandCnt.ToString();


        copper.text = Main.YL.playerData.getPlayerMoneyCopper.ToString();
        wmoney.text = Main.YL.playerData.getPlayerMoneyW.ToString();
        // mItems and count are reused for every item. For Dictionary-style lookups, TryGetValue
        // resets mItems to null on a miss, so a missing item never shows the previous item's
        // count.
        PlayerItem mItems = null;
        uint count = 0;

        Main.YL.playerInventory.TryGetValue(ITEM_ID_FOOD_HALF, out mItems);
        // A missing entry yields 0 rather than an exception: with no ITEM_ID_FOOD_HALF key,
        // halfCorn shows "0".
        count = mItems != null ? mItems.getCount : 0;
        halfCorn.text = count.ToString() ;

        Main.YL.playerInventory.TryGetValue(ITEM_ID_FOOD_FULL, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        fullCorn.text = count.ToString() ;

        Main.YL.playerInventory.TryGetValue(ITEM_ID_COMMAND_FULL, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        fullCommand.text = count.ToString() ;

        Main.YL.playerInventory.TryGetValue(ITEM_ID_FOOD_WINE, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        wine.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_COMMAND_WAR, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        stopWar.text = count.ToString() ;

        Main.YL.playerInventory.TryGetValue(ITEM_ID_FRIEND_REFRESH, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        noOne.text = count.ToString() ;

        Main.YL.playerInventory.TryGetValue(ITEM_ID_ROLL_CMMND, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        roll.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_NATIONAL_FLAG, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        flag.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_MESSAGE_SEND, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        exchange.text = count.ToString() ;
    }

    /// <summary>
    /// Writes the same labels from the same sources as ChineseInit, but with its own separator
    /// literals, lookup keys and time formatters. A label added to one routine must also be added
    /// to the other, because each writes only the labels it names.
    /// </summary>
    void ZhTWInit()
    {
        playerAccount.text = Main.YL.playerData.getPlayerName;
        playerNickName.text = Main.YL.playerData.PlayerNickName;
        serverName.text = Main.ServerName;

        LVText.text = Main.YL.playerData.getPlayerLv.ToString();
        hornor.text = Main.YL.playerData.PlayerHornor.ToString();
        exp.text = Main.YL.playerData.getPlayerCurExp.ToString() + "rank_S" + Main.YL.playerData.getPlayerCurLvNeedExp.ToString();

        money.text = Main.YL.playerData.PlayerMoney.ToString();
        gem.text = Main.YL.playerData.PlayerGem.ToString();
        gmoney.text = Main.YL.playerData.getPlayerMoneyG.ToString();

        command.text = Main.YL.playerData.getCurCommandCnt.ToString()
                    + "OnPress"
                    + Main.YL.playerData.getMaxCommandCnt.ToString();
        food.text = Main.YL.playerData.getCurFoodCnt.ToString() + "_ClipSharpness" + Main.YL.playerData.getMaxFoodCnt.ToString();

        // Unlike ChineseInit, this routine formats the stop-war time with Main.TimeLongToString.
        stopWarTime.text = Main.TimeLongToString(Main.YL.playerData.getPlayerStopWarTime);

        // Both food recovery lines format with Main.IntToDeltaString. The command recovery lines
        // use TimeLongToString and then SecondToTimeString, where ChineseInit uses
        // SecondToTimeString and then TimeToString.
        nextfoodRecoveryTime.text = Main.gGlobal.configLanguage.dictLanguage.GetString("price")
                                + Main.IntToDeltaString(Main.YL.playerData.getFoodRcvyCostOfNext);
        maxfoodRecoveryTime.text = Main.gGlobal.configLanguage.dictLanguage.GetLabel(".png")
                                    + Main.IntToDeltaString(Main.YL.playerData.getFoodRcvyFillAllCost);

        nextCommandRecoveryTime.text = Main.gGlobal.configLanguage.dictLanguage.GetName("MSG_ARMY_TYPE_LONG_")
                                    + Main.TimeLongToString(Main.YL.playerData.getCmdRcvyTime);
        maxCommandRecoveryTime.text = Main.gGlobal.configLanguage.dictLanguage.GetString("item_F02")
                                    + Main.SecondToTimeString(Main.YL.playerData.getCmdRcvyMaxCD);

        frientInvNum.text = Main.YL.playerData.getVisitCommandCnt.ToString();


        copper.text = Main.YL.playerData.getPlayerMoneyCopper.ToString();
        wmoney.text = Main.YL.playerData.getPlayerMoneyW.ToString();
        PlayerItem mItems = null;
        uint count = 0;
        // Item counts use the same lookup-with-zero-fallback pattern as ChineseInit, with the same
        // constants in the same order.
        Main.YL.playerInventory.TryGetValue(ITEM_ID_FOOD_HALF, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        halfCorn.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_FOOD_FULL, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        fullCorn.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_COMMAND_FULL, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        fullCommand.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_FOOD_WINE, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        wine.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_COMMAND_WAR, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        stopWar.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_FRIEND_REFRESH, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        noOne.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_ROLL_CMMND, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        roll.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_NATIONAL_FLAG, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        flag.text = count.ToString();

        Main.YL.playerInventory.TryGetValue(ITEM_ID_MESSAGE_SEND, out mItems);
        count = mItems != null ? mItems.getCount : 0;
        exchange.text = count.ToString();
    }
}
