/*
 * Drives the guild war menu panel from the current GuildWarState. The show methods and the event
 * handlers open the panel and pick which checkbox, drag areas and honorTitleList chapter to show
 * for the current phase. The two animation updaters convert the phase end time into the seconds
 * left. They then place the DEF or ATK marker over an entry of the Building array and record the
 * side in isDefending. RegisterNetEvents adds handlers on MyNet and UnregisterNetEvents removes
 * them. Both UnregisterNetEvents and hide restore normal background music unless the alert popup
 * is showing.
 */
using UnityEngine;
using System;

public partial class PanelGuildWar : MonoBehaviour
{
    /// <summary>
    /// Opens the info page and asks MyNetGuild for fresh war info, then sets the tabs by phase. In
    /// idle, ready and build-end, the build tab is checked and only the own-side build and fight
    /// drag areas show. In fight and end, the fight tab is checked, both build drag areas show and
    /// both fight drag areas are hidden.
    /// </summary>
    private void show()
    {
        Main.gUIManager.MenuPanelGuildWar.SetActive(true);
        Main.gUIManager.GuildWarPanel_Info.GetGuildNameOwnerTitle();
        Main.gUIManager.GuildWarPanel_Info.GetDefOffLeaderArtifact();
        Main.gUIManager.GuildWarPanel_Info.GetOwnerTowerName(true);
        Main.gUIManager.GuildWarPanel_Info.Checkbox_Info.isChecked = false;
        Main.gUIManager.GuildWarPanel_Info.SwapPage_Info(Main.gUIManager.GuildWarPanel_Info.page_Info_GO);
        Main.MyNetGuild.GuildWarGetWarInfo();

        Main.GuildWarUpdateInfo(2, string.Empty);

        // Any state not named in either branch, such as BUILD or FIGHT_END, skips both branches
        // and leaves the checkboxes and drag objects as they were.
        if (GuildWarState == GUILD_WAR_STATE.GW_STATE_IDLE || GuildWarState == GUILD_WAR_STATE.GW_STATE_READY || GuildWarState == GUILD_WAR_STATE.GW_STATE_BUILD_END)
        {
            Main.gUIManager.GuildWarPanel_Info.Checkbox_Info_Build_ourselves.isChecked = true;
            Main.gUIManager.GuildWarPanel_Info.Drag_Info_Build_ourselves.SetActive(true);
            Main.gUIManager.GuildWarPanel_Info.Drag_Info_Build_enemy.SetActive(false);

            Main.gUIManager.GuildWarPanel_Info.Drag_Info_Fight_ourselves.SetActive(true);
            Main.gUIManager.GuildWarPanel_Info.Drag_Info_Fight_enemy.SetActive(false);
        }
        else if (GuildWarState == GUILD_WAR_STATE.GW_STATE_FIGHT || GuildWarState == GUILD_WAR_STATE.GW_STATE_END)
        {
            Main.gUIManager.GuildWarPanel_Info.Checkbox_Info_Fight_ourselves.isChecked = true;
            Main.gUIManager.GuildWarPanel_Info.Drag_Info_Build_ourselves.SetActive(true);
            Main.gUIManager.GuildWarPanel_Info.Drag_Info_Build_enemy.SetActive(true);

            Main.gUIManager.GuildWarPanel_Info.Drag_Info_Fight_ourselves.SetActive(false);
            Main.gUIManager.GuildWarPanel_Info.Drag_Info_Fight_enemy.SetActive(false);
        }
    }

    /// <summary>
    /// Normal background music is restarted only while the alert popup is inactive.
    /// </summary>
    private void hide()
    {
        MyNet.Unregister(new Action<uint>(OnGuildWarBuildEvent));
        MyNet.OnNetEvent -= new Action<uint>(GuildWarUpdateEvent);
        if (!Main.gUIManager.PopupWnd_Panel_Alert.activeSelf)
        {
            Main.gMusicControl.PlayNormalBGM();
        }
    }

