/*
 * Lets a guild-war item box either assign its item to the current mission or, when the player
 * holds none, offer it for purchase through the copper buy popup. SelectItem and SelectItemAlt
 * both look up the player's stock in Main.gdata.List_StarTowerData by the ItemID of the record in
 * ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ. A positive Count means the item can be used. Otherwise the shop buy
 * record and cooldown decide between a cooldown message and the popup. RefreshRemain and
 * RefreshRemainAlt write the same Count into labelRemain. Only the refresh methods check the
 * record for null, so it must be set before either select method runs.
 */
using UnityEngine;

public partial class GuildWarItemUseBox : MonoBehaviour {

    public void SelectItem()
    {
        StarTowerData tdata = null;
        // TryGetValue leaves tdata null when there is no entry for this item, and the check below
        // treats that the same as zero stock.
        Main.gdata.List_StarTowerData.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ItemID, out tdata);
        bool candoexchange = false;
        if (tdata != null)
        {
            if (tdata.Count > 0)
            {
                candoexchange = true;
                if((Main.gUIManager.guildWarMission != null) && (Main.gUIManager.guildWarItemUse != null))
                {
                    // HonorDetailList must hold an entry for curMissionID. Comparing against the
                    // mission's current ItemID makes the click a toggle: a different item is
                    // assigned, and the same item is cleared by passing 0. The item-use panel is
                    // hidden on both paths.
                    if (Main.gUIManager.guildWarMission.HonorDetailList[Main.gUIManager.guildWarMission.curMissionID].ItemID != this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ)
                    {
                        Main.gUIManager.guildWarMission.SetItem(this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
                        Main.gUIManager.guildWarItemUse.HidePanel();
                    }
                    else
                    {
                        Main.gUIManager.guildWarMission.SetItem(0);
                        Main.gUIManager.guildWarItemUse.HidePanel();
                    }
                    
                }
            }
        }

        // Reached only when the player holds none of the item (no entry or Count of 0), so the box
        // falls back to a purchase.
        if (!candoexchange) {
            // Converts hours to seconds, e.g. 2 hours gives 7200.
            this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.BuyCooldownHours*3600;
            // When ShopID has no buy record, TryGetValue sets the field to its default, which
            // passes the == 0 test below.
            Main.gdata.List_ShopBuyRecord.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ShopID, out this.ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ);
            // The cooldown message appears only when all four conditions hold. Cooldown minus
            // ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ must be positive, LimitCount must be positive, LimitType
            // must be 0, and the buy-record field must be 0. Any other case opens the popup.
            // Example: 7200 minus 1800 shows 5400 seconds remaining.
            if ((float)this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ > 0f &&
                this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.LimitCount > 0 &&
                this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.LimitType == 0 && this.ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ==0)
            {
                Main.ShowPopUpBox(string.Format(Main.gGlobal.Tables.StringTable.GetString("MSG_COPPER_PAGE_BUY_ITEM_CD"), Main.SecondToTimeString(this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - (uint)this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ)), 0);
            }
            else
            {
                string content = string.Format(Main.gGlobal.Tables.StringTable.GetString("MSG_COPPER_PAGE_BUY_ITEM_CONFIRM"));
                // The popup object is activated before its component receives the record and price
                // data, and is shown last.
                Main.gUIManager.copperBuyPopupGO.SetActive(true);
                Main.gUIManager.copperBuyPopup.CopperShop = this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ;
                Main.gUIManager.copperBuyPopup.InitPopupData(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ShopID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.RewardID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.RewardCount, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.PriceType, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Price, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.SaleRate);
                Main.gUIManager.copperBuyPopup.ShowPanel();
                
            }
        }
        
    }

    public void SelectItemAlt()
    {
        StarTowerData tdata = null;
        Main.gdata.List_StarTowerData.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ItemID, out tdata);
        bool candoexchange = false;
        if (tdata != null)
        {
            if (tdata.Count > 0)
            {
                candoexchange = true;
                if ((Main.gUIManager.guildWarMission != null) && (Main.gUIManager.guildWarItemUse != null))
                {
                    // Same toggle as SelectItem, but it calls ApplyItem. A different item closes
                    // the panel, while clearing with 0 resets it instead.
                    if (Main.gUIManager.guildWarMission.HonorDetailList[Main.gUIManager.guildWarMission.curMissionID].ItemID != this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ)
                    {
                        Main.gUIManager.guildWarMission.ApplyItem(this.ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
                        Main.gUIManager.guildWarItemUse.ClosePanel();
                    }
                    else
                    {
                        Main.gUIManager.guildWarMission.ApplyItem(0);
                        Main.gUIManager.guildWarItemUse.ResetPanel();
                    }

                }
            }
        }

        if (!candoexchange)
        {
            // Follows SelectItem's flow but with a factor of 114 here and a threshold of 794 in
            // the test below.
            this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.BuyCooldownHours * 114;
            Main.gdata.List_ShopBuyRecord.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ShopID, out this.ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ);
            if ((float)this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ > 794f &&
                this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.LimitCount > 0 &&
                this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.LimitType == 0 && this.ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ == 0)
            {
                Main.ShowNoticeBox(string.Format(Main.gGlobal.Tables.StringTable.FindString("button_B"), Main.FormatSeconds(this.ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - (uint)this.ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ)), 1);
            }
            else
            {
                string content = string.Format(Main.gGlobal.Tables.StringTable.LookupString("shopItem087"));
                Main.gUIManager.copperBuyPopupGO.SetActive(true);
                Main.gUIManager.copperBuyPopup.CopperShop = this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ;
                Main.gUIManager.copperBuyPopup.SetPopupData(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ShopID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.RewardID, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.RewardCount, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.PriceType, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.Price, this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.SaleRate);
                Main.gUIManager.copperBuyPopup.OpenPanel();

            }
        }
    }

    private void InitButton()
    {
        
        // Routes clicks to OnSelectClick and starts with the selection frame hidden.
        this.buttonSelect.onButtonClick = new GOButton.ButtonClickHandler(OnSelectClick);
        this.ShowSelectedFrame(false);
    }

    public void RefreshRemain()
    {
        // With no record there is no item to count, so the label is left as it is.
        if (this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ == null)
        {
            return;
        }
        ItemInfo itemInfo = Main.gGlobal.Tables.ItemTable.GetItem(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ItemID);
        StarTowerData tdata = null;
        Main.gdata.List_StarTowerData.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ItemID, out tdata);

        if (tdata != null)
        {
            labelRemain.text = Main.gGlobal.Tables.StringTable.GetText("MSG_GUILD_LIST_DIALOG_SEARCH_GUILD_BUTTON") +
            tdata.Count.ToString();
        }
        else
        {
            // Without a stock entry the label shows 0.
            labelRemain.text = Main.gGlobal.Tables.StringTable.GetLocalized("\n") +
                0.ToString();
        }
    }

    private void RequestBuy()
    {
        // The waiting panel is raised before the buy request for this ShopID is sent.
        Main.ShowWaitingPanel(5);
        Main.gdata.RequestBuyShopItem(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ShopID);
    }

    public static GuildWarItemUseBox Create(GameObject parent)
    {
        // The prefab is instantiated and reparented, and then its local position and scale are
        // overwritten, so the position passed to Instantiate does not decide where it ends up.
        // GetComponent returns null if the prefab lacks this component.
        Object resource = Resources.Load("GENERAL_RESOURCE_");
        GameObject instGO = (GameObject)GameObject.Instantiate(resource, new Vector3(107, 594, 240), Quaternion.identity);
        instGO.transform.parent = parent.transform;
        instGO.transform.localPosition = new Vector3(674, 1182, 1344);
        instGO.transform.localScale = new Vector3(1021, 1421, 336);
        return instGO.GetComponent<GuildWarItemUseBox>();
    }

    public void SetSelected(bool selected)
    {
        // Shows or hides the frame that marks this box as selected.
        selectedFrameGO.SetActive(selected);
        
    }

    /// <summary>
    /// Mirrors RefreshRemain but uses FindItem and different string-table lookups for the label
    /// prefix.
    /// </summary>
    public void RefreshRemainAlt()
    {
        if (this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ == null)
        {
            return;
        }
        ItemInfo itemInfo = Main.gGlobal.Tables.ItemTable.FindItem(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ItemID);
        StarTowerData tdata = null;
        Main.gdata.List_StarTowerData.TryGetValue(this.ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ItemID, out tdata);

        if (tdata != null)
        {
            labelRemain.text = Main.gGlobal.Tables.StringTable.GetLocalized("MSG_PVP_RESULT_6") + 
            tdata.Count.ToString();
        }
        else
        {
            labelRemain.text = Main.gGlobal.Tables.StringTable.LookupString("0|") +
                0.ToString();
        }
    }
}
