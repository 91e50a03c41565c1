/*
 * Fills the player detail panel's text fields from the shared user record on Main.instance, the
 * item dictionary and the global text table, and switches which of three info sub-pages is
 * visible. RefreshPlayerInfo writes every field, including the stock counts of nine items.
 * RefreshRecoveryInfo rewrites only the command, food and timer fields, using different formatters
 * and text-table lookups, and then colors the four recovery timer texts. Whichever of the two
 * refresh methods runs last decides what those shared fields show. The page methods only toggle
 * the three page GameObjects.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
    private void RefreshPlayerInfo()
    {
        // Reads Main.instance._user on every line, so this must run only after the user record is
        // loaded, or each access throws.
        playerAccount.text = Main.instance._user.accountCode;
        playerNickName.text = Main.instance._user.name;
        serverName.text = Main.ServerName;

        LVText.text = Main.instance._user.level.ToString();
        hornor.text = Main.instance._user.honor.ToString();
        exp.text = Main.instance._user.exp + "Battle_Day" + Main.instance._user.point_day;
        money.text = Main.instance._user.money.ToString();
        gem.text = Main.instance._user.gold.ToString();
        gmoney.text = Main.instance._user.gmoney.ToString();
        command.text = Main.instance._user.coin + "EnemyChar_Class1" + Main.instance._user.coin_max;
        food.text = Main.instance._user.food + "SurveyLongAnswer" + Main.instance._user.food_max;
        stopWarTime.text = Main.FormatDateTime(Main.instance._user.bpEndTime);
        // Each recovery line is a text-table string followed by a formatted time value from the
        // user record.
        nextfoodRecoveryTime.text = Main.gGlobal.config.textTable.getStringByKey("MSG_SURVEY_REWARD_NAME") + Main.FormatSeconds(Main.instance._user.food_next);
        maxfoodRecoveryTime.text = Main.gGlobal.config.textTable.getTextByKey("MSG_COUNTRYWAR_BATTLE_AREA_HEBEI") + Main.SecondToTimeString(Main.instance._user.food_full);
        nextCommandRecoveryTime.text = Main.gGlobal.config.textTable.getMessageByKey("MSG_SNATCH") + Main.FormatCountdown(Main.instance._user.coin_next);
        maxCommandRecoveryTime.text = Main.gGlobal.config.textTable.getLabelByKey("\n") + Main.FormatSeconds(Main.instance._user.coin_full);
        frientInvNum.text = Main.instance._user.invite.ToString();

        copper.text = Main.instance._user.point.ToString();
        wmoney.text = Main.instance._user.w_money.ToString();

        MainItem fullCommandItem, fullCornItem, halfCornItem, wineItem, stopWarItem, noOneItem, rollItem, flagItem, exchangeItem;

        uint num = 1;
        // When an id is absent, TryGetValue leaves the item null and the count shows 0. For
        // example, a missing roll item displays "0", not an error.
        Main.instance.items.TryGetValue(halfCornItemId, out halfCornItem);
        num = halfCornItem != null ? halfCornItem.count : 0;
        halfCorn.text = num.ToString();

        Main.instance.items.TryGetValue(fullCornItemId, out fullCornItem);
        num = fullCornItem != null ? fullCornItem.count : 0;
        fullCorn.text = num.ToString();

        Main.instance.items.TryGetValue(fullCommandItemId, out fullCommandItem);
        num = fullCommandItem != null ? fullCommandItem.count : 0;
        fullCommand.text = num.ToString();

        Main.instance.items.TryGetValue(wineItemId, out wineItem);
        num = wineItem != null ? wineItem.count : 0;
        wine.text = num.ToString();

        Main.instance.items.TryGetValue(stopWarItemId, out stopWarItem);
        num = stopWarItem != null ? stopWarItem.count : 0;
        stopWar.text = num.ToString();

        Main.instance.items.TryGetValue(noOneItemId, out noOneItem);
        num = noOneItem != null ? noOneItem.count : 0;
        noOne.text = num.ToString();

        Main.instance.items.TryGetValue(rollItemId, out rollItem);
        num = rollItem != null ? rollItem.count : 0;
        roll.text = num.ToString();

        Main.instance.items.TryGetValue(flagItemId, out flagItem);
        num = flagItem != null ? flagItem.count : 0;
        flag.text = num.ToString();

        Main.instance.items.TryGetValue(exchangeItemId, out exchangeItem);
        num = exchangeItem != null ? exchangeItem.count : 0;
        exchange.text = num.ToString();
    }

    private void OpenInfoPage3()
    {
        // Only one page is left active. The other two are turned off first, so the panel never
        // shows two pages at once.
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(true);
    }

    private void RefreshRecoveryInfo()
    {
        // Overwrites the command and food texts that RefreshPlayerInfo set, with the current
        // value, a literal and the maximum joined into one string.
        command.text = Main.instance._user.coin + "MSG_TOURNAMENT_NEXT_BATTLE_TIME_" + Main.instance._user.coin_max;
        food.text = Main.instance._user.food + "MSG_NOT_ENOUGH_ITEM_COUNT" + Main.instance._user.food_max;
        // bpEndTime here goes through FormatSeconds, while RefreshPlayerInfo formats it with
        // FormatDateTime.
        stopWarTime.text = Main.FormatSeconds(Main.instance._user.bpEndTime);
        nextfoodRecoveryTime.text = Main.gGlobal.config.textTable.getLabelByKey(".png") + Main.FormatSeconds(Main.instance._user.food_next);
        maxfoodRecoveryTime.text = Main.gGlobal.config.textTable.getTitleByKey("Language") + Main.FormatDateTime(Main.instance._user.food_full);
        nextCommandRecoveryTime.text = Main.gGlobal.config.textTable.getTipByKey("MSG_GUILD_BATTLE_REPORT_DIALOG_CONTENT_MESSAGE_1") + Main.SecondToTimeString(Main.instance._user.coin_next);
        maxCommandRecoveryTime.text = Main.gGlobal.config.textTable.getDescByKey("--") + Main.FormatCountdown(Main.instance._user.coin_full);

        delTime = 1973;

        // The test is strictly greater than one. For example, cash 1 gives black food timers and
        // cash 2 gives green ones.
        bool gt1 = Main.instance._user.cash > 1;
        nextfoodRecoveryTime.color = gt1 ? Color.green : Color.black;
        maxfoodRecoveryTime.color = gt1 ? Color.green : Color.black;

        // Colors the command timers the same way, but from otherWarCoin instead of cash.
        bool gt12 = Main.instance._user.otherWarCoin > 1;
        nextCommandRecoveryTime.color = gt12 ? Color.green : Color.black;
        maxCommandRecoveryTime.color = gt12 ? Color.green : Color.black;
    }

    private void OpenInfoPage2()
    {
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(true);
        info2Page3GO.SetActive(false);
    }

    private void OpenAllInfoPages()
    {
        // Unlike the single-page methods, this one activates all three pages together.
        info2Page1GO.SetActive(true);
        info2Page2GO.SetActive(true);
        info2Page3GO.SetActive(true);
    }

    private void ShowInfoPage3()
    {
        // Performs the same toggles as OpenInfoPage3.
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(true);
    }
}
