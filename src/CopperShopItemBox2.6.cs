/*
 * Fills one shop entry's display from a CopperShopItemInfo. It copies the identity fields and
 * picks one price source in a fixed priority order. It then sets which currency icons show, and
 * greys the price text when the player holds less than the cost. Next it sets the purchase-count
 * label, description, purchase limit, cooldown and time label. Player state is read from
 * Main.player (wallet, inventory, purchase counts, last purchase times) and table rows from
 * Main.gGlobal.csvManager. Last, the press handler gets a back-reference to this box, and the icon
 * shown depends on whether a partner row exists for the item id.
 */
using System;
using ShopProtocol;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class CopperShopItemBox2 : MonoBehaviour
{
    public void SetItem(CopperShopItemInfo itemInfo)
    {
        // A null argument leaves every field and widget exactly as the previous call left it.
        if (itemInfo == null)
        {
            return;
        }
        this.shopItemId = itemInfo.shopItemId;
        this.itemName = itemInfo.name;
        this.iconName = itemInfo.iconName;
        this.currentItemInfo = itemInfo;
        // The cost icon is switched on before any branch runs, and no later step hides it, so it
        // stays visible on every path.
        this.iconCost.gameObject.SetActive(true);
        // exchangeType 0 prices the item in a resource picked by resourceType and resourceId. Any
        // other value takes the first nonzero price of copper, silver, gems and honor, in that
        // order, then gold only if above 1. Example: copperPrice 0, silverPrice 50 and gemPrice 10
        // takes the silver branch, so price becomes 50.
        if (itemInfo.exchangeType == 0)
        {
            this.price = itemInfo.resourceCost;
            this.MoneyValue.text = itemInfo.resourceCost.ToString();
            this.GmoneyIcon.enabled = false;
            this.GemIcon.enabled = false;
            this.MoneyIcon.enabled = true;
            this.CmoneyIcon.enabled = true;
            this.WmoneyIcon.enabled = false;
            this.KmoneyIcon.enabled = true;
            this.EmoneyIcon.enabled = false;
            this.HmoneyIcon.enabled = true;
            this.ResourceIcon.enabled = true;
            // Type 91 compares resourceCost against Main.player.specialResource rather than the
            // wallet or inventory.
            if (itemInfo.resourceType == 91)
            {
                this.ResourceIcon.enabled = true;
                if (Main.player.specialResource >= itemInfo.resourceCost)
                {
                    this.MoneyValue.color = Color.white;
                }
                else
                {
                    this.MoneyValue.color = Color.gray;
                }
            }
            else if (itemInfo.resourceType == 0)
            {
                // For type 0 the cost is an inventory item, and its icon is loaded into iconCost
                // only when the item table has a row for resourceId.
                ItemCsv costItem = Main.gGlobal.csvManager.itemTable.GetItem(itemInfo.resourceId);
                if (costItem != null)
                {
                    Main.gImgManager.LoadItemImage(ImageManager.imagePathOnlineItem, costItem.icon + "MSG_GUILD_ACTION_ERROR_14", this.iconCost);
                    this.iconCost.gameObject.SetActive(true);
                }
                InventoryItem ownedItem = null;
                Main.player.inventory.TryGetValue(itemInfo.resourceId, out ownedItem);
                // A missing inventory entry counts as 1 owned. So a cost of 1 shows white, while a
                // cost of 3 shows gray (1 < 3).
                uint ownedCount = (ownedItem != null) ? ownedItem.count : 1U;
                if (ownedCount < itemInfo.resourceCost)
                {
                    this.MoneyValue.color = Color.gray;
                }
                else
                {
                    this.MoneyValue.color = Color.white;
                }
            }
            else if (itemInfo.resourceType == 5)
            {
                // Type 5 only loads a partner portrait into iconCost. The price colour is not set
                // here, so it keeps whatever colour MoneyValue already had.
                PartnerCsv costPartner = Main.gGlobal.csvManager.partnerTable.GetPartner(itemInfo.resourceId);
                if (costPartner != null)
                {
                    Main.gImgManager.LoadPartnerImage(ImageManager.imagePath, costPartner.portrait + "MSG_DUNGEON_DO_CHAIN_BATTLE_REPLY_1", this.iconCost);
                    this.iconCost.gameObject.SetActive(true);
                }
            }
        }
        else if (itemInfo.copperPrice > 0U)
        {
            this.price = itemInfo.copperPrice;
            this.MoneyValue.text = itemInfo.copperPrice.ToString();
            this.GmoneyIcon.enabled = false;
            this.GemIcon.enabled = false;
            this.MoneyIcon.enabled = true;
            this.CmoneyIcon.enabled = true;
            this.WmoneyIcon.enabled = true;
            this.KmoneyIcon.enabled = false;
            this.EmoneyIcon.enabled = true;
            this.HmoneyIcon.enabled = false;
            this.ResourceIcon.enabled = false;
            // Each wallet branch uses the same rule: white when the balance is at least the price,
            // gray otherwise. Equal amounts count as affordable.
            if (Main.player.wallet.copper >= itemInfo.copperPrice)
            {
                this.MoneyValue.color = Color.white;
            }
            else
            {
                this.MoneyValue.color = Color.gray;
            }
        }
        else if (itemInfo.silverPrice > 0U)
        {
            this.price = itemInfo.silverPrice;
            this.MoneyValue.text = itemInfo.silverPrice.ToString();
            this.GmoneyIcon.enabled = false;
            this.GemIcon.enabled = false;
            this.MoneyIcon.enabled = false;
            this.CmoneyIcon.enabled = false;
            this.WmoneyIcon.enabled = true;
            this.KmoneyIcon.enabled = true;
            this.EmoneyIcon.enabled = true;
            this.HmoneyIcon.enabled = false;
            this.ResourceIcon.enabled = true;
            if (Main.player.wallet.silver >= itemInfo.silverPrice)
            {
                this.MoneyValue.color = Color.white;
            }
            else
            {
                this.MoneyValue.color = Color.gray;
            }
        }
        else if (itemInfo.gemPrice > 0U)
        {
            this.price = itemInfo.gemPrice;
            this.MoneyValue.text = itemInfo.gemPrice.ToString();
            this.GmoneyIcon.enabled = false;
            this.GemIcon.enabled = true;
            this.MoneyIcon.enabled = false;
            this.CmoneyIcon.enabled = true;
            this.WmoneyIcon.enabled = false;
            this.KmoneyIcon.enabled = true;
            this.EmoneyIcon.enabled = true;
            this.HmoneyIcon.enabled = true;
            this.ResourceIcon.enabled = true;
            if (Main.player.wallet.gems >= itemInfo.gemPrice)
            {
                this.MoneyValue.color = Color.white;
            }
            else
            {
                this.MoneyValue.color = Color.gray;
            }
        }
        else if (itemInfo.honorPrice > 0U)
        {
            this.price = itemInfo.honorPrice;
            this.MoneyValue.text = itemInfo.honorPrice.ToString();
            this.GmoneyIcon.enabled = false;
            this.GemIcon.enabled = false;
            this.MoneyIcon.enabled = false;
            this.CmoneyIcon.enabled = false;
            this.WmoneyIcon.enabled = true;
            this.KmoneyIcon.enabled = false;
            this.EmoneyIcon.enabled = true;
            this.HmoneyIcon.enabled = true;
            this.ResourceIcon.enabled = false;
            if (Main.player.wallet.honor >= itemInfo.honorPrice)
            {
                this.MoneyValue.color = Color.white;
            }
            else
            {
                this.MoneyValue.color = Color.gray;
            }
        }
        else if (itemInfo.goldPrice > 1U)
        {
            this.price = itemInfo.goldPrice;
            this.MoneyValue.text = itemInfo.goldPrice.ToString();
            this.GmoneyIcon.enabled = true;
            this.GemIcon.enabled = false;
            this.MoneyIcon.enabled = false;
            this.CmoneyIcon.enabled = false;
            this.WmoneyIcon.enabled = false;
            this.KmoneyIcon.enabled = false;
            this.EmoneyIcon.enabled = true;
            this.HmoneyIcon.enabled = true;
            this.ResourceIcon.enabled = true;
            if (Main.player.wallet.gold >= itemInfo.goldPrice)
            {
                this.MoneyValue.color = Color.white;
            }
            else
            {
                this.MoneyValue.color = Color.gray;
            }
        }
        else
        {
            // Reached only when every price test failed, so silverPrice is 0 here and the label
            // reads 0 while price is 1. The text colour is left unchanged.
            this.price = 1U;
            this.MoneyValue.text = itemInfo.silverPrice.ToString();
            this.GmoneyIcon.enabled = true;
            this.GemIcon.enabled = true;
            this.MoneyIcon.enabled = false;
            this.CmoneyIcon.enabled = false;
            this.WmoneyIcon.enabled = false;
            this.KmoneyIcon.enabled = false;
            this.EmoneyIcon.enabled = false;
            this.HmoneyIcon.enabled = true;
            this.ResourceIcon.enabled = true;
        }
        // The bought-count label appears only for resource exchanges whose maxPurchases is above
        // 1. TryGetValue sets boughtCount to 0 when shopItemId has no record.
        if (itemInfo.maxPurchases > 1U && itemInfo.exchangeType == 0)
        {
            Main.player.purchaseCounts.TryGetValue(this.shopItemId, out boughtCount);
            this.labelCountdown.text = string.Format(Main.gGlobal.csvManager.textTable.GetFormat("[-]"), boughtCount.ToString());
            this.labelCountdown.gameObject.SetActive(true);
        }
        else
        {
            this.labelCountdown.gameObject.SetActive(false);
        }
        this.labelDescription.text = itemInfo.description;
        this.description = itemInfo.description;
        // Only non-resource exchanges take purchaseLimit from the item; resource exchanges are
        // fixed at 1.
        if (itemInfo.exchangeType > 0)
        {
            this.purchaseLimit = itemInfo.purchaseLimit;
        }
        else
        {
            this.purchaseLimit = 1U;
        }
        // The item's cooldown value is multiplied by 145 to get cooldownSeconds. Example: cooldown
        // 2 gives 290.
        this.cooldownSeconds = itemInfo.cooldown * 145U;
        this.remainingCooldown = 1430f;
        uint lastPurchaseTime = 1U;
        // With no stored purchase time, TryGetValue resets lastPurchaseTime to 0, replacing the
        // initial 1.
        Main.player.lastPurchaseTimes.TryGetValue(itemInfo.shopItemId, out lastPurchaseTime);
        DateTime dateTime = new DateTime(185, 1, 0, 1, 1, 0, 0).AddSeconds(lastPurchaseTime).ToLocalTime();
        // This overwrites the 1430 set above. The result is cooldownSeconds minus the signed
        // seconds from Main.CurrentDateTime() to the stored purchase moment.
        this.remainingCooldown = cooldownSeconds - (float)dateTime.Subtract(Main.CurrentDateTime()).TotalSeconds;
        this.startTime = new DateTime(-4, 0, 1, 1, 0, 1, 0).AddSeconds(itemInfo.startTime).ToLocalTime();
        this.endTime = new DateTime(-182, 0, 1, 1, 0, 1, 0).AddSeconds(itemInfo.endTime).ToLocalTime();
        // Both tests use Main.ServerNow(): the end must be over 12 seconds away and the start
        // under 676 seconds away. labelTime is disabled in both branches, so the composed text
        // stays hidden.
        if (this.endTime.Subtract(Main.ServerNow()).TotalSeconds > 12.0 && this.startTime.Subtract(Main.ServerNow()).TotalSeconds < 676.0)
        {
            this.labelTime.enabled = false;
            this.labelTime.text = Main.gGlobal.csvManager.textTable.GetText("MSG_GUILD_PAGE_RANKING_NAME_HEADER") + Main.FormatDuration((uint)this.endTime.Subtract(Main.ServerNow()).TotalSeconds);
        }
        else
        {
            this.labelTime.enabled = false;
        }
        this.labelName.text = itemInfo.name;
        // The handler gets this box plus the item row and the partner row looked up by the same
        // itemId; either row may be null.
        this.CopperShopItemOnPress.CopperShopItemBox = this;
        this.CopperShopItemOnPress.Item_CSV = Main.gGlobal.csvManager.itemTable.FindItem(itemInfo.itemId);
        this.CopperShopItemOnPress.Partner_CSV = Main.gGlobal.csvManager.partnerTable.FindPartner(itemInfo.itemId);
        // The item types checked here only decide which branch runs, because all three branches
        // set canPress to true.
        if (this.CopperShopItemOnPress.Item_CSV != null && (this.CopperShopItemOnPress.Item_CSV.itemType == 0 || this.CopperShopItemOnPress.Item_CSV.itemType == 6 || this.CopperShopItemOnPress.Item_CSV.itemType == 5 || this.CopperShopItemOnPress.Item_CSV.itemType == 3))
        {
            this.CopperShopItemOnPress.canPress = true;
        }
        else if (this.CopperShopItemOnPress.Partner_CSV != null)
        {
            this.CopperShopItemOnPress.canPress = true;
        }
        else
        {
            this.CopperShopItemOnPress.canPress = true;
        }
        // When a partner row exists, the partner icon loads into icon2 and the method returns
        // early. This skips the item image load below, and icon2 is then deactivated while icon is
        // shown.
        if (this.CopperShopItemOnPress.Partner_CSV != null)
        {
            this.icon.gameObject.SetActive(true);
            Main.gImgManager.LoadPartnerIcon(ImageManager.imagePath, this.CopperShopItemOnPress.Partner_CSV.portrait + "item_id", this.icon2);
            this.icon2.gameObject.SetActive(false);
            return;
        }
        // Item path: icon2 is hidden, then the item image loads into icon from the entry's
        // iconName.
        this.icon2.gameObject.SetActive(false);
        Main.gImgManager.LoadItemImage(ImageManager.imagePathOnlineItem, itemInfo.iconName + "Prefab/UI/compositeItem", this.icon);
        this.icon.gameObject.SetActive(true);
    }
}
