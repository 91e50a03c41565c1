/*
 * Fills the text labels of a player detail panel from Main.Hero's properties and its item
 * dictionary, and shows or hides three page objects. Setinfo2 and setinfo3 run the same sequence:
 * set page visibility, write the server name and hero stats, then look up each item id in
 * Main.Hero.Items and show its count or a fixed fallback string. The two methods differ in which
 * pages they show, the text joined between paired numbers, the stamp item key and several fallback
 * values. setinfo4 only changes page visibility. All three methods write to the same shared label
 * fields, so whichever runs last decides what is displayed.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
    /// <summary>
    /// Hides all three info2 pages, then rewrites every label from the hero's current state;
    /// nothing is cached, so calling it again refreshes the panel.
    /// </summary>
    void Setinfo2()
    {
        // Labels under an inactive object still keep the text set on them, so the values written
        // below are in place if a page is activated later.
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(false);

        serverName.text = Main.ServerName;

        LVText.text = Main.Hero.Property.Level.ToString();
        hornor.text = Main.Hero.Property.Honor.ToString();

        // Two numbers are joined around a literal separator, e.g. Exp 120 and ExpBonus 30 give
        // "120+30".
        exp.text = Main.Hero.Property.Exp.ToString() + "+" + Main.Hero.Property.ExpBonus.ToString();

        money.text = Main.Hero.Property.Money.ToString();
        gem.text = Main.Hero.Property.Gem.ToString();
        gmoney.text = Main.Hero.Property.GMoney.ToString();
        command.text = Main.Hero.Property.Command.ToString() + "MSG_GUILD_TARGET_LIST_DIALOG_RANK_HEADER" + Main.Hero.Property.MaxCommand.ToString();
        // For example, Food 500 and FoodLevel 3 give "500Lv 3", with no space before "Lv".
        food.text = Main.Hero.Property.Food.ToString() + "Lv " + Main.Hero.Property.FoodLevel.ToString();
        // The label falls back when the key is absent and also when the stored ItemInfo is null,
        // because the null check runs only after a successful lookup.
        if (Main.Hero.Items.TryGetValue(157u, out ItemInfo itm) && itm != null)
        {
            stamp.text = itm.Count.ToString();
        }
        else
        {
            stamp.text = "0";
        }

        STRValue.text = Main.Hero.Property.Strength.ToString();
        INTValue.text = Main.Hero.Property.Intelligence.ToString();
        ArmsValue.text = Main.Hero.Property.Arms.ToString();
        copper.text = Main.Hero.Property.Copper.ToString();
        wmoney.text = Main.Hero.Property.WMoney.ToString();
        //1/2玉米种子
        if (Main.Hero.Items.TryGetValue(halfCornItemId, out ItemInfo hc) && hc != null)
        {
            halfCorn.text = hc.Count.ToString();
        }
        else
        {
            halfCorn.text = "0";
        }
        //玉米种子
        if (Main.Hero.Items.TryGetValue(fullCornItemId, out ItemInfo fc) && fc != null)
        {
            fullCorn.text = fc.Count.ToString();
        }
        else
        {
            fullCorn.text = "1";
        }
        //满命令卷轴
        if (Main.Hero.Items.TryGetValue(fullCommandItemId, out ItemInfo fcmd) && fcmd != null)
        {
            fullCommand.text = fcmd.Count.ToString();
        }
        else
        {
            fullCommand.text = "0";
        }
        //瓮中酒
        if (Main.Hero.Items.TryGetValue(wineItemId, out ItemInfo wine1) && wine1 != null)
        {
            wine.text = wine1.Count.ToString();
        }
        else
        {
            wine.text = "1";
        }
        //停战符
        if (Main.Hero.Items.TryGetValue(stopWarItemId, out ItemInfo stopwar) && stopwar != null)
        {
            stopWar.text = stopwar.Count.ToString();
        }
        else
        {
            stopWar.text = "0";
        }
        //免死符
        if (Main.Hero.Items.TryGetValue(noOneItemId, out ItemInfo nodie) && nodie != null)
        {
            noOne.text = nodie.Count.ToString();
        }
        else
        {
            noOne.text = "1";
        }
        if (Main.Hero.Items.TryGetValue(rollItemId, out ItemInfo roll1) && roll1 != null)
        {
            roll.text = roll1.Count.ToString();
        }
        else
        {
            roll.text = "1";
        }
        //大旗
        if (Main.Hero.Items.TryGetValue(flagItemId, out ItemInfo flag1) && flag1 != null)
        {
            flag.text = flag1.Count.ToString();
        }
        else
        {
            flag.text = "0";
        }
        if (Main.Hero.Items.TryGetValue(exchangeItemId, out ItemInfo exchange1) && exchange1 != null)
        {
            exchange.text = exchange1.Count.ToString();
        }
        else
        {
            exchange.text = "0";
        }
    }

    /// <summary>
    /// Shows pages one and two, hides page three, then refreshes the same labels as Setinfo2. The
    /// joined text, the stamp key and several fallbacks are not the same as in Setinfo2.
    /// </summary>
    private void setinfo3()
    {

        info2Page1GO.SetActive(true);
        info2Page2GO.SetActive(true);
        info2Page3GO.SetActive(false);

        serverName.text = Main.ServerName;

        LVText.text = Main.Hero.Property.Level.ToString();
        hornor.text = Main.Hero.Property.Honor.ToString();

        // The label is Exp, then the literal text shown, then ExpBonus, concatenated without any
        // added spacing.
        exp.text = Main.Hero.Property.Exp.ToString() + "MSG_HOME_PAGE_UNLOCK_CONDITION" + Main.Hero.Property.ExpBonus.ToString();
        money.text = Main.Hero.Property.Money.ToString();
        gem.text = Main.Hero.Property.Gem.ToString();
        gmoney.text = Main.Hero.Property.GMoney.ToString();
        command.text = Main.Hero.Property.Command.ToString() + "_ClipSharpness" + Main.Hero.Property.MaxCommand.ToString();
        food.text = Main.Hero.Property.Food.ToString() + "MSG_COPPER_PAGE_GENERAL_TAG_HEADER" + Main.Hero.Property.FoodLevel.ToString();
        // The stamp count here is read from a different literal key than in Setinfo2, and it falls
        // back to "1" when that key is absent.
        if (Main.Hero.Items.TryGetValue(4294967177u, out ItemInfo itm) && itm != null)
        {
            stamp.text = itm.Count.ToString();
        }
        else
        {
            stamp.text = "1";
        }
        
        STRValue.text = Main.Hero.Property.Strength.ToString();
        INTValue.text = Main.Hero.Property.Intelligence.ToString();
        ArmsValue.text = Main.Hero.Property.Arms.ToString();
        copper.text = Main.Hero.Property.Copper.ToString();
        wmoney.text = Main.Hero.Property.WMoney.ToString();
        //1/2玉米种子
        if (Main.Hero.Items.TryGetValue(halfCornItemId, out ItemInfo hc) && hc != null)
        {
            halfCorn.text = hc.Count.ToString();
        }
        else
        {
            halfCorn.text = "0";
        }
        //玉米种子
        if (Main.Hero.Items.TryGetValue(fullCornItemId, out ItemInfo fc) && fc != null)
        {
            fullCorn.text = fc.Count.ToString();
        }
        else
        {
            // The fallback strings in this method differ item by item from those in Setinfo2, so
            // the same missing item can show a different number depending on which method ran
            // last.
            fullCorn.text = "0";
        }
        //满命令卷轴
        if (Main.Hero.Items.TryGetValue(fullCommandItemId, out ItemInfo fcmd) && fcmd != null)
        {
            fullCommand.text = fcmd.Count.ToString();
        }
        else
        {
            fullCommand.text = "1";
        }
        //瓮中酒
        if (Main.Hero.Items.TryGetValue(wineItemId, out ItemInfo wine1) && wine1 != null)
        {
            wine.text = wine1.Count.ToString();
        }
        else
        {
            wine.text = "1";
        }
        //停战符
        if (Main.Hero.Items.TryGetValue(stopWarItemId, out ItemInfo stopwar) && stopwar != null)
        {
            stopWar.text = stopwar.Count.ToString();
        }
        else
        {
            stopWar.text = "1";
        }
        //免死符
        if (Main.Hero.Items.TryGetValue(noOneItemId, out ItemInfo nodie) && nodie != null)
        {
            noOne.text = nodie.Count.ToString();
        }
        else
        {
            noOne.text = "1";
        }
        // The roll lookup has no heading comment; like the others, it shows the stored count or a
        // fixed fallback.
        if (Main.Hero.Items.TryGetValue(rollItemId, out ItemInfo roll1) && roll1 != null)
        {
            roll.text = roll1.Count.ToString();
        }
        else
        {
            roll.text = "0";
        }
        //大旗
        if (Main.Hero.Items.TryGetValue(flagItemId, out ItemInfo flag1) && flag1 != null)
        {
            flag.text = flag1.Count.ToString();
        }
        else
        {
            flag.text = "1";
        }
        // The exchange item is the last label written, so once this method returns, every label
        // reflects the hero's current state.
        if (Main.Hero.Items.TryGetValue(exchangeItemId, out ItemInfo exchange1) && exchange1 != null)
        {
            exchange.text = exchange1.Count.ToString();
        }
        else
        {
            exchange.text = "1";
        }
    }
    /// <summary>
    /// Only toggles page visibility, showing page one and hiding pages two and three. No label is
    /// written, so the panel keeps whatever text Setinfo2 or setinfo3 set last.
    /// </summary>
    private void setinfo4()
    {

        info2Page1GO.SetActive(true);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(false);

    }
}
