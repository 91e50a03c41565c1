/*
 * Builds and switches the pages of the guild war popup. The chapter page is rebuilt from the
 * shared guild war member data, using the war state and the seconds left until the next status
 * change to decide which entries appear. The chosen player id then goes to
 * SwitchPage_ChapterSelect, and the info tabs, buttons and guild name labels are set. Build info
 * grids are filled from three parallel lists. The shop helpers update copper labels and forward
 * refreshes to the item boxes kept in shopItemBoxes.
 */
using UnityEngine;
using System.Collections.Generic;
using NTDataEntry;
public partial class PanelGuildWarMainPopup : MonoBehaviour {

    /// <summary>
    /// Empties the chapter grid before refilling it. Pooled children are destroyed and detached,
    /// and the grid is repositioned so no old entry stays in the layout. honorTitleList is cleared
    /// so it matches only the new entries.
    /// </summary>
    public void SwitchPage_ChapterOutMap(){

        // The detail drag gets its spring enabled and the title drag gets its spring disabled,
        // each only when the component exists.
        SpringPanel sp1 = this.elementDetailDrag.GetComponent<SpringPanel>();
        if (sp1 != null)
        {
            sp1.enabled = true;
        }

        sp1 = this.elementTitleDrag.GetComponent<SpringPanel>();
        if (sp1 != null)
        {
            sp1.enabled = false;
        }
        ObjectPoolMgr.DestoryObjInList(this.gridElements_Town_Chapter.transform);

        this.gridElements_Town_Chapter.transform.DetachChildren();

        gridElements_Town_Chapter.Reposition();
        honorTitleList.Clear();

        // NextStatusTime is read as seconds since the Unix epoch. ToLocalTime treats this
        // unspecified-kind value as UTC. dif is the remaining time measured against server time,
        // for example 1200 seconds when the next status is 20 minutes away.
        System.DateTime time = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gUIManager.guildWarDataManager.NextStatusTime).ToLocalTime();
        System.TimeSpan dif = time.Subtract(Main.GetCurrentServerUTCTimeStampAsDateTime());
        // Stays 0 unless an added entry passes its own-entry check, in which case it takes the
        // first nonzero m_param01 found; SwitchPage_ChapterSelect receives it either way.
        uint playerIDWithLow = 0;
        // Only members with m_param3 == 0 are considered. Fight, ready and rest need more than
        // 1155 seconds left (1200 qualifies, 1000 adds nothing), end and idle need more than 19,
        // and any other state adds no entries.
        foreach (KeyValuePair<uint, GuildWarMemberData> item in Main.gGlobal.guildWarMemberData.memberInfo.member_data)
        {
            if (Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_FIGHT
                || Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_READY
                || Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_REST)
            {
                if (dif.TotalSeconds > 1155 && item.Value.m_param3 == 0)
                {
                    OneHonorTitle onet = OneHonorTitle.Init(this.gridElements_Town_Chapter.gameObject, new Vector3(42f, 1181, 884));
                    onet.ownDrag.target = this.gridElements_Town_Chapter.gameObject.transform;
                    // The merge type is narrowed to a byte, and the third argument is fixed at 1.
                    onet.SetData(item.Value, (byte)item.Value.MegerType, (uint)1);
                    this.honorTitleList.Add(onet);
                    if (onet.IsOwnNameString())
                    {
                        onet.bg.spriteName = "Char_DisPlayPicID";
                        if (playerIDWithLow == 0)
                        {
                            playerIDWithLow = item.Value.m_param01;
                        }
                    }
                    else
                    {
                        onet.bg.spriteName = "CLReward_CardNum";
                    }

                    // The same cell height and y offset are written for every added entry, so they
                    // only take effect once at least one entry is created; Reposition after the
                    // loop applies them.
                    gridElements_Town_Chapter.cellHeight = 885f;
                    this.gridElements_Town_Chapter.transform.localPosition = new Vector3(this.gridElements_Town_Chapter.transform.localPosition.x, 1661f, this.gridElements_Town_Chapter.transform.localPosition.z);
                }
            }
            else if (Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_END
                || Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_IDLE)
            {
                if (dif.TotalSeconds > 19 && item.Value.m_param3 == 0)
                {
                    // Converted from NextUpdateTime the same way as above. The seconds left are
                    // truncated to a whole number for SetTimeData, so 300.7 becomes 300.
                    System.DateTime time2 = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gUIManager.guildWarDataManager.NextUpdateTime).ToLocalTime();
                    System.TimeSpan dif2 = time2.Subtract(Main.GetCurrentServerUTCTimeStampAsDateTime());
                    OneHonorTitle onet = OneHonorTitle.Init1(this.gridElements_Town_Chapter.gameObject, new Vector3(537, 969, 231));
                    onet.ownDrag.target = this.gridElements_Town_Chapter.gameObject.transform;
                    onet.SetTimeData(item.Value, (byte)item.Value.MegerType, (uint)dif2.TotalSeconds);
                    this.honorTitleList.Add(onet);
                    if (onet.DisplayData())
                    {
                        onet.bg.spriteName = "%";
                        if (playerIDWithLow == 0)
                        {
                            playerIDWithLow = item.Value.m_param01;
                        }
                    }
                    else
                    {
                    }

                    // This cell height and y offset differ from the fight-phase ones, so the
                    // layout depends on which branch added the entries.
                    gridElements_Town_Chapter.cellHeight = 1867f;
                    this.gridElements_Town_Chapter.transform.localPosition = new Vector3(this.gridElements_Town_Chapter.transform.localPosition.x, 724f, this.gridElements_Town_Chapter.transform.localPosition.z);
                }
            }
        }
        // Lays out the freshly created children before the chapter selection runs.
        gridElements_Town_Chapter.Reposition();
        SwitchPage_ChapterSelect(playerIDWithLow);
        // In idle, ready and rest only our build view is shown with both checkboxes cleared. In
        // fight both build views and our fight view are shown, our fight checkbox is checked and
        // waypoints are updated. In end these objects keep their previous state.
        if (Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_IDLE
            || Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_READY
            || Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_REST)
        {
            BuildingTag.SetActive(false);
            FightingTag.SetActive(true);

            Button_Info_Build_ourselves.SetActive(true);
            Button_Info_Build_enemy.SetActive(false);
            Button_Info_Fight_ourselves.SetActive(false);
            Button_Info_Fight_enemy.SetActive(false);

            Scoreboard.SetActive(true);
            Drag_Info_Fight_ourselves.SetActive(false);
            Drag_Info_Fight_enemy.SetActive(false);
            Drag_Info_Build_ourselves.SetActive(true);
            Checkbox_Info_Build_ourselves.isChecked = false;
            Checkbox_Info_Fight_ourselves.isChecked = false;
        }
        else if (Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_FIGHT
            || Main.gUIManager.guildWarDataManager.GuildWarState == PanelGuildWar.GuildWarStateType.GW_STATE_FIGHT)
        {
            BuildingTag.SetActive(true);
            FightingTag.SetActive(true);

            Button_Info_Build_ourselves.SetActive(true);
            Button_Info_Build_enemy.SetActive(false);
            Button_Info_Fight_ourselves.SetActive(true);
            Button_Info_Fight_enemy.SetActive(false);

            Scoreboard.SetActive(true);
            Drag_Info_Build_ourselves.SetActive(true);
            Drag_Info_Build_enemy.SetActive(true);
            Drag_Info_Fight_ourselves.SetActive(true);
            Checkbox_Info_Build_ourselves.isChecked = false;
            Checkbox_Info_Fight_ourselves.isChecked = true;
            WaypointUpdate();
        }

        // All three pages are activated first, then the shop checkbox is cleared before SwapPage
        // receives the shop page.
        page_Shop_GO.SetActive(true);
        page_Town_GO.SetActive(true);
        page_Info_GO.SetActive(true);

        Checkbox_Shop.isChecked = false;
        SwapPage(page_Shop_GO);

        // Our guild's name goes on the self labels and the enemy name from the war data manager on
        // the enemy labels.
        this.Label_Name_self.text = Main.gPlayer.guildInfo.Name;
        this.Label_Name_Enemy.text = Main.gUIManager.guildWarDataManager.EnemyGuildName;
        this.label_Button_Info_Build_ourselves.text = Main.gPlayer.guildInfo.Name;
        this.label_Button_Info_Build_enemy.text = Main.gUIManager.guildWarDataManager.EnemyGuildName;
        this.label_Button_Info_Fight_ourselves.text = Main.gPlayer.guildInfo.Name;
        this.label_Button_Info_Fight_enemy.text = Main.gUIManager.guildWarDataManager.EnemyGuildName;
    }

    /// <summary>
    /// Forwards the refresh to every shop item box, in dictionary order.
    /// </summary>
    public void RefreshGuildWarData()
    {
        foreach (KeyValuePair<uint, CopperShopItemBox2> item in shopItemBoxes)
        {
            item.Value.RefreshGuildWarData();
        }
    }
    void AddOnClickDelegateToButtonsInList()
    {

    }
    /// <summary>
    /// Returns the member's castle_level as an int key for the pair.
    /// </summary>
    private static int MemberSort(KeyValuePair<string, PlayerBasicData> pairA)
    {
        return pairA.Value.castle_level;
    }

    /// <summary>
    /// list1, list2 and list3 are read as parallel lists: list1[i] is compared with a member's
    /// MegerID, and list2[i] with list3[i] fill the matching item. list2 and list3 must be at least
    /// as long as list1, or indexing throws.
    /// </summary>
    public void SwitchPage_Fight_Build(List<uint> list1, List<uint> list2, List<int> list3)
    {
        SpringPanel sp1 = this.Drag_Info_Build_ourselves.GetComponent<SpringPanel>();
        if (sp1 != null)
        {
            sp1.enabled = true;
        }
        sp1 = this.Drag_Info_Build_enemy.GetComponent<SpringPanel>();
        if (sp1 != null)
        {
            sp1.enabled = true;
        }
        // Our grid goes through RecycleObjInList and the enemy grid through ClearObjInList, each
        // followed by detach and reposition so the grids start empty.
        ObjectPoolMgr.RecycleObjInList(this.Grid_Info_Build_ourselves.transform);
        this.Grid_Info_Build_ourselves.transform.DetachChildren();
        this.Grid_Info_Build_ourselves.Reposition();

        ObjectPoolMgr.ClearObjInList(this.Grid_Info_Build_enemy.transform);
        this.Grid_Info_Build_enemy.transform.DetachChildren();
        this.Grid_Info_Build_enemy.Reposition();
        foreach (KeyValuePair<uint, GuildWarMemberData> item in Main.gGlobal.guildWarMemberData.memberInfo.member_data)
        {
            // Members with m_param3 == 0 get a town row in our grid when bIsOwnMember is 1 and in
            // the enemy grid when it is 0; other values add nothing.
            if (item.Value.m_param3 == 0)
            {
                if (item.Value.bIsOwnMember == 1)
                {
                    GuildWarInfoBuildTown oneInfoTown = GuildWarInfoBuildTown.InitOwnMenu(this.Grid_Info_Build_ourselves.gameObject, new Vector3(817f, 1241, 1823));
                    oneInfoTown.SetData(item.Value.m_param01);
                    // uuNum counts the town row plus its matching items. With two matches it
                    // reaches 3, so the base height becomes 109 * 3 - 2 = 325.
                    int uuNum = 1;
                    for (int i = 0; i < list1.Count; i++)
                    {
                        if (list1[i] == item.Value.MegerID)
                        {
                            GuildWarInfoBuildItem oneInfoItem = GuildWarInfoBuildItem.InitMenu(this.Grid_Info_Build_ourselves.gameObject, new Vector3(1621f, 1478f, 1235));
                            oneInfoItem.SetData(list2[i], list3[i]);
                            uuNum += 1;
                            oneInfoTown.Base.transform.localScale = new Vector3(oneInfoTown.Base.transform.localScale.x, 109 * uuNum - 2, oneInfoTown.Base.transform.localScale.z);
                        }
                    }
                }
                else if (item.Value.bIsOwnMember == 0)
                {
                    GuildWarInfoBuildTown oneInfoTown = GuildWarInfoBuildTown.InitMenu(this.Grid_Info_Build_enemy.gameObject, new Vector3(947, 298f, 1160));
                    oneInfoTown.SetEnemyData(item.Value.m_param01);
                    // Same counting for enemy rows with a smaller step: two matches give 12 * 3 -
                    // 2 = 34.
                    int uuNum = 1;
                    for (int i = 0; i < list1.Count; i++)
                    {
                        if (list1[i] == item.Value.MegerID)
                        {
                            GuildWarInfoBuildItem oneInfoItem = GuildWarInfoBuildItem.InitEnemyMenu(this.Grid_Info_Build_enemy.gameObject, new Vector3(101f, 361f, 809f));
                            oneInfoItem.SetEnemyData(list2[i], list3[i]);
                            uuNum += 1;
                            oneInfoTown.Base.transform.localScale = new Vector3(oneInfoTown.Base.transform.localScale.x, 12 * uuNum - 2, oneInfoTown.Base.transform.localScale.z);
                        }
                    }
                }
            }
        }
        // Both grids are laid out again after all rows and items are added, then the scoreboard is
        // shown.
        Grid_Info_Build_ourselves.Reposition();
        Grid_Info_Build_enemy.Reposition();
        this.Scoreboard.SetActive(true);
    }

    /// <summary>
    /// Opens the info page, sends the merge info request and shows a waiting panel. The scoreboard
    /// is only turned on here when either fight checkbox is checked.
    /// </summary>
    void SwitchPage_Fight()
    {
        OpenPage(page_Info_GO);
        Main.gPlayer.Req_CGGuildWarMegerInfo();
        Main.ShowWaitingPanel(7, string.Empty);
        if (this.Checkbox_Info_Fight_ourselves.isChecked || this.Checkbox_Info_Fight_enemy.isChecked)
        {
            this.Scoreboard.SetActive(true);
        }
    }

    /// <summary>
    /// The three coin labels show the same copper count. The exchange label shows BuyLimitSum for
    /// exchangeItemId, or 0 when that id is not in dictCopperShopItems.
    /// </summary>
    void OnClickCopperExchange()
    {
        this.LabelHCoinNum.text = Main.gPlayer.moneyInfo.CopperNum.ToString();
        this.LabelHCoinNum2.text = Main.gPlayer.moneyInfo.CopperNum.ToString();
        this.LabelHCoinNum3.text = Main.gPlayer.moneyInfo.CopperNum.ToString();
        this.LabelResourceNum.text = Main.gPlayer.guildFactionCount.ToString();
        CopperShopItemData copperShopItemData = null;
        Main.gPlayer.dictCopperShopItems.TryGetValue(exchangeItemId, out copperShopItemData);
        uint buyLimitSum = (copperShopItemData != null) ? copperShopItemData.BuyLimitSum : 0;
        this.LabelExchangeNum.text = buyLimitSum.ToString();
    }

    /// <summary>
    /// The shop page hides the scoreboard that the info pages turn on.
    /// </summary>
    void SwitchPage_Shop()
    {
        ShowPage(page_Shop_GO);
        Scoreboard.SetActive(false);
    }
    /// <summary>
    /// Only the currently selected goods has its buy limit label updated; a change for any other
    /// id, or an id with no box, does nothing.
    /// </summary>
    public void OnCopperItemCountChanged(uint copperItemID)
    {
        if (selectedGoodsId == copperItemID)
        {
            CopperShopItemBox2 itembox = null;
            this.shopItemBoxes.TryGetValue(copperItemID, out itembox);
            if (itembox != null)
                itembox.UpdateBuyLimitCountLabel();
        }
    }
}
