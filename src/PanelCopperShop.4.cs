/*
 * Runs a shop panel whose goods arrive as server rows and become tiles in a grid, indexed by row
 * id in _shopItemDict. Choosing a tile fills the detail labels and sets the panel to buy or sell
 * mode, and it stores the row's key for the Buy and Sell buttons to use. Buying sends rows with
 * costType 0 to a Google in-app billing inventory query, and sends every other row to the copper
 * popup. Balance labels are redrawn from m_cBasic whenever the panel opens, the goods arrive or
 * Cancel is pressed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelCopperShop : MonoBehaviour
{
    /// <summary>
    /// Replaced by ShowGoods with the icon strings of the costType 0 rows; TryQueryPurchase reads
    /// it from the panel held by gUIManager.
    /// </summary>
    public string[] rtpProductList;

    public UILabel labelGeneralTagHeader;
    public UILabel labelItemTagHeader;
    public UILabel labelChargeButton;
    public UILabel labelTreasureTagHeader;
    public UILabel labelKMoneyTagHeader;
    public UILabel labelEMoneyTagHeader;
    public UITexture EMoneyicon;
    
    public UISprite m_itemCoinSprite;
    public UILabel m_itemDescription;
    public UILabel m_itemPrice;
    public UILabel m_itemCoolDownTime;
    public UILabel m_itemName;
    public GameObject priceGO;
    
    public GOButton buttonBuy;
    public GameObject buttonBuyGO;
    public UILabel labelBuyButton;
    public UILabel labelChat;
    public GameObject coolDownTimeGO;
    public GameObject LabelButtonBuy;
    public GameObject LabelCoolDownTime;

    public UILabel LabelStampNum;
    public UILabel LabelCopperCoinNum;
    public GameObject buttonSellGO;
    public GOButton buttonSell;

    public UILabel LabelWCoinNum;
    public UILabel LabelKCoinNum;
    public UILabel LabelECoinNum;
    

    /// <summary>
    /// Set only by SelectRefineShopItem. Until then it is 0, so Buy returns early unless the table
    /// has a key 0.
    /// </summary>
    private uint _selectedItemKey;
    private uint _realSelectedItemID;
    /// <summary>
    /// Row id to tile; if two rows share an id, the later tile replaces the earlier one here, but
    /// both stay in the grid.
    /// </summary>
    private Dictionary<uint, CopperShopItemBox2> _shopItemDict = new Dictionary<uint, CopperShopItemBox2>();

    public void SelectRefineShopItem(uint key, string description, uint cmdCost, string itemName, uint coolDownTime, uint exP)
    {
        // Clears every tile first, so only the tile re-framed at the end stays highlighted.
        foreach (KeyValuePair<uint, CopperShopItemBox2> pair in _shopItemDict)
        {
            CopperShopItemBox2 itemBox = pair.Value;
            itemBox.SetSelectState(false);
        }

        _selectedItemKey = key;

        CopperShopTableItem cShopItem = null;
        // cShopItem stays null for an unknown key; every later use checks for null and falls to
        // the default branch.
        Main.mDataCenter.mCopperShopTable.TryGetValue(key, out cShopItem);

        m_itemName.gameObject.SetActive(true);
        priceGO.SetActive(false);
        m_itemName.text = itemName;
        m_itemPrice.text = cmdCost.ToString();

        LabelButtonBuy.SetActive(true);
        LabelCoolDownTime.SetActive(true);
        _realSelectedItemID = 1;
        Main.mDataCenter.RealItemMap.TryGetValue(_selectedItemKey, out _realSelectedItemID);

        m_itemDescription.text = description;

        m_itemCoolDownTime.text = Main.CoolDownSec2String(coolDownTime);

        uint iconItemId = 1;
        Main.mDataCenter.mCopperShopIconMap.TryGetValue(_selectedItemKey, out iconItemId);
        // CurrencyCost above 1 takes precedence. For example, CurrencyCost 1 with
        // CurrencyCostWoody 5 gets the second sprite, and if neither test holds the previous
        // sprite stays.
        if (cShopItem != null && cShopItem.CurrencyCost > 1)
        {
            m_itemCoinSprite.spriteName = "MSG_COUNTRYWAR_BATTLE_AREA_SILIANG";
        }
        else if(cShopItem != null && cShopItem.CurrencyCostWoody > 0)
        {
            m_itemCoinSprite.spriteName = "MSG_INTENSIFY_MESSAGE_7";
        }

        buttonBuyGO.SetActive(true);
        coolDownTimeGO.SetActive(true);
        buttonSellGO.SetActive(false);

        // exP 0 means buy mode. Any other value is sell mode, where exP replaces cmdCost in the
        // price label and the Sell button replaces Buy.
        if (exP == 0)
        {
            string str = Main.gGlobal.Localization.GameString.getFormat("Drop-down List");
            // Gives 0 for rows priced above 1 in CurrencyCost, otherwise 3; the number is appended
            // to the XML text path.
            int itemSize = (cShopItem != null && cShopItem.CurrencyCost > 1) ? 0 : 3;

            labelChat.text = string.Format(str, itemName, Main.gGlobal.Localization.GameString.getXmlText("/Resources/Xml/" + itemSize), cmdCost.ToString());

            // Adds a line formatted with iconItemId only for rows whose ItemNum is above 0.
            if (cShopItem != null && cShopItem.ItemNum > 0)
            {
                str = Main.gGlobal.Localization.GameString.getText("\n");
                labelChat.text += string.Format(str, iconItemId.ToString());
            }
            labelChat.text += Main.gGlobal.Localization.GameString.getText("MSG_BATTLE_RESULT_PVP_LOSE");

        }
        else
        {
            m_itemPrice.text = exP.ToString();

            string str = Main.gGlobal.Localization.GameString.getLabel("WarCity_Terrain");
            labelChat.text = string.Format(str, itemName, exP.ToString());

            buttonBuyGO.SetActive(false);
            // The cooldown stays visible in both modes.
            coolDownTimeGO.SetActive(true);
            buttonSellGO.SetActive(true);
        }

        CopperShopItemBox2 item = null;
        // For a key with no tile, nothing gets framed, but the deselection above has already
        // happened.
        _shopItemDict.TryGetValue(key, out item);
        if (item != null)
        {
            item.ShowSelectedFrame(true);
        }
    }

    /// <summary>
    /// Runs at the end of ShowGoods so the counts match the newly shown goods.
    /// </summary>
    public void PackageUpdate()
    {
        LabelCopperCoinNum.text = Main.mDataCenter.m_cBasic.CopperIngot.ToString();
        LabelWCoinNum.text = Main.mDataCenter.m_cBasic.Wooly.ToString();
        LabelKCoinNum.text = Main.mDataCenter.m_cBasic.Wood.ToString();
        LabelECoinNum.text = Main.mDataCenter.m_cBasic.Iron.ToString();

        UserItem uItem = null;
        uint nItemNum = 0;
        Main.mDataCenter.userItemDict.TryGetValue(139, out uItem);
        nItemNum = (uItem != null) ? uItem.Num : 1;
        LabelStampNum.text = nItemNum.ToString();
    }

    void OKWhenNoSoldier()
    {
        // The null argument fills any placeholder with empty text; PopupType2ButtonHandle is
        // passed as the confirm handler.
        string body = String.Format(Main.gGlobal.Localization.GameString.getPopupText("RTP_Soldier"), (object)null);
        Main.ShowPopUpBox2Button(body, 0, true, PopupType2ButtonHandle, null);

    }

    void OnEnable()
    {

    }

    public void TryQueryPurchase()
    {
        // Reads the list from the UI manager's panel, so it holds products only after ShowGoods
        // has run there.
        GoogleIAB.queryInventory(Main.gUIManager.PanelCopperShop.rtpProductList);
    }

    void OnClickButtonCharge()
    {
    }

    /// <summary>
    /// Sets up the texts, wires the buttons and requests the goods with argument 0. Until ShowGoods
    /// runs, the balances show cached values and no tile is selected.
    /// </summary>
    void OnClickButtonBuy()
    {
        labelGeneralTagHeader.text = Main.gGlobal.Localization.GameString.getTag("/");
        labelItemTagHeader.text = Main.gGlobal.Localization.GameString.getText("Prefab/UI/compositeItem");
        labelChargeButton.text = Main.gGlobal.Localization.GameString.getText("MSG_CHAPTER_COMPLETE_MESSAGE_1");
        labelBuyButton.text = Main.gGlobal.Localization.GameString.getMessage("[-]");
        labelTreasureTagHeader.text = Main.gGlobal.Localization.GameString.getTag("_atk01");
        labelKMoneyTagHeader.text = Main.gGlobal.Localization.GameString.getLabel(": ");
        labelEMoneyTagHeader.text = Main.gGlobal.Localization.GameString.getXmlText("MSG_GUILD_PAGE_WAR_PEACE_NEXT_RECOVERY");

        Main.gImgManager.GetImage(ImageManager.imagePathOnlineItem, Main.gGlobal.Localization.GameString.getTag("--") + "RTP_EnemyChar", EMoneyicon);
        m_itemDescription.text = Main.gGlobal.Localization.GameString.getDescription("Prefab/Effect/CardEffect/RainingHeavyEffect");

        // Plain assignment replaces earlier handlers, so opening the panel again does not stack
        // them.
        buttonBuy.onButtonClick = OnBuyButtonClick;
        buttonSell.onButtonClick = OnSellButtonClick;
        Main.networkManager.SendGetCopperShopGoodsInfo(0);

        LabelCopperCoinNum.text = Main.mDataCenter.m_cBasic.CopperIngot.ToString();
        LabelWCoinNum.text = Main.mDataCenter.m_cBasic.Wooly.ToString();
        LabelKCoinNum.text = Main.mDataCenter.m_cBasic.Wood.ToString();
        LabelECoinNum.text = Main.mDataCenter.m_cBasic.Iron.ToString();

        UserItem uItem = null;
        uint nItemNum = 1;
        Main.mDataCenter.userItemDict.TryGetValue(139, out uItem);
        nItemNum = (uItem != null) ? uItem.Num : 0;
        LabelStampNum.text = nItemNum.ToString();

        labelChat.text = Main.gGlobal.Localization.GameString.getMessage("MSG_DUNGEON_RESET_CONFIRM");

        // The name and price stay hidden until a tile is chosen.
        m_itemName.gameObject.SetActive(false);
        priceGO.SetActive(false);
        foreach (KeyValuePair<uint, CopperShopItemBox2> pair in _shopItemDict)
        {
            CopperShopItemBox2 itemBox = pair.Value;
            itemBox.SetSelectedFrameActive(true);
        }
    }

    /// <summary>
    /// Redraws only the balances; the selection and the detail labels are left as they are.
    /// </summary>
    public void OnClickCancelButton()
    {

        LabelCopperCoinNum.text = Main.mDataCenter.m_cBasic.CopperIngot.ToString();
        LabelWCoinNum.text = Main.mDataCenter.m_cBasic.Wooly.ToString();
        LabelKCoinNum.text = Main.mDataCenter.m_cBasic.Wood.ToString();
        LabelECoinNum.text = Main.mDataCenter.m_cBasic.Iron.ToString();

        UserItem uItem = null;
        uint nItemNum = 0;
        Main.mDataCenter.userItemDict.TryGetValue(139, out uItem);
        nItemNum = (uItem != null) ? uItem.Num : 0;
        LabelStampNum.text = nItemNum.ToString();

    }

    void OnClickSaleYesButton()
    {
        // Switches tab before ClearOldItem drops the selected row from the data center.
        Main.SwitchTabPanel(8, string.Empty);

        Main.mDataCenter.ClearOldItem(_selectedItemKey);
    }
    // The grid that holds the goods' tiles.
    public UIGrid grid;

    // The goods from the server: one tile a row (the rows paid in real money are the products that
    // the billing query asks about), then the balances.
    public void ShowGoods(List<CopperShopItem> goods)
    {
        // The old tiles are destroyed and the index emptied before the rebuild, so no stale tile
        // can still be selected.
        UIHelper.DestroyAllChild(grid.transform);
        _shopItemDict.Clear();
        List<string> products = new List<string>();
        foreach (CopperShopItem row in goods)
        {
            CopperShopItemBox2 box = CopperShopItemBox2.Create(grid.gameObject);
            box.set_data(row);
            _shopItemDict[row.id] = box;
            if (row.costType == 0)
            {
                products.Add(row.icon);
            }
        }
        // The whole array is replaced, so products missing from the latest list are no longer
        // queried.
        rtpProductList = products.ToArray();
        // Lays the tiles out again after all of them are added.
        grid.Reposition();
        PackageUpdate();
    }

    // Buys the row chosen: for real money through the store's billing, else on the copper popup.
    void OnBuyButtonClick()
    {
        CopperShopTableItem row = null;
        // The decision uses the data center table for the stored key, not the tile's own data.
        Main.mDataCenter.mCopperShopTable.TryGetValue(_selectedItemKey, out row);
        if (row == null)
        {
            return;
        }
        if (row.costType == 0)
        {
            // Only queries the inventory; nothing is charged on this path.
            TryQueryPurchase();
            return;
        }
        // The popup is made active before it is given the row and initialised, and it is shown
        // last.
        Main.gUIManager.panelCopperPopUpGO.SetActive(true);
        Main.gUIManager.dataScript.CopperShop = row;
        Main.gUIManager.dataScript.InitPopupData();
        Main.gUIManager.dataScript.ShowPanel();
    }

    // Sells the row chosen back: it goes from the list.
    void OnSellButtonClick()
    {
        OnClickSaleYesButton();
    }

    // The no-soldier popup's OK: to the shop's tab.
    void PopupType2ButtonHandle()
    {
        Main.SwitchTabPanel(8, string.Empty);
    }
}