    /// <summary>
    /// Opens the town page, then a chapter chosen by phase. Build-end, idle and build open entry 5
    /// of honorTitleList through OpenDefendChapter, so the list needs at least six entries there.
    /// Fight-end and fight open entry 0 through OpenDefendEndChapter. A null entry opens nothing.
    /// </summary>
    private void Guild_War_Town_Defend_EVENT()
    {
        Main.gUIManager.MenuPanelGuildWar.SetActive(true);
        Main.gUIManager.GuildWarPanel_Info.SetData();
        Main.gUIManager.GuildWarPanel_Info.ShowCDTime();
        Main.gUIManager.GuildWarPanel_Info.ShowTownPanel(true);
        Main.gUIManager.GuildWarPanel_Info.Checkbox_Tower.isChecked = true;
        Main.gUIManager.GuildWarPanel_Info.SwapPage_Town(Main.gUIManager.GuildWarPanel_Info.page_Town_GO);

        if (GuildWarState == GUILD_WAR_STATE.GW_STATE_BUILD_END || GuildWarState == GUILD_WAR_STATE.GW_STATE_IDLE || GuildWarState == GUILD_WAR_STATE.GW_STATE_BUILD)
        {
            if(Main.gUIManager.GuildWarPanel_Info.honorTitleList[5] != null)
            {
                Main.gUIManager.GuildWarPanel_Info.OpenDefendChapter(Main.gUIManager.GuildWarPanel_Info.honorTitleList[5].chapterID);
            }
        }
        else if (GuildWarState == GUILD_WAR_STATE.GW_STATE_FIGHT_END || GuildWarState == GUILD_WAR_STATE.GW_STATE_FIGHT)
        {
            if (Main.gUIManager.GuildWarPanel_Info.honorTitleList[0] != null)
            {
                Main.gUIManager.GuildWarPanel_Info.OpenDefendEndChapter(Main.gUIManager.GuildWarPanel_Info.honorTitleList[0].chapterID);
            }
        }

    }

