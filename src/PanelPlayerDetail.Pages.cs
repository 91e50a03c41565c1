/*
 * Fills a player-detail panel with the player's account data, resources and item counts, and
 * switches between three info pages. Awake calls InitLanguage, which sets the header labels from
 * the language table, loads the exchange item's icon and binds the four page buttons.
 * RefreshPlayerInfo reads Main.UserPlayer on every call, so the panel shows only what was current
 * when it last ran. Each page helper sets all three page objects at once, so the visible set never
 * depends on which pages were showing before.
 */
using UnityEngine;

public partial class PanelPlayerDetail : MonoBehaviour
{
    /// <summary>
    /// Value labels, each written by RefreshPlayerInfo from one field of Main.UserPlayer.Info.
    /// </summary>
    public UILabel playerNickName;
    public UILabel playerAccount;
    public UILabel LVText;
    public UILabel hornor;
    public UILabel exp;
    public UILabel stopWarTime;
    public UILabel money;
    public UILabel gem;
    public UILabel gmoney;
    public UILabel command;
    public UILabel food;
    public UILabel nextfoodRecoveryTime;
    public UILabel maxfoodRecoveryTime;
    public UILabel nextCommandRecoveryTime;
    public UILabel maxCommandRecoveryTime;
    public UILabel frientInvNum;
    public UILabel serverName;

    /// <summary>
    /// Item-count labels. Apart from copper and wmoney, which come from Info, each shows the owned
    /// amount of the item whose id is declared below.
    /// </summary>
    public UILabel copper;
    public UILabel halfCorn;
    public UILabel fullCorn;
    public UILabel fullCommand;
    public UILabel wine;
    public UILabel stopWar;
    public UILabel noOne;
    public UILabel roll;
    public UILabel flag;
    public UILabel wmoney;
    public UILabel exchange;

    // language
    public UILabel labelHeader;
    /// <summary>
    /// Header labels whose text InitLanguage sets once from language-table keys.
    /// </summary>
    public UILabel labelServerHeader;
    public UILabel labelAccountHeader;
    public UILabel labelInviteCodeHeader;
    public UILabel labelRemainStopWarTimeHeader;
    public UILabel labelGOCoinHeader;
    public UILabel labelGemHeader;
    public UILabel labelCoinHeader;
    public UILabel labelCommandHeader;
    public UILabel labelFoodHeader;
    public UILabel labelStampHeader;
    public UILabel labelCopperHeader;
    public UILabel labelHalfCornHeader;
    public UILabel labelFullCornHeader;
    public UILabel labelFullCommandHeader;
    public UILabel labelWineHeader;
    public UILabel labelStopWarHeader;
    public UILabel labelNoOneHeader;
    public UILabel labelRollHeader;
    public UILabel labelFlagHeader;
    public UILabel labelWMoneyHeader;
    public UILabel labelExchangeHeader;
    public UITexture TextureExchange;

    /// <summary>
    /// Root objects of the three info pages. Only SetActive calls in this class decide which are
    /// visible.
    /// </summary>
    public GameObject info2Page1GO;
    public GameObject info2Page2GO;
    public GameObject info2Page3GO;
    /// <summary>
    /// Buttons whose onButtonClick delegates InitLanguage assigns.
    /// </summary>
    public GOButton backPage1Btn;
    public GOButton toPage2Btn;
    public GOButton toPage3Btn;
    public GOButton backPage2Btn;

    /// <summary>
    /// Item ids used as keys into the player's CashItems in RefreshPlayerInfo. exchangeItemId is
    /// also looked up in the CashItems table to get the icon and name.
    /// </summary>
    private uint fullCornItemId = 2301902u;
    private uint halfCornItemId = 2301901u;
    private uint wineItemId = 2301904u;
    private uint fullCommandItemId = 2301903u;
    private uint stopWarItemId = 2301905u;
    private uint noOneItemId = 2301906u;
    private uint rollItemId = 2301907u;
    private uint flagItemId = 2301908u;
    private uint exchangeItemId = 2301909u;

