/*
 * Rebuilds the guild war popup's chapter list and info page from the current war phase.
 * InitDisplay stops the two drag areas, clears the chapter grid and honorTitleList, then builds
 * one entry for each war status record whose status and remaining time fit the phase. It opens the
 * chapter of the first entry that matches the player's guild, sets which tabs, drag areas and
 * checkboxes show for the phase, and ends on the info page with both guild names filled in.
 * UpdateColor and WaypointUpdate pass refresh calls on to the shop boxes and to the entries
 * InitDisplay built.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
    public void InitDisplay()
    {
        // Disabling the SpringPanel components stops any running spring-back, so the scroll areas
        // do not keep moving while the grid is rebuilt.
        SpringPanel springPanel = this.elementDetailDrag.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            springPanel.enabled = false;
        }
        springPanel = this.elementTitleDrag.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            springPanel.enabled = false;
        }
        // Unity destroys objects only at the end of the frame, so DetachChildren also unparents
        // them at once; the Reposition below then lays out an empty grid instead of the old rows.
        NGUITools.DestroyChildren(this.gridElements_Town_Chapter.transform);
        this.gridElements_Town_Chapter.transform.DetachChildren();
        this.gridElements_Town_Chapter.Reposition();
        // honorTitleList is cleared here along with the grid, so WaypointUpdate afterwards reaches
        // only entries made by this call.
        this.honorTitleList.Clear();
        // NextStatusTime is read as Unix seconds and shown in local time; if it falls 1100 seconds
        // after now, timeSpan.TotalSeconds is 1100 and passes the check below.
        DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gUIManager.panelGuildWar.NextStatusTime).ToLocalTime();
        TimeSpan timeSpan = dateTime.Subtract(Main.CurrentDateTime());

        // Stays 0 until a matching entry sets it; if no entry matches, OpenChapter receives 0.
        uint targetIndex = 0;
        foreach (KeyValuePair<uint, GuildWarStatus> keyValuePair in Main.gGlobal.guildWar.statusList.gGuildWarStatusDic)
        {
            if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_REST
                || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE
                || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_REST)
            {
                // A record gets an entry here only when more than 1045 seconds remain and its
                // status is 0; every other record is skipped for this phase.
                if (timeSpan.TotalSeconds > 1045 && keyValuePair.Value.status == 0)
                {
                    OneHonorTitle onenewHonorTitle = OneHonorTitle.Create(this.gridElements_Town_Chapter.gameObject, new Vector3(1552, 633, 1709));


                    onenewHonorTitle.ownDrag.target = this.gridElements_Town_Chapter.gameObject.transform;
                    onenewHonorTitle.SetReadyInfo(keyValuePair.Value, (byte)keyValuePair.Value.warStatus, 1u);
                    this.honorTitleList.Add(onenewHonorTitle);
                    if (onenewHonorTitle.IsMatchingYourGuild())
                    {
                        onenewHonorTitle.bg.spriteName = "knife02";
                        // Only the first matching record in dictionary order sets the chapter,
                        // unless its difficulty is 0, which leaves targetIndex at 0 for a later
                        // match to overwrite.
                        if (targetIndex == 0)
                        {
                            targetIndex = keyValuePair.Value.difficulty;
                        }
                    }
                    else
                    {
                        onenewHonorTitle.bg.spriteName = "\n";
                    }

                    // Cell height and grid offset are set again for each created entry, always to
                    // the same values, so they take effect once at least one entry exists.
                    this.gridElements_Town_Chapter.cellHeight = 849f;
                    this.gridElements_Town_Chapter.transform.localPosition = new Vector3(this.gridElements_Town_Chapter.transform.localPosition.x, 538, this.gridElements_Town_Chapter.transform.localPosition.z);
                }
            }
            else if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_END || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_CLOSE)
            {
                // In the ended or closed phases, only records with status 1 and more than 677
                // seconds left until the next status change are listed.
                if (timeSpan.TotalSeconds > 677 && keyValuePair.Value.status == 1)
                {
                    // This second countdown uses NextUpdateTime and is passed to SetInfo as whole
                    // seconds, with the fraction dropped by the uint cast.
                    DateTime timeOfNow = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gUIManager.panelGuildWar.NextUpdateTime).ToLocalTime();
                    TimeSpan warTimeSpan = timeOfNow.Subtract(Main.Get_CurrentTime_DateTime());

                    OneHonorTitle onenewHonorTitle = OneHonorTitle.CreateOld(this.gridElements_Town_Chapter.gameObject, new Vector3(1779, 78, 1807));


                    onenewHonorTitle.ownDrag.target = this.gridElements_Town_Chapter.gameObject.transform;
                    onenewHonorTitle.SetInfo(keyValuePair.Value, (byte)keyValuePair.Value.warStatus, (uint)warTimeSpan.TotalSeconds);
                    this.honorTitleList.Add(onenewHonorTitle);
                    if (onenewHonorTitle.IsRankingMatchingYourGuild())
                    {
                        onenewHonorTitle.bg.spriteName = "WarriorPoint";
                        if (targetIndex == 0)
                        {
                            targetIndex = keyValuePair.Value.difficulty;
                        }
                    }

                    this.gridElements_Town_Chapter.cellHeight = 309f;
                    this.gridElements_Town_Chapter.transform.localPosition = new Vector3(this.gridElements_Town_Chapter.transform.localPosition.x, 986, this.gridElements_Town_Chapter.transform.localPosition.z);
                }
            }
        }

        // Lays out the new children with the cell height chosen in the loop, before the chapter is
        // opened.
        this.gridElements_Town_Chapter.Reposition();
        this.OpenChapter(targetIndex);


        // Phases that neither this branch nor the next one names leave these tabs, buttons and
        // checkboxes as they were.
        if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_BUILD)
        {
            this.BuildingTag.SetActive(false);
            this.FightingTag.SetActive(false);

            this.Button_Info_Build_ourselves.SetActive(false);
            this.Button_Info_Build_enemy.SetActive(true);
            this.Button_Info_Fight_ourselves.SetActive(false);
            this.Button_Info_Fight_enemy.SetActive(true);

            this.Scoreboard.SetActive(true);

            this.Drag_Info_Fight_ourselves.SetActive(false);
            this.Drag_Info_Fight_enemy.SetActive(true);
            this.Drag_Info_Build_ourselves.SetActive(true);

            this.Checkbox_Info_Build_ourselves.isChecked = true;
            this.Checkbox_Info_Fight_ourselves.isChecked = false;
        }
        else if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_FIGHT || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_END)
        {
            this.BuildingTag.SetActive(true);
            this.FightingTag.SetActive(true);

            this.Button_Info_Build_ourselves.SetActive(false);
            this.Button_Info_Build_enemy.SetActive(false);
            this.Button_Info_Fight_ourselves.SetActive(true);
            this.Button_Info_Fight_enemy.SetActive(true);

            this.Scoreboard.SetActive(true);

            this.Drag_Info_Build_ourselves.SetActive(true);
            this.Drag_Info_Build_enemy.SetActive(true);
            this.Drag_Info_Fight_ourselves.SetActive(true);

            this.Checkbox_Info_Build_ourselves.isChecked = false;
            this.Checkbox_Info_Fight_ourselves.isChecked = false;

            // Fight data is requested only in the fight and end phases.
            this.CallFightingDate();
        }

        // Whatever the phase, the method ends on the info page with the shop checkbox cleared.
        this.page_Shop_GO.SetActive(false);
        this.page_Town_GO.SetActive(false);
        this.page_Info_GO.SetActive(true);

        this.Checkbox_Shop.isChecked = false;

        this.SetParticleSortingLayerOrder(this.page_Shop_GO);

        this.Label_Name_self.text = Main.gPlayerData.guild.GuildName;
        this.Label_Name_Enemy.text = Main.gUIManager.panelGuildWar.EnemyGuildName;

        this.label_Button_Info_Build_ourselves.text = Main.gPlayerData.guild.GuildName;
        this.label_Button_Info_Build_enemy.text = Main.gUIManager.panelGuildWar.EnemyGuildName;

        this.label_Button_Info_Fight_ourselves.text = Main.gPlayerData.guild.GuildName;
        this.label_Button_Info_Fight_enemy.text = Main.gUIManager.panelGuildWar.EnemyGuildName;


    }

    /// <summary>
    /// Asks every shop item box to refresh its own colour; the boxes decide what changes.
    /// </summary>
    public void UpdateColor()
    {
        foreach (KeyValuePair<uint, CopperShopItemBox2> box in this.shopItemBoxes)
        {
            box.Value.UpdateColor();
        }
    }

    /// <summary>
    /// Works only on entries built by the latest InitDisplay, since that method clears and refills
    /// the list.
    /// </summary>
    public void WaypointUpdate()
    {
        foreach (OneHonorTitle title in this.honorTitleList)
        {
            title.SetWaypoint();
        }
    }

    /// <summary>
    /// Returns a pair's dictionary key so it can serve as a key selector.
    /// </summary>
    private static string GetKey(KeyValuePair<string, PanelGuildWarMainPopup.SessionRecord> pair)
    {
        return pair.Key;
    }

    public struct SessionRecord
    {
        public ushort itemUid;

        public int serverid;

        public int connecttime;

        public int logintime;

        public int playtime;

        public int cosumeOrdid;

        public int wasconsumepurged;
    }

    /// <summary>
    /// SwapPage handles the page change, and the scoreboard is switched on again afterwards so it
    /// stays visible on the town page.
    /// </summary>
    private void ShowTownPage()
    {
        this.SwapPage(this.page_Town_GO);
        this.Scoreboard.SetActive(true);
    }
}