    /// <summary>
    /// Acts only while the remaining-time label exists and the build panel is active. In END state
    /// with more than 1916 seconds left, the DefOrAttack 0 case moves the DEF marker onto
    /// Building[GuildBuildPosition] and raises it 1803 local units. It then hides both markers and
    /// sets isDefending to true. Otherwise both markers are hidden; for example, with 1000 seconds
    /// left the else branch runs.
    /// </summary>
    public void UpdateGuildWarEndAnimation()
    {
        if (Main.gUIManager.Label_TimeRemaining != null && Main.gUIManager.GuildWarPanel_Build.activeSelf)
        {
            // CurrentPhaseEndTime is read as Unix seconds; the epoch DateTime has unspecified
            // kind, which ToLocalTime treats as UTC. For example, 60 gives 00:01:00 UTC on the
            // epoch day, shifted to local time.
            DateTime dEndTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.MyNetGuild.CurrentPhaseEndTime).ToLocalTime();
            // Becomes negative once the phase end has passed.
            TimeSpan t_subTime = dEndTime.Subtract(Main.CurrentDateTime());
            if (GuildWarState == GUILD_WAR_STATE.GW_STATE_END && t_subTime.TotalSeconds > 1916)
            {
                GuildBuildingData _myGuildBuildingData = Main.gGlobal.GameData.GuildBuildingData.FindDataByBuildingId(Main.MyNetGuild.GuildBuildingId);
                // A missing guild building or basic building record skips all placement, so the
                // markers keep their previous position and visibility.
                if (_myGuildBuildingData != null)
                {
                    Building _myGuildBuilding = Main.gGlobal.GameData.Buildings.GetBasicBuildingData(_myGuildBuildingData.BuildingId);
                    if (_myGuildBuilding != null)
                    {
                        if (_myGuildBuilding.DefOrAttack == 0)
                        {
                            // The marker first takes the slot's world position; the offset is then
                            // added to its local position, in the parent's space.
                            BuildAnimationDEF.transform.position = Building[_myGuildBuilding.GuildBuildPosition].transform.position;
                            BuildAnimationDEF.transform.localPosition = new Vector3(BuildAnimationDEF.transform.localPosition.x, BuildAnimationDEF.transform.localPosition.y + 1803, BuildAnimationDEF.transform.localPosition.z);
                            BuildAnimationDEF.SetActive(false);
                            BuildAnimationATK.SetActive(false);
                            isDefending = true;
                        }
                        else if (_myGuildBuilding.DefOrAttack == 0)
                        {
                            BuildAnimationATK.transform.position = Building[_myGuildBuilding.GuildBuildPosition + 5].transform.position;
                            BuildAnimationATK.transform.localPosition = new Vector3(BuildAnimationATK.transform.localPosition.x, BuildAnimationATK.transform.localPosition.y + 1202, BuildAnimationATK.transform.localPosition.z);
                            BuildAnimationDEF.SetActive(false);
                            BuildAnimationATK.SetActive(false);
                            isDefending = false;
                        }
                    }
                }
            }
            else
            {
                BuildAnimationDEF.SetActive(false);
                BuildAnimationATK.SetActive(false);
            }
        }
    }

    public void GuildWarCooperationTweener()
    {
    }

    /// <summary>
    /// Opens the info panel with refreshed data after a Reset, without swapping pages or opening a
    /// chapter.
    /// </summary>
    private void Guild_War_Tower_Def_EVENT()
    {
        Main.gUIManager.MenuPanelGuildWar.SetActive(true);
        Main.gUIManager.GuildWarPanel_Info.SetData();
        Main.gUIManager.GuildWarPanel_Info.Reset();
        Main.gUIManager.GuildWarPanel_Info.ShowPanel(true);
         
    }

    /// <summary>
    /// Like the tower handler, it refreshes and resets the panel. It then checks the tower box,
    /// switches to the town page through SwapPage, and opens the chapter of honorTitleList entry 1
    /// if that entry is not null.
    /// </summary>
    private void Guild_War_Town_Atk_EVENT()
    {
        Main.gUIManager.MenuPanelGuildWar.SetActive(true);
        Main.gUIManager.GuildWarPanel_Info.SetData();
        Main.gUIManager.GuildWarPanel_Info.Reset();
        Main.gUIManager.GuildWarPanel_Info.ShowPanel(true);

        Main.gUIManager.GuildWarPanel_Info.Checkbox_Tower.isChecked = true;
        Main.gUIManager.GuildWarPanel_Info.SwapPage(Main.gUIManager.GuildWarPanel_Info.page_Town_GO);
        if(Main.gUIManager.GuildWarPanel_Info.honorTitleList[1] != null)
        {
            Main.gUIManager.GuildWarPanel_Info.OpenChapter(Main.gUIManager.GuildWarPanel_Info.honorTitleList[1].chapterID);
        }
    }

    /// <summary>
    /// Opens the town page with the town guild name and leader artifact, and the town detail
    /// hidden. Fight, idle and ready open entry 1 through OpenTownChapter; fight-end and end open
    /// entry 0 through OpenTownEndChapter.
    /// </summary>
    private void show_Town()
    {
        Main.gUIManager.MenuPanelGuildWar.SetActive(true);
        Main.gUIManager.GuildWarPanel_Info.GetTownGuildName();
        Main.gUIManager.GuildWarPanel_Info.GetTownLeaderArtifact();
        Main.gUIManager.GuildWarPanel_Info.ShowTownDetail(false);
        Main.gUIManager.GuildWarPanel_Info.Checkbox_Tower.isChecked = false;
        Main.gUIManager.GuildWarPanel_Info.SwapPage_Town(Main.gUIManager.GuildWarPanel_Info.page_Town_GO);

        if (GuildWarState == GUILD_WAR_STATE.GW_STATE_FIGHT || GuildWarState == GUILD_WAR_STATE.GW_STATE_IDLE || GuildWarState == GUILD_WAR_STATE.GW_STATE_READY)
        {
            // honorTitleList must have at least two entries here, or indexing throws.
            if (Main.gUIManager.GuildWarPanel_Info.honorTitleList[1] != null)
            {
                Main.gUIManager.GuildWarPanel_Info.OpenTownChapter(Main.gUIManager.GuildWarPanel_Info.honorTitleList[1].chapterID);
            }
        }
        else if (GuildWarState == GUILD_WAR_STATE.GW_STATE_FIGHT_END || GuildWarState == GUILD_WAR_STATE.GW_STATE_END)
        {
            if (Main.gUIManager.GuildWarPanel_Info.honorTitleList[0] != null)
            {
                Main.gUIManager.GuildWarPanel_Info.OpenTownEndChapter(Main.gUIManager.GuildWarPanel_Info.honorTitleList[0].chapterID);
            }
        }
    }

    /// <summary>
    /// During BUILD, while time remains, marks the guild's own building. DefOrAttack 1 puts the DEF
    /// marker at Building[GuildBuildPosition]; 0 puts the ATK marker four slots later. For example,
    /// position 2 on the attack side uses Building[6], so the array must reach GuildBuildPosition +
    /// 4. Both markers are raised 50 local units, and only the chosen one is shown.
    /// </summary>
    public void UpdateBuildAnimation()
    {
        if (Main.gUIManager.Label_TimeRemaining != null && Main.gUIManager.GuildWarPanel_Build.activeSelf)
        {
            DateTime dEndTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.MyNetGuild.CurrentPhaseEndTime).ToLocalTime();
            TimeSpan t_subTime = dEndTime.Subtract(Main.CurrentDateTime());
            // A positive span means the phase end is still in the future; in any other phase, or
            // once time runs out, both markers are hidden.
            if (GuildWarState == GUILD_WAR_STATE.GW_STATE_BUILD && t_subTime.TotalSeconds > 0)
            {
                GuildBuildingData _myGuildBuildingData = Main.gGlobal.GameData.GuildBuildingData.GetDataByBuildingId(Main.MyNetGuild.GuildBuildingId);
                if (_myGuildBuildingData != null)
                {
                    Building _myGuildBuilding = Main.gGlobal.GameData.Buildings.GetBasicBuildingData(_myGuildBuildingData.BuildingId);
                    if (_myGuildBuilding != null)
                    {
                        if (_myGuildBuilding.DefOrAttack == 1)
                        {
                            BuildAnimationDEF.transform.position = Building[_myGuildBuilding.GuildBuildPosition].transform.position;
                            BuildAnimationDEF.transform.localPosition = new Vector3(BuildAnimationDEF.transform.localPosition.x, BuildAnimationDEF.transform.localPosition.y + 50, BuildAnimationDEF.transform.localPosition.z);
                            BuildAnimationDEF.SetActive(true);
                            BuildAnimationATK.SetActive(false);
                            isDefending = true;
                        }
                        else if (_myGuildBuilding.DefOrAttack == 0)
                        {
                            BuildAnimationATK.transform.position = Building[_myGuildBuilding.GuildBuildPosition + 4].transform.position;
                            BuildAnimationATK.transform.localPosition = new Vector3(BuildAnimationATK.transform.localPosition.x, BuildAnimationATK.transform.localPosition.y + 50, BuildAnimationATK.transform.localPosition.z);
                            BuildAnimationDEF.SetActive(false);
                            BuildAnimationATK.SetActive(true);
                            isDefending = false;
                        }
                    }
                }
            }
            else
            {
                BuildAnimationDEF.SetActive(false);
                BuildAnimationATK.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each call adds another delegate to OnGuildWarEvent with +=, so two calls without a removal
    /// make OnGuildWarNetEvent run twice per event.
    /// </summary>
    private void RegisterNetEvents()
    {
        MyNet.OnGuildWarEvent += new Action<uint>(OnGuildWarNetEvent);
        MyNet.Register(new Action<uint>(GuildWarUpdateEvent));
    }

    /// <summary>
    /// Closes the intensify result panel, then shows a popup with the dictionary term for the
    /// finish message.
    /// </summary>
    public void AnimationCompleted()
    {
        Main.HideIntensifyResultPanel();
        Main.ShowPopUpBox(Main.gGlobal.GameData.DictionaryTerm.GetTerm("MSG_ENCHANT_IDENTIFICATION_FINISH"), 0, null);
    }

    private void OnGuildWarUpdateEvent()
    {
        Main.gUIManager.GuildWarPanel_Unlock.CloseUnlockView(7);
    }

    /// <summary>
    /// Closes the intensify result panel like AnimationCompleted, but shows the enchant
    /// identification result with text from GetTermText instead of a popup.
    /// </summary>
    public void AnimationDoNothing()
    {
        Main.HideIntensifyResultPanel();
        Main.ShowEnchantIdentificationResult(Main.gGlobal.GameData.DictionaryTerm.GetTermText(" "), 0, null);
    }

    /// <summary>
    /// Removing a new delegate instance with -= works because delegates compare equal when their
    /// target and method match.
    /// </summary>
    private void UnregisterNetEvents()
    {

        MyNet.OnGuildWarEvent -= new Action<uint>(OnGuildWarNetEvent);
        MyNet.OnNetEvent -= new Action<uint>(GuildWarUpdateEvent);
        if (!Main.gUIManager.PopupWnd_Panel_Alert.activeSelf)
        {
            Main.gMusicControl.PlayNormalBGM();
        }
    }

    /// <summary>
    /// Hides every move, move-back, attack and defend effect up to FrontEffect.Length, skipping
    /// null entries. MoveFor_Effect, Moveback_Effect, ATK_Effect and DEF_Effect must each be at
    /// least that long. It then hides EndEffect, sets isSetUp, and finishes with ResetPage.
    /// </summary>
    private void ResetEffects()
    {
        for (int i = 0; i < FrontEffect.Length; i++)
        {
            if (MoveFor_Effect[i] != null)
            {
                MoveFor_Effect[i].gameObject.SetActive(false);
            }
            if (Moveback_Effect[i] != null)
            {
                Moveback_Effect[i].gameObject.SetActive(false);
            }
            if (ATK_Effect[i] != null)
            {
                ATK_Effect[i].gameObject.SetActive(false);
            }
            if (DEF_Effect[i] != null)
            {
                DEF_Effect[i].gameObject.SetActive(false);
            }
        }
        EndEffect.gameObject.SetActive(false);
        isSetUp = true;
        ResetPage();
    }
}