    /// <summary>
    /// Looks up each header's text by key through several language-table methods. It then loads the
    /// exchange item's icon and name and wires the page buttons.
    /// </summary>
    private void InitLanguage()
    {
        labelHeader.text = Main.gGlobal.Tables.Language.GetText("Skill_Type");
        labelServerHeader.text = Main.gGlobal.Tables.Language.GetString("DLReward_ID");
        labelAccountHeader.text = Main.gGlobal.Tables.Language.GetLabel("MSG_COPPER_PAGE_BUY_ITEM_SELL_2");
        labelInviteCodeHeader.text = Main.gGlobal.Tables.Language.GetString("shopItem000.png");
        labelRemainStopWarTimeHeader.text = Main.gGlobal.Tables.Language.GetMessage("match_id");
        labelGOCoinHeader.text = Main.gGlobal.Tables.Language.GetLabel("WarCity_FDes03");
        labelGemHeader.text = Main.gGlobal.Tables.Language.GetCaption("Audio/rtp_sfx03");
        labelCoinHeader.text = Main.gGlobal.Tables.Language.GetLabel("MSG_COUNTRYWAR_RANKING_BEST_GUILD_HEADER");
        labelCommandHeader.text = Main.gGlobal.Tables.Language.GetString("MSG_POPUP_CARD_GET_CHANGE_INFO_BUTTON");
        labelFoodHeader.text = Main.gGlobal.Tables.Language.GetTitle("soldier_strbonus");
        labelStampHeader.text = Main.gGlobal.Tables.Language.GetText("MSG_DUNGEON_INT");
        labelCopperHeader.text = Main.gGlobal.Tables.Language.GetWord("MSG_CHANGE_FORMATION_CONFIRM_BUTTON");
        labelHalfCornHeader.text = Main.gGlobal.Tables.Language.GetTitle("MSG_DUNGEON_REWARD_LIST");
        labelFullCornHeader.text = Main.gGlobal.Tables.Language.GetTitle("MSG_GUILD_ACTION_ERROR_3");
        labelFullCommandHeader.text = Main.gGlobal.Tables.Language.GetTitle("Prefab/UI/Panel PopupStrongEnemy_anim");
        labelWineHeader.text = Main.gGlobal.Tables.Language.GetPhrase("ReconnectServer");
        labelStopWarHeader.text = Main.gGlobal.Tables.Language.GetEntry("Prefab/UI/PanellevelUp");
        labelNoOneHeader.text = Main.gGlobal.Tables.Language.GetText("formation_MiddleUpper");
        labelRollHeader.text = Main.gGlobal.Tables.Language.Translate("BattleScene/avatar/AvatarAtlas");
        labelFlagHeader.text = Main.gGlobal.Tables.Language.Translate("MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_DOWN_HEADER");
        labelWMoneyHeader.text = Main.gGlobal.Tables.Language.GetWord("MSG_GUILD_ACTION_ERROR_1");

        // The exchange header is built from catalog data, not from a language key. The texture
        // name is the item's Icon with a fixed suffix, and the label is its Name with another
        // suffix.
        CashItemData exchangeItem = Main.gGlobal.Tables.CashItems.GetItem(exchangeItemId);
        Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, exchangeItem.Icon + "Battle_unit_Frame (4)", TextureExchange);
        labelExchangeHeader.text = exchangeItem.Name + "CSV/";

