/*
 * Builds a guild-mission page in Unity: one pair of buttons for each guild level found in the
 * mission config, and a grid of mission rows for the level a button picks, kept in missionRows by
 * mission id. Awake calls CheckInit, which runs Init once; Init caches the mission ids and the
 * drag panel's start position and clip range, then sets up the labels and buttons. The three list
 * builders share one pattern: clear the grid's children through a Utils helper, clear missionRows,
 * add a row for each id whose config matches the level, set its state from guildManager's mission
 * prop, restore the panel's start position and clip range, reposition, and update the warning.
 * curMissionID keys the selected row that UpdateGuildMissionInMain gives a state to.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PageGuildMission : MonoBehaviour
{
    // The page's labels, the mission rows by id, the guild's missions by id, the list and its
    // start position, the level buttons, and the time until the next mission.
    public UILabel headerLevel, labelWarningHeader, labelWarning, labelLevel;
    /// <summary>
    /// Set to 1 by SetupPage and by SetCurObjectID, and reset to 0 once UpdateGuildMissionInMain
    /// has given that row a state.
    /// </summary>
    public uint curMissionID;
    /// <summary>
    /// Rebuilt by each list builder, keyed by the config's missionID; Dictionary.Add throws if two
    /// listed ids give the same missionID.
    /// </summary>
    Dictionary<uint, MissionDetial> missionRows = new Dictionary<uint, MissionDetial>();
    /// <summary>
    /// Guards Init so it runs once; Init sets it last.
    /// </summary>
    bool scrollStateKept;
    List<uint> missionIds = new List<uint>();
    public UIGrid grid, areaGrid;
    public UIPanel dragPanel;
    /// <summary>
    /// Captured in Init and written back after every rebuild, so each new list starts scrolled to
    /// its top.
    /// </summary>
    Vector3 dragStartPosition;
    Vector4 dragStartClipRange;
    /// <summary>
    /// Written by SetCDTime; it is not read in this class.
    /// </summary>
    public System.TimeSpan diff;

    void Awake()
    {
        CheckInit();
    }

    // The guild's missions, the list's start, the labels and the level buttons, once.
    void Init()
    {
        // Copying the keys gives a stable order, and each row's index is a position in this list.
        missionIds = new List<uint>(Main.gGlobal.DataManager.GuildMissionParams.missions.Keys);
        // Must run before any list is built, because every builder restores these values.
        dragStartPosition = dragPanel.transform.localPosition;
        dragStartClipRange = dragPanel.clipRange;
        SetupPage();
        scrollStateKept = true;
    }

    // A button for each guild level that has missions: it lists that level's missions, and its
    // hazard missions.
    void BuildAreaButtons()
    {
        // Collects every requireGuildLevel, and the SortedSet drops duplicates and sorts them, so
        // configs at levels 3, 1, 3 give buttons for 1 then 3.
        foreach (uint level in new SortedSet<uint>(new List<MissionData>(Main.gGlobal.DataManager.GuildMissionParams.missions.Values).ConvertAll(m => m.requireGuildLevel)))
        {
            GameObject button = new GameObject("Level" + level, typeof(UILabel), typeof(GOButton));
            button.transform.SetParent(areaGrid.transform, false);
            button.GetComponent<UILabel>().text = level.ToString();
            // The foreach variable is fresh on each pass, so each button keeps its own level.
            button.GetComponent<GOButton>().onButtonClick = () => ShowMissionsByLevel(level);
            GameObject hazard = new GameObject("Hazard" + level, typeof(UILabel), typeof(GOButton));
            hazard.transform.SetParent(areaGrid.transform, false);
            hazard.GetComponent<UILabel>().text = level.ToString();
            // The second button of the pair lists that level's hazard configs through
            // PlayAnimationGuildMission.
            hazard.GetComponent<GOButton>().onButtonClick = () => PlayAnimationGuildMission(level);
        }
        // Lays out the buttons just added.
        areaGrid.Reposition();
    }

    // A level above the guild's is shown with the warning that its missions are locked.
    void RefreshMissionWarning(uint guildLv) { UpdateWarning(guildLv); }
    void UpdateAnimationWarning(uint guildLv) { UpdateWarning(guildLv); }
    void UpdateWarningHazardMission(uint guildLv) { UpdateWarning(guildLv); }

    void UpdateWarning(uint guildLv)
    {
        // Strictly greater: with the guild at level 3, level 4 shows the locked text and level 3
        // shows nothing.
        labelWarning.text = guildLv > Main.guildManager.myGuild.level ? Main.gGlobal.texts.GetText("MSG_GUILD_MISSION_LOCKED") : string.Empty;
    }

    /// <summary>
    /// For example, 90 seconds becomes 1 minute 30.
    /// </summary>
    public void SetCDTime(uint seconds) { diff = System.TimeSpan.FromSeconds(seconds); }
    public void SetCDTimeAll(uint seconds) { SetCDTime(seconds); }

    // The rows that the guild's level opens can be done.
    public void UnlockGuildMission(uint guildLv)
    {
        // Acts only on rows in the list currently built.
        foreach (MissionDetial row in missionRows.Values)
        {
            row.unlockHazardMission();
        }
    }

    public void TryUnlockGuildMission(uint guildLv) { UnlockGuildMission(guildLv); }

    void SetupPage()
    {
        headerLevel.text = Main.gGlobal.DataManager.GuildTextLocalization.GetString("MSG_GUILD_PAGE_NOR_LIST_TAG");
        labelWarningHeader.text = Main.gGlobal.DataManager.GuildTextLocalization.GetText("buff019_p");
        labelWarning.text = string.Empty;
        // Default selection before any list exists.
        this.curMissionID = 1;
        BuildAreaButtons();
    }

    public void SetCurObjectID(uint id)
    {
        this.curMissionID = id;
        // Selects the row with that id if it is listed; otherwise only curMissionID changes.
        foreach (var kvp in missionRows)
        {
            if (kvp.Key != id) continue;
            MissionDetial missionDetail = kvp.Value;
            missionDetail.Select();
        }
    }

    void CheckInit()
    {
        if (!this.scrollStateKept)
        {
            Init();
        }
    }

    public void ShowMissionsByLevel(uint guildLv)
    {
        // Old rows go before new ones are built, so missionRows matches the grid.
        Utils.DestroyChildren(grid.transform);
        grid.transform.DetachChildren();
        missionRows.Clear();
        for (int i = 0; i < missionIds.Count; i++)
        {
            MissionData dataModel = Main.gGlobal.DataManager.GuildMissionParams.GetMissionConfig(missionIds[i]);
            // Skips ids that have no config or belong to another level.
            if (dataModel == null || dataModel.requireGuildLevel != guildLv) continue;
            GameObject go = null;
            MissionDetial explorer = MissionDetial.InitMenu(grid.gameObject, new Vector3(924, 151, 382), out go);
            MissionState propData = Main.guildManager.GetMissionProp(missionIds[i]);
            // With no mission prop, the row gets state 1.
            if (propData == null) explorer.uiMissionState(dataModel, 1);
            else explorer.uiMissionStatus(dataModel, propData.status);
            // For mainType 4 the main value comes from the prop, or 0 without one.
            if (dataModel.mainType == 4u)
            {
                if (propData != null) explorer.setMain(propData.main);
                else explorer.updateMainMission(0u);
            }
            explorer.index = i;
            missionRows.Add(dataModel.missionID, explorer);
            // Locked rows get a disabled button and open rows an enabled one.
            if(explorer.locked())
            {
                explorer.doMission.isEnabled = false;
                explorer.doMissionSprite.spriteName = "Unlit/Depth Cutout";
            }
            else
            {
                explorer.doMission.isEnabled = true;
                explorer.doMissionSprite.spriteName = "button_disable";
            }
        }
        this.dragPanel.gameObject.transform.localPosition = dragStartPosition;
        this.dragPanel.clipRange = dragStartClipRange;
        grid.Reposition();
        // Shows the locked text when this level is above the guild's.
        RefreshMissionWarning(guildLv);
    }

    public void UpdateLabel(uint guildLv)
    {
        labelLevel.text = guildLv.ToString();
        // Refreshes the warning for the new level as well as the label.
        UpdateWarning(guildLv);
    }

    public void UpdateLevel(uint guildLv)
    {
        labelLevel.text = guildLv.ToString();
        // Unlike UpdateLabel, this unlocks rows and leaves the warning as it is.
        TryUnlockGuildMission(guildLv);
    }

    public void PlayAnimationGuildMission(uint nexWarningLevel)
    {
        Utils.ClearChildren(grid.transform);
        grid.transform.DetachChildren();
        missionRows.Clear();
        for (int i = 0; i < missionIds.Count; i++)
        {
            // Same steps as ShowMissionsByLevel, but reads the hazard config, gives state 0
            // without a prop and checks mainType 5.
            MissionData dataModel = Main.gGlobal.DataManager.GuildMissionParams.GetHazardMissionConfig(missionIds[i]);
            if (dataModel == null || dataModel.requireGuildLevel != nexWarningLevel) continue;
            GameObject go = null;
            MissionDetial explorer = MissionDetial.InitMenu(grid.gameObject, new Vector3(1996, 968, 569), out go);
            MissionState propData = Main.guildManager.GetMissionProp(missionIds[i]);
            if (propData == null) explorer.uiHazardMissionState(dataModel, 0);
            else explorer.uiHazardMissionStatus(dataModel, propData.status);
            if (dataModel.mainType == 5u)
            {
                if (propData != null) explorer.setHazardMain(propData.main);
                else explorer.updateHazardMission(0u);
            }
            explorer.index = i;
            missionRows.Add(dataModel.missionID, explorer);
            // The button is enabled either way; only the sprite name depends on showGem.
            if (explorer.showGem())
            {
                explorer.doMission.isEnabled = true;
                explorer.doMissionSprite.spriteName = "MSG_PLAYER_DETAIL_GEM_HEADER";
            }
            else
            {
                explorer.doMission.isEnabled = true;
                explorer.doMissionSprite.spriteName = "Prefab/Effect/CardEffect/HolyLightEffect";
            }
        }
        this.dragPanel.gameObject.transform.localPosition = dragStartPosition;
        this.dragPanel.clipRange = dragStartClipRange;
        grid.Reposition();
        UpdateAnimationWarning(nexWarningLevel);
    }

    public void UpdateGuildMissionInMain(uint q, uint id, uint endTime, uint gain, byte status)
    {
        MissionDetial missionDetial;
        // When curMissionID is 0 or not listed, no row gets a state.
        missionRows.TryGetValue(curMissionID, out missionDetial);
        if (missionDetial != null)
        {
            int result = 0;
            // Status 0 gives 7; status 8 with gain 0 gives 8; status 8 with a gain item gives 1
            // for a color gem, 8 for an option gem and 4 for any other type; every other status
            // gives 1.
            switch(status)
            {
                case 0: result = 7; break;
                case 8:
                    if (gain != 0)
                    {
                        ItemTimeData itemData = Main.gGlobal.DataManager.ItemsTimeLimitManager.GetItemData(gain);
                        if (itemData.type == ItemTimeData.ITEM_COLOR_GEM) result = 1;
                        else if (itemData.type == ItemTimeData.ITEM_OPTION_GEM) result = 8;
                        else result = 4;
                    }
                    else result = 8;
                    break;
                default: result = 1; break;
            }
            missionDetial.setMissionState(result);
            // Cleared so a later call does not change the same row again without a new
            // SetCurObjectID.
            curMissionID = 0;
        }

        // Runs whether or not a selected row was found.
        foreach (var kvp in missionRows)
        {
            MissionDetial missionDetail = kvp.Value;
            missionDetail.unlockHazardMission();
        }
    }

    public void UpdateGuildHazardMissionInMain(uint q)
    {
        Utils.RemoveChildren(grid.transform);
        grid.transform.DetachChildren();
        missionRows.Clear();
        for (int i = 0; i < missionIds.Count; i++)
        {
            // Like PlayAnimationGuildMission, but rows come from InitHazardMenu, and without a
            // prop uiMissionState gets 0.
            MissionData dataModel = Main.gGlobal.DataManager.GuildMissionParams.GetHazardMissionConfig(missionIds[i]);
            if (dataModel == null || dataModel.requireGuildLevel != q) continue;
            GameObject go = null;
            MissionDetial explorer = MissionDetial.InitHazardMenu(grid.gameObject, new Vector3(816, 361, 1590), out go);
            MissionState propData = Main.guildManager.GetMissionProp(missionIds[i]);
            if (propData == null) explorer.uiMissionState(dataModel, 0);
            else explorer.uiHazardMissionStatus(dataModel, propData.status);
            // For mainType 1 the main value comes from the prop, or 1 without one.
            if (dataModel.mainType == 1u)
            {
                if (propData != null) explorer.setGuildHazardMain(propData.main);
                else explorer.updateGuildHazardMission(1u);
            }
            explorer.index = i;
            missionRows.Add(dataModel.missionID, explorer);
            // The button is disabled either way; only the sprite name depends on locked.
            if (explorer.locked())
            {
                explorer.doMission.isEnabled = false;
                explorer.doMissionSprite.spriteName = "MSG_LEVEL_UP_TEXT";
            }
            else
            {
                explorer.doMission.isEnabled = false;
                explorer.doMissionSprite.spriteName = ".png";
            }
        }
        this.dragPanel.gameObject.transform.localPosition = dragStartPosition;
        this.dragPanel.clipRange = dragStartClipRange;
        grid.Reposition();
        UpdateWarningHazardMission(q);
    }
}
