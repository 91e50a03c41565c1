/*
 * Sets up a Unity shop panel. Awake fills header and button labels from the shared text table,
 * loads an icon, wires the buy and sell buttons, and shows the player's currencies and stamp count
 * from player state. Start then parses global shop data when the panel has no item boxes yet, and
 * shows the first product list. Awake and RefreshCheck both loop over the item boxes held in
 * itemBoxList.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PanelCopperShop : MonoBehaviour
{
    public string[] rtpProductList;


    public UILabel labelGeneralTagHeader;
    public UILabel labelItemTagHeader;
    public UILabel labelChargeButton;
    public UILabel labelTreasureTagHeader;
    public UILabel labelKMoneyTagHeader;
    public UILabel labelEMoneyTagHeader;

    public UITexture EMoneyicon;

    public UILabel m_itemDescription;
    public UILabel m_itemName;
    public GameObject priceGO;

    public GOButton buttonBuy;
    public UILabel labelBuyButton;
    public UILabel labelChat;

    public UILabel LabelStampNum;
    public UILabel LabelCopperCoinNum;

    public GOButton buttonSell;
    public UILabel LabelWCoinNum;
    public UILabel LabelKCoinNum;
    public UILabel LabelECoinNum;

    /// <summary>
    /// Active filter tag; Start resets it to 0.
    /// </summary>
    uint curFilterTag = 0;

    public UIGrid[] productList;
    public GameObject[] ListGO;
    /// <summary>
    /// Item boxes keyed by a uint, iterated to reset toggles and refresh colors.
    /// </summary>
    Dictionary<uint, CopperShopItemBox2> itemBoxList = new Dictionary<uint, CopperShopItemBox2>();

    void Awake()
    {
        labelGeneralTagHeader.text = Main.gGlobal.m_textTable.m_dicCmnItem.GetHeaderText("WarCity_FDes01");
        labelItemTagHeader.text = Main.gGlobal.m_textTable.m_dicCmnItem.GetTagText("dailymission_descript");
        labelChargeButton.text = Main.gGlobal.m_textTable.m_dicCmnItem.GetHeaderText("got");
        labelBuyButton.text = Main.gGlobal.m_textTable.m_dicCmnItem.GetButtonText("MSG_GUILDWAR_ERROR_MESSAGE_3");
        labelTreasureTagHeader.text = Main.gGlobal.m_textTable.m_dicCmnItem.GetTreasureText("button_disable");

        labelKMoneyTagHeader.text = Main.gGlobal.m_textTable.m_dicCmnItem.GetTagText("MSG_GUILD_ACTION_ERROR_7");
        labelEMoneyTagHeader.text = Main.gGlobal.m_textTable.m_dicCmnItem.GetCaptionText("MSG_GUILD_MODIFY_ANNO_DIALOG_APPLY_BUTTON");
        Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, Main.gGlobal.m_textTable.m_dicCmnItem.GetItemByCode("msgTitle_3") + "Prefab/UI/OneMemberListEmpty", EMoneyicon);





        m_itemDescription.text = Main.gGlobal.m_textTable.m_dicCmnItem.GetButtonText(".png");
        buttonBuy.onButtonClick = OnBtnBuy;
        buttonSell.onButtonClick = OnBtnSell;

        // Each currency label is filled once here from userInfo, so later balance changes need
        // another write to show.
        LabelCopperCoinNum.text = Main.playerState.userInfo.copper_coin.ToString();
        LabelWCoinNum.text = Main.playerState.userInfo.win_coin.ToString();
        LabelKCoinNum.text = Main.playerState.userInfo.kwan_point.ToString();
        LabelECoinNum.text = Main.playerState.userInfo.gold.ToString();
        // The stamp count falls back to 1 when gameItemList has no entry for this key.
        StampShopItemProtocol.Item item = null;
        uint iCount = 1;
        Main.playerState.gameItemList.TryGetValue(4294967231, out item);
        iCount = item != null ? item.cnt : 1;
        LabelStampNum.text = iCount.ToString();

        labelChat.text = Main.gGlobal.m_textTable.m_dicCmnItem.GetItemByCode("MSG_PARTNER_CLASS_");

        // Hides the item name and price until a box is selected.
        m_itemName.gameObject.SetActive(false);
        priceGO.SetActive(false);
        foreach (KeyValuePair<uint, CopperShopItemBox2> item2 in itemBoxList)
        {
            CopperShopItemBox2 box = item2.Value;
            box.ActionToggleValueChanged(false);
        }

    }

    void Start()
    {

        // Parses shop data only when no boxes exist yet and the global data is non-null.
        if (itemBoxList.Count == 0 && Main.gGlobal.ShopItemData != null)
        {
            ParseShopItem(Main.gGlobal.ShopItemData);
        }
        ListGO[0].SetActive(true);
        productList[1].Reposition();
        curFilterTag = 0;

    }

    public void OnHelpClick()
    {
        // Queries the in-app billing inventory using the product list held by the UI manager's
        // product list window, not this panel's own field.
        GoogleIAB.queryInventory(Main.gUIManager.productListWindow.rtpProductList);
    }

    void OnTextClick()
    {
        // Passes a one-element array holding null as the format arguments, then shows a two-button
        // popup with onHelpConfirm as the first callback.
        string Content = string.Format(Main.gGlobal.m_textTable.m_dicCmnItem.GetItemByCode("BattleScene/avatar/Avatar3Atlas"), new object[1]);
        Main.ShowPopUpBox2Button(Content, 0, true, onHelpConfirm, null);
    }

    public void RefreshCheck()
    {
        foreach (KeyValuePair<uint, CopperShopItemBox2> item2 in itemBoxList)
        {
            // Lets each box recompute its display color.
            item2.Value.UpdateColor();
        }

    }
}
