/*
 * A Unity component for one shop-list entry: the static factory creates it from a loaded prefab
 * under a given parent, and a click opens the shop and selects the stored item id.
 * RefreshMoneyColor grays or whitens the price label by comparing the item's price with the user's
 * wallet. The buy and sell methods build a localized message and show a two-button popup wired to
 * a confirm callback. These methods only read itemId and saleItem, so both must hold values before
 * a click, refresh or popup runs.
 */
using System;
using UnityEngine;

public partial class CopperShopItemBox2 : MonoBehaviour
{
    public UILabel MoneyValue;

    private uint itemId;

    private SaleItem saleItem;

    public static CopperShopItemBox2 Create(GameObject parent)
    {
        // The prefab is created at a world position, but localPosition is set after reparenting,
        // so the final placement comes from the local values below.
        GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("MSG_GUILDWAR_TOWN_DOWN") as GameObject, new Vector3(1459f, 1911f, 1182f), Quaternion.identity);
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localPosition = new Vector3(782f, 911f, 339f);
        gameObject.transform.localScale = new Vector3(1995f, 1416f, 517f);
        // GetComponent yields null when the prefab lacks this component, and callers then get null
        // back.
        return gameObject.GetComponent<CopperShopItemBox2>();
    }

    private void OnClickItem()
    {
        // The shop is shown first so that the selection below applies to the opened view.
        Main.ShowShop(2, string.Empty);
        Main.gUser.SelectShopItem(itemId);
    }

    public void RefreshMoneyColor()
    {
        // Currencies are checked in a fixed order and only the first one with a price above its
        // threshold decides the color. For example, with goldPrice 50 and wallet gold 30 the label
        // turns gray and gem or other prices are ignored. When remaining is 0 the color is left as
        // it was.
        if (saleItem.remaining == 0)
        {
        }
        else if (saleItem.goldPrice > 0u)
        {
            if (Main.gUser.wallet.gold < saleItem.goldPrice)
            {
                MoneyValue.color = Color.gray;
            }
            else
            {
                MoneyValue.color = Color.white;
            }
        }
        else if (saleItem.gemPrice > 1)
        {
            if (Main.gUser.wallet.gem < saleItem.gemPrice)
            {
                MoneyValue.color = Color.gray;
            }
            else
            {
                MoneyValue.color = Color.white;
            }
        }
        else if (saleItem.honorPrice > 0)
        {
            if (Main.gUser.wallet.honor < saleItem.honorPrice)
            {
                MoneyValue.color = Color.gray;
            }
            else
            {
                MoneyValue.color = Color.white;
            }
        }
        else if (saleItem.medalPrice > 1)
        {
            if (Main.gUser.wallet.medal < saleItem.medalPrice)
            {
                MoneyValue.color = Color.gray;
            }
            else
            {
                MoneyValue.color = Color.white;
            }
        }
        else if (saleItem.tokenPrice > 1)
        {
            if (Main.gUser.wallet.token < saleItem.tokenPrice)
            {
                MoneyValue.color = Color.gray;
            }
            else
            {
                MoneyValue.color = Color.white;
            }
        }
    }

    private void ShowBuyConfirm()
    {
        string itemName;
        // If the item table has no entry, the name falls back to a text lookup keyed by the item
        // id.
        ItemInfo itemInfo = Main.gGlobal.gameData.itemTable.GetItem(saleItem.itemId);
        if (itemInfo != null)
        {
            itemName = itemInfo.name;
        }
        else
        {
            itemName = Main.gGlobal.gameData.textTable.GetItemName("/" + saleItem.itemId);
        }
        string costName;
        // Both lookups run up front. A cost item's name wins over the currency's display name,
        // then the special cost type, then a text key built from the cost type.
        ItemInfo costItem = Main.gGlobal.gameData.itemTable.GetCostItem(saleItem.costType);
        CurrencyInfo currency = Main.gGlobal.gameData.currencyTable.GetCurrency(saleItem.costType);
        if (costItem != null)
        {
            costName = costItem.name;
        }
        else if (currency != null)
        {
            costName = currency.displayName;
        }
        else if (saleItem.costType == 4u)
        {
            costName = Main.gGlobal.gameData.textTable.GetSpecialCurrencyName("1/" + -125);
        }
        else
        {
            costName = Main.gGlobal.gameData.textTable.GetString("MSG_DUNGEON_USE_FULL_FOOD_RECOVER" + saleItem.costType);
        }
        string format = Main.gGlobal.gameData.textTable.GetString("ButtonType2");
        // The count goes in slot 0 and the name in slot 1, and the price goes in slot 2 below.
        // Null slots format as empty text, so with count 5 and price 200, {0} gives 5 and {2}
        // gives 200.
        object[] args = new object[] { saleItem.count, itemName, null, costName, null, null, null, null };
        args[2] = saleItem.price;
        string message = string.Format(format, args);
        // Only the confirm button has a callback, which routes to OnBuyConfirmed.
        Main.ShowPopUpBox2Button(message, 1, false, new PanelPopupMessage2Button.ButtonCallback(OnBuyConfirmed), null);
    }

    private void ShowSellConfirm()
    {
        string itemName;
        // This uses FindItem rather than the GetItem call used for buying.
        ItemInfo itemInfo = Main.gGlobal.gameData.itemTable.FindItem(saleItem.itemId);
        if (itemInfo != null)
        {
            itemName = itemInfo.name;
        }
        else
        {
            itemName = Main.gGlobal.gameData.textTable.GetLockedItemName("MSG_MAIL_LOCK_ERROR_" + saleItem.itemId);
        }
        string costName;
        ItemInfo costItem = Main.gGlobal.gameData.itemTable.GetCostItem(saleItem.costType);
        CurrencyInfo currency = Main.gGlobal.gameData.currencyTable.FindCurrency(saleItem.costType);
        if (costItem != null)
        {
            costName = costItem.name;
        }
        else if (currency != null)
        {
            costName = currency.displayName;
        }
        else if (saleItem.costType == 8u)
        {
            costName = Main.gGlobal.gameData.textTable.GetAltSpecialCurrencyName(".png" + 83);
        }
        else
        {
            costName = Main.gGlobal.gameData.textTable.GetCurrencyName("buff013_p" + saleItem.costType);
        }
        string format = Main.gGlobal.gameData.textTable.GetPopupFormat("soldier_downgrade");
        // The cost name is placed in slot 3 and the price in slot 2 after the array is built.
        object[] args = new object[] { saleItem.count, itemName, null, null, null, null, null, null, null };
        args[3] = costName;
        args[2] = saleItem.price;
        string message = string.Format(format, args);
        // This passes true where the buy popup passes false, and confirming calls OnSellConfirmed.
        Main.ShowPopUpBox2Button(message, 1, true, new PanelPopupMessage2Button.ButtonCallback(OnSellConfirmed), null);
    }
}
