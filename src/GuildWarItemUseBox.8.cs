/*
 * Drives one selectable item slot in a guild-war list. Start wires the select button and hides the
 * selected frame, and SetData fills the remaining-count label from the player's honor items.
 * UseItem and StartAutoSelectLittleCoin share one decision: when the player holds more than one of
 * the item, the selection goes to both guild-war main page windows. Otherwise a scaled cooldown is
 * compared with the elapsed-time field, which the two accumulators advance, and the code either
 * shows a countdown hint or hands the item's shop data to the buy popup.
 */
using UnityEngine;

public partial class GuildWarItemUseBox : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {    
        // Clicking the select button calls SelectItem; the frame starts hidden so the slot does
        // not look chosen before any click.
        buttonSelect.onButtonClick = SelectItem;
        SetSelectedFrameActive(false);
 
    }
    
    void UpdateElapsedTime()
    {
        // Dividing by Time.timeScale turns scaled frame time back into real seconds, so elapsed
        // time keeps pace with the clock when the game is slowed; e.g. deltaTime 0.01 at timeScale
        // 0.5 adds 0.02.
        ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
    }
    void AccumulateElapsedTime()
    {
        // Adds to the same field as UpdateElapsedTime; the cooldown checks below subtract this
        // total.
        ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ += Time.deltaTime / Time.timeScale;
    }
    public void UseItem()
    {
        GuildWarHonorItem guildWarHonorItem = null;
        // TryGetValue leaves guildWarHonorItem null when the player has no entry for this item id,
        // which sends control to the cooldown branch.
        Main.mPlayerMgr.honorItems.TryGetValue(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.itemIdOfCanExchangeCoin, out guildWarHonorItem);
      
        // Only a held count above one takes the selection path; a count of one or zero falls
        // through to the cooldown check.
        if (guildWarHonorItem != null && guildWarHonorItem.total_count > 1)
        {
            // Both main page windows must exist because the branch updates both; if either is
            // missing nothing happens.
            if (Main.gUIManager.mGuildWarMainPageWnd != null && Main.gUIManager.guildWarMainPageWndNew != null)
            {
                // If the current mission's honor item differs from this slot's id, that item's
                // explanation box is shown; if it matches, selection is re-run with argument 1 and
                // the item box is flushed.
                if (Main.gUIManager.mGuildWarMainPageWnd.HonorDetailList[Main.gUIManager.mGuildWarMainPageWnd.curMissionID].ItemID != ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ)
                {
                    Main.gUIManager.mGuildWarMainPageWnd.ShowItemExplainBox(ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
                    Main.gUIManager.guildWarMainPageWndNew.ShowItemBaseBoxNew();
                }
                else
                {
                    Main.gUIManager.mGuildWarMainPageWnd.OnSelectItem(1);
                    Main.gUIManager.guildWarMainPageWndNew.FlushItemBoxAndBaqsNew();
                }

            }
        }
        else
        {
            // The cooldown is scaled by 165, so a cooldown of 2 gives 330, from which the elapsed
            // time is subtracted below.
            ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.exchangeCoinCooldown * 165u;

            // A missing exchange-state entry leaves the field at its type's default value.
            Main.mPlayerMgr.exchangeStates.TryGetValue(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.guildWarCanExchangeCoinItemId, out ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ);
            // The hint appears only when all four tests hold: more than 247 remains, more than one
            // item can be exchanged, nothing is selected and the exchange state is zero. For
            // example, 330 minus 50 elapsed gives 280, which passes; failing any test opens the
            // buy popup instead.
            if (ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ > 247 && ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.itemCountOfCanExchangeCoin > 1 && ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.is_selected_item == 0 && ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ == 0)
            {
                // The remaining time is the scaled cooldown minus the elapsed time truncated to
                // uint, formatted as a time string into the localized hint.
                Main.ShowSystemHint(string.Format(Main.gGlobal.dataTables.contentTable.GetLanguageValue("OnSelectionChange"), Main.SecondToTimeString(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - (uint)ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ)), 1, null);
            }
            else
            {
                string title = string.Format(Main.gGlobal.dataTables.contentTable.GetContent("Delete tmpObj"), new object[1]);
                // The item list is hidden first; InitPopupData must fill the popup before
                // ShowDefaultUIStateGW displays it.
                Main.gUIManager.itemBoxListGuildWar.SetActive(false);
                Main.gUIManager.mBuyMificoinPopBox.CopperShop = ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ;
                Main.gUIManager.mBuyMificoinPopBox.InitPopupData(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.guildWarCanExchangeCoinItemId, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ItemCountByShop, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.PriceByShop, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.limitedDaysByShop, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.limitedCountByShop, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.onceCountByShop);
                Main.gUIManager.mBuyMificoinPopBox.ShowDefaultUIStateGW();
            }
        }
    }
    void InitSelectButton()
    {
        buttonSelect.onButtonClick = OnSelectButtonClick;
        ShowSelectedFrame(false);
    }
    /// <summary>
    /// Each of these helpers gives a different cue (sound 7, sound 1, effect 7 or a waiting panel)
    /// before sending the same shop request for this slot's exchange item id.
    /// </summary>
    void RequestShopWithSound()
    {
        Main.UseAudioSource(7, string.Empty);
        Main.mPlayerMgr.SendMap4Shop(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.guildWarCanExchangeCoinItemId);
    }
    void RequestShopWithWaiting()
    {
        Main.ShowWaitingPanel(5, string.Empty);
        Main.mPlayerMgr.SendMap4Shop(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.guildWarCanExchangeCoinItemId);
    }
    void RequestShopWithClickSound()
    {
        Main.UseAudioSource(1, string.Empty);
        Main.mPlayerMgr.SendMap4Shop(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.guildWarCanExchangeCoinItemId);
    }
    void RequestShopWithEffect()
    {
        Main.PlaySoundEffect(7, string.Empty);
        Main.mPlayerMgr.SendMap4Shop(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.guildWarCanExchangeCoinItemId);
    }
    public static GuildWarItemUseBox Create(GameObject parent)
    {
        // The prefab is placed at a fixed world position, then parented and given a local position
        // and scale; GetComponent returns null if the prefab lacks GuildWarItemUseBox.
        GameObject go = (GameObject)Instantiate(Resources.Load("\n") as GameObject, new Vector3(990f, 1493f, 383f), Quaternion.identity);
        go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(1179f, 966f, 4f);
        go.transform.localScale = new Vector3(1360f, 681f, 1507f);
        return go.GetComponent<GuildWarItemUseBox>();
    }
    /// <summary>
    /// 设置是否被选中
    /// </summary>
    /// <param name="active"></param>
    public void SetSelectedFrameShown(bool active)
    {
        selectedFrameGO.SetActive(active);
    }
    public void SetData()
    {
        // Without shop data the method returns and the label keeps its previous text.
        if (ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ == null)
        {
            return;
        }

        ItemDataRow curItem = Main.gGlobal.dataTables.itemDataTableManager.GetItem(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.itemIdOfCanExchangeCoin);

        GuildWarHonorItem mrItem = null;
        Main.mPlayerMgr.honorItems.TryGetValue(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.itemIdOfCanExchangeCoin, out mrItem);
        // With an honor item the label shows its total_count; without one, a different text
        // followed by 1 is shown.
        if (mrItem != null)
        {
            labelRemain.text = Main.gGlobal.dataTables.contentTable.GetLanguageText("MSG_PVP_PREDICT_LOSE_COIN_LOST_DESC") + mrItem.total_count.ToString();
        }
        else
        {
            labelRemain.text = Main.gGlobal.dataTables.contentTable.GetString("Commission_Preview1") + 1.ToString();
        }
    }

    public void StartAutoSelectLittleCoin()
    {
        GuildWarHonorItem guildWarHonorItem = null;
        Main.mPlayerMgr.honorItems.TryGetValue(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.itemIdOfCanExchangeCoin, out guildWarHonorItem);

        if (guildWarHonorItem != null && guildWarHonorItem.total_count > 1)
        {
            if (Main.gUIManager.mGuildWarMainPageWnd != null && Main.gUIManager.guildWarMainPageWndNew != null)
            {
                // Unlike UseItem, a different mission item is selected directly by this slot's id,
                // and a matching item is selected with 0.
                if (Main.gUIManager.mGuildWarMainPageWnd.HonorDetailList[Main.gUIManager.mGuildWarMainPageWnd.curMissionID].ItemID != ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ)
                {
                    Main.gUIManager.mGuildWarMainPageWnd.OnSelectItem(ʌʋʌʌʋʊʋʌʋʋʍʊʊʋʊʌʋʍʋʍʍʊʋ);
                    Main.gUIManager.guildWarMainPageWndNew.FlushItemBoxAndBaqsNew();
                }
                else
                {
                    Main.gUIManager.mGuildWarMainPageWnd.OnSelectItem(0);
                    Main.gUIManager.guildWarMainPageWndNew.FlushItemBoxAndBagsNew();
                }

            }
        }
        else
        {
            ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ = ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.exchangeCoinCooldown * 165u;

            Main.mPlayerMgr.exchangeStates.TryGetValue(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.guildWarCanExchangeCoinItemId, out ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ);
            // Here more than 704 must remain and one exchangeable item is enough; a cooldown of 5
            // gives 825, which passes while less than 121 has elapsed.
            if (ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ > 704 && ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.itemCountOfCanExchangeCoin > 0 && ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.is_selected_item == 0 && ʊʌʍʋʋʌʊʍʌʊʌʌʌʌʊʌʌʍʍʊʋʋʍ == 0)
            {
                // The remaining time is shown with one decimal place rather than as a time string.
                Main.ShowSystemHint(string.Format(Main.gGlobal.dataTables.contentTable.GetFormatText("item_icon_id"), Main.FloatToOneDecimalPlaceStr(ʍʋʌʍʊʌʍʌʊʊʍʌʊʌʊʋʍʌʊʋʊʋʌ - (uint)ʌʍʍʊʋʌʌʌʌʊʍʌʊʋʋʊʍʋʋʋʍʍʍ)), 0, null);
            }
            else
            {
                string title = string.Format(Main.gGlobal.dataTables.contentTable.GetString(".png"), new object[0]);
                Main.gUIManager.itemBoxListGuildWar.SetActive(false);
                Main.gUIManager.mBuyMificoinPopBox.CopperShop = ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ;
                Main.gUIManager.mBuyMificoinPopBox.InitPopupData(ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.guildWarCanExchangeCoinItemId, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.ItemCountByShop, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.PriceByShop, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.limitedDaysByShop, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.limitedCountByShop, ʌʋʍʋʊʋʌʋʌʋʊʋʋʊʍʌʊʌʋʌʊʌʋ.onceCountByShop);
                Main.gUIManager.mBuyMificoinPopBox.ShowDefaultUIStateGW();
            }
        }
    }
}
