/*
 * Builds a grid of guild-war item boxes from the global item container, filtered by whether a war
 * is under way and whether the viewer is a defender. SetData and its two aliases call InitProduct,
 * which rebuilds the grid from scratch and records each box by item uid. UpdateNo then uses that
 * record to refresh every box. ShowPanel plays the entry tweens, and HidePanel hands off to
 * hideScript.
 */
using System;
using System.Collections.Generic;
using Dradenia.Network;
using UnityEngine;

public class PanelGuildWarTownItem : MonoBehaviour
{
    /// <summary>
    /// Keyed by item uid. It is cleared and refilled on each InitProduct call, so it holds only the
    /// boxes built last time.
    /// </summary>
    private Dictionary<uint, GuildWarItemUseBox> itemBoxes = new Dictionary<uint, GuildWarItemUseBox>();
    public HidePopup hideScript;
    public UIGrid Grid;
    public UILabel Header;
    public GameObject tweenPanel;
    public GameObject blackPanel;

    public void SetData(System.Boolean isWarPeriod, System.Boolean isDefender)
    {
        InitProduct(Main.gGlobal.itemContainer, isWarPeriod, isDefender);
    }

    public void SetInfo(System.Boolean isWarPeriod, System.Boolean isDefender) { SetData(isWarPeriod, isDefender); }
    public void SetMode(System.Boolean isWarPeriod, System.Boolean isDefender) { SetData(isWarPeriod, isDefender); }

    public void InitProduct(ItemContainer container, System.Boolean isWarPeriod, System.Boolean isDefender)
    {
        this.itemBoxes.Clear();
        UIUtility.DestroyChildren(this.Grid.transform);
        // Unparenting leaves the grid with only the boxes added below when Reposition lays it out.
        this.Grid.transform.DetachChildren();

        for (int index = 0; index < container.GetCount(); index++)
        {
            var item = (ItemInfo)container.GetItem(index);
            var itemData = Main.gGlobal.dataManager.CashItems.GetItemData(item.itemId);

            // A repeated uid drops the earlier entry so that Add does not throw. The earlier box
            // stays in the grid, but UpdateNo no longer reaches it.
            if (this.itemBoxes.ContainsKey(item.uid))
                this.itemBoxes.Remove(item.uid);

            // Only bag type 1 with slot type 7 qualifies. Type-14 effects go to wartime defenders
            // if positive and to wartime attackers if negative. Item type 10 goes to non-defenders
            // outside wartime.
            if (item.bagType == 1 && item.slotType == 7)
            {
                if (itemData.effectType == 14 && itemData.effectValue > 0 && isWarPeriod && isDefender)
                {
                    var box = GuildWarItemUseBox.InitMenu(this.Grid.gameObject);
                    box.SetData(item);
                    this.itemBoxes.Add(item.uid, box);
                }

                else if (itemData.effectType == 14 && itemData.effectValue < 0 && isWarPeriod && !isDefender)
                {
                    var box = GuildWarItemUseBox.InitMenu(this.Grid.gameObject);
                    box.SetData(item);
                    this.itemBoxes.Add(item.uid, box);
                }

                else if (itemData.itemType == 10 && !isWarPeriod && !isDefender)
                {
                    var box = GuildWarItemUseBox.InitMenu(this.Grid.gameObject);
                    box.SetData(item);
                    this.itemBoxes.Add(item.uid, box);
                }
            }
        }
        this.Grid.Reposition();
    }

    private void Start()
    {
        this.Header.text = Main.gGlobal.dataManager.textTable.GetText("MSG_GUILDWAR_TOWNITEM_HEADER");
    }

    private void Update()
    { }

    public void ShowPanel(bool animate)
    {
        // Both tweens play forward, sliding the panel in and fading the backdrop.
        tweenPanel.GetComponent<TweenPosition>().Play(true);
        blackPanel.GetComponent<TweenAlpha>().Play(true);
    }

    public void ShowInfo(bool animate) { ShowPanel(animate); }
    public void ShowMacrosButton(bool animate) { ShowPanel(animate); }

    public void HidePanel()
    {
        this.hideScript.hide();
    }

    public void UpdateNo()
    {
        foreach (KeyValuePair<uint, GuildWarItemUseBox> entry in this.itemBoxes)
        {
            entry.Value.UpdateNo();
        }
    }

}