        // Plain assignment replaces any earlier handler, so running InitLanguage again rebinds
        // each button once rather than stacking handlers.
        backPage1Btn.onButtonClick = OnBackPage1Click;
        toPage2Btn.onButtonClick = OnToPage2Click;
        toPage3Btn.onButtonClick = OnToPage3Click;
        backPage2Btn.onButtonClick = OnBackPage2Click;
    }

    /// <summary>
    /// Makes all three pages visible at once.
    /// </summary>
    private void ShowAllPages()
    {
        info2Page1GO.SetActive(true);
        info2Page2GO.SetActive(true);
        info2Page3GO.SetActive(true);
    }

    /// <summary>
    /// Leaves only the third page visible. OnToPage3Click uses it.
    /// </summary>
    private void ShowPage3()
    {
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(true);
    }

    /// <summary>
    /// Shows pages one and three and hides page two, the same state ShowPage1AndPage3 sets.
    /// </summary>
    private void ShowFirstAndThirdPage()
    {
        info2Page1GO.SetActive(true);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(true);
    }

    /// <summary>
    /// Leaves only the first page visible. The back-to-first-page button uses it.
    /// </summary>
    private void ShowPage1()
    {
        info2Page1GO.SetActive(true);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(false);
    }

    /// <summary>
    /// Hides every page, leaving none of the info pages showing.
    /// </summary>
    private void HideAllPages()
    {
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(false);
    }

    /// <summary>
    /// Shows pages one and three and hides page two.
    /// </summary>
    private void ShowPage1AndPage3()
    {
        info2Page1GO.SetActive(true);
        info2Page2GO.SetActive(false);
        info2Page3GO.SetActive(true);
    }

    /// <summary>
    /// Rewrites every value label from the current player data. It holds no state between calls, so
    /// it must be called again after the data changes.
    /// </summary>
    private void RefreshPlayerInfo()
    {
        playerAccount.text = Main.UserPlayer.Info.Account;
        playerNickName.text = Main.UserPlayer.Info.Name;
        serverName.text = Main.ServerName;
        LVText.text = Main.UserPlayer.Info.LV.ToString();
        hornor.text = Main.UserPlayer.Info.Honor.ToString();
        // Current and maximum values are joined with a fixed string between them. For example, Exp
        // 40 and NextExp 100 give "40", the string, then "100".
        exp.text = Main.UserPlayer.Info.Exp.ToString() + "MSG_GUILDWAR_MAINPOPUP_INFO_GWMSG_HEADER" + Main.UserPlayer.Info.NextExp.ToString();
        money.text = Main.UserPlayer.Info.Money.ToString();
        gem.text = Main.UserPlayer.Info.Gem.ToString();
        gmoney.text = Main.UserPlayer.Info.gMoney.ToString();
        command.text = Main.UserPlayer.Info.Command.ToString() + "MSG_POPUP_CONFIRM_BUTTON" + Main.UserPlayer.Info.MaxCommand.ToString();
        food.text = Main.UserPlayer.Info.Strength.ToString() + "MSG_WARRIOR_TIME_SOON" + Main.UserPlayer.Info.MaxStrength.ToString();
        // The time fields use different Main formatters, and each one is prefixed with a
        // language-table string where one is used.
        stopWarTime.text = Main.ProtectTimeToString(Main.UserPlayer.Info.ProtectedTime);
        nextfoodRecoveryTime.text = Main.gGlobal.Tables.Language.GetMessage("MSG_COPPER_BUY_REQUEST_COIN_HEADER") + Main.SecondToTimeString(Main.UserPlayer.Info.StrengthCD);
        maxfoodRecoveryTime.text = Main.gGlobal.Tables.Language.Translate("/") + Main.SecondToShortTimeString(Main.UserPlayer.Info.MaxStrengthCD);
        nextCommandRecoveryTime.text = Main.gGlobal.Tables.Language.GetMessage(".png") + Main.SecondToClockString(Main.UserPlayer.Info.CommandCD);
        maxCommandRecoveryTime.text = Main.gGlobal.Tables.Language.GetCaption("BattleScene/avatar/AvatarAtlas") + Main.SecondToTimeString(Main.UserPlayer.Info.MaxCommandCD);
        frientInvNum.text = Main.UserPlayer.Info.FriendInviteCount.ToString();

        copper.text = Main.UserPlayer.Info.Copper.ToString();
        wmoney.text = Main.UserPlayer.Info.WMoney.ToString();
        // item and amount are reused by each lookup below. Every lookup overwrites both, so no
        // value carries over from the previous item.
        PlayerCashItem item = null;
        uint amount = 0;

        Main.UserPlayer.CashItems.TryGetValue(halfCornItemId, out item);
        // The null check turns an item the player doesn't hold into 0. For example, no half-corn
        // entry leaves item null, so amount is 0 and the label reads "0".
        amount = (item != null ? item.Amount : 0);
        halfCorn.text = amount.ToString();

        Main.UserPlayer.CashItems.TryGetValue(fullCornItemId, out item);
        amount = (item != null ? item.Amount : 0);
        fullCorn.text = amount.ToString();

        Main.UserPlayer.CashItems.TryGetValue(fullCommandItemId, out item);
        amount = (item != null ? item.Amount : 0);
        fullCommand.text = amount.ToString();

        Main.UserPlayer.CashItems.TryGetValue(wineItemId, out item);
        amount = (item != null ? item.Amount : 0);
        wine.text = amount.ToString();

        Main.UserPlayer.CashItems.TryGetValue(stopWarItemId, out item);
        amount = (item != null ? item.Amount : 0);
        stopWar.text = amount.ToString();

        Main.UserPlayer.CashItems.TryGetValue(noOneItemId, out item);
        amount = (item != null ? item.Amount : 0);
        noOne.text = amount.ToString();

        Main.UserPlayer.CashItems.TryGetValue(rollItemId, out item);
        amount = (item != null ? item.Amount : 0);
        roll.text = amount.ToString();

        Main.UserPlayer.CashItems.TryGetValue(flagItemId, out item);
        amount = (item != null ? item.Amount : 0);
        flag.text = amount.ToString();

        Main.UserPlayer.CashItems.TryGetValue(exchangeItemId, out item);
        amount = (item != null ? item.Amount : 0);
        exchange.text = amount.ToString();
    }
    // The refresh's time step.
    private float delTime;

    /// <summary>
    /// Awake runs before this component's first frame. The headers and button handlers are in place
    /// before any refresh or click.
    /// </summary>
    private void Awake()
    {
        InitLanguage();
    }

    // The page buttons: back to the first page, on to the second and third, back to the second.
    private void OnBackPage1Click()
    {
        ShowPage1();
    }

    /// <summary>
    /// Shows only the second page by setting the three objects directly, not through a helper.
    /// </summary>
    private void OnToPage2Click()
    {
        info2Page1GO.SetActive(false);
        info2Page2GO.SetActive(true);
        info2Page3GO.SetActive(false);
    }

    private void OnToPage3Click()
    {
        ShowPage3();
    }

    /// <summary>
    /// Goes back to the second page by reusing OnToPage2Click, so both buttons always produce the
    /// same page state.
    /// </summary>
    private void OnBackPage2Click()
    {
        OnToPage2Click();
    }
}
