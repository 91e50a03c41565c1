/*
 * Binds UIManager to the panel GameObjects already placed in the scene. InitPanels finds a holder
 * object by name and reads its AllUIPanelGO component, which holds references to every panel. It
 * copies each reference into a UIManager field, sets the panel's starting active state, and caches
 * the panel's script component. A few panels are then set up from global game data: mail, friends,
 * daily mission, commissions, survey count and market entries. A default panel is chosen, and an
 * analytics event is sent at the end.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class UIManager
{
    /// <summary>
    /// Must run after the scene holding the AllUIPanelGO holder is loaded. If any early return is
    /// taken, every panel field keeps its previous value, so callers should not assume the panels
    /// are bound after calling this.
    /// </summary>
    public void InitPanels()
    {
        // While isStopLoading is true, the method leaves without touching any field, and the flag
        // stays true. Only a run that reaches the end writes false to it.
        if (isStopLoading)
        {
            return;
        }
        // GameObject.Find matches only active objects by name, so an inactive or missing holder
        // gives null and stops the whole setup.
        GameObject obj = GameObject.Find("buff012_p");
        if(obj == null)
        {
            return;
        }
        // If the holder has no AllUIPanelGO component, nothing is bound. Every line below
        // dereferences a, so this check guards all of them.
        AllUIPanelGO a = obj.GetComponent<AllUIPanelGO>();
        if (a == null)
            return;
        // These root containers are only stored; their active state is left as the scene has it.
        panelAllMainGO = a.panelAllMainGO;
        panelAllBattleGO = a.panelAllBattleGO;
        panelAllPopGO = a.panelAllPopGO;
        panelFunctionGO = a.panelFunctionGO;
        panelBlockerGO = a.panelBlockerGO;
        panelHorseLightGO = a.panelHorseLightGO;
        // SetActive(true) runs the object's Awake and OnEnable the first time, when its parents
        // are active. This is why each panel is activated before any method is called on its
        // script, as with the Init calls further down.
        panelHorseLightGO.SetActive(true);
        horseController = panelHorseLightGO.GetComponent<panelHorseLight>();
        panelMainPartnerGO = a.panelMainPartnerGO;
        panelMainPartner = panelMainPartnerGO.GetComponent<PanelMainPartner>();
        panelUpperInfoGO = a.panelUpperInfoGO;
        // Hidden at startup. Its component is still fetched because GetComponent also works on
        // inactive objects.
        panelUpperInfoGO.SetActive(false); 
        panelUpperInfo = panelUpperInfoGO.GetComponent<PanelUpperInfo>();
        panelMainGO = a.panelMainGO;
        panelMainGO.SetActive(false);
        panelMissionGO = a.panelMissionGO;
        panelMissionGO.SetActive(true);
        panelMission = panelMissionGO.GetComponent<PanelMission>();
        panelPKListGO = a.panelPKListGO;
        panelPKListGO.SetActive(false);
        panelPkMenu = panelPKListGO.GetComponent<PanelPKMenu>();
        panelRankListGO = a.panelRankListGO;
        panelRankListGO.SetActive(true);
        // The field name panelRankLsit is used as it is declared; renaming it means updating every
        // reader of this field.
        panelRankLsit = panelRankListGO.GetComponent<PanelRankList>();
        battleSceneGO = a.battleSceneGO;
        battleSceneGO.SetActive(false);
        battleScene = battleSceneGO.GetComponent<BattleScene>();
        PanelChangeNameGO = a.PanelChangeNameGO;
        PanelChangeNameGO.SetActive(true);
        PanelChangeName = PanelChangeNameGO.GetComponent<PanelChangeName>();
        // Init runs after activation, so the change-name panel's Awake has already run, as long as
        // its parents are active.
        PanelChangeName.Init();
        panelMailListGO = a.panelMailListGO;
        panelMailListGO.SetActive(false);
        panelMailmenu = panelMailListGO.GetComponent<PanelMailMenu>();
        // The mail menu is built only when mail exists; with an empty list, SetupMenu is skipped
        // and the menu keeps its scene content. mailList must be non-null here, or Count throws
        // and the rest of the setup is abandoned.
        if (Main.gData.mailList.Count > 0)
        {
            panelMailmenu.SetupMenu();
        }
        panelFriendListGO = a.panelFriendListGO;
        panelFriendListGO.SetActive(false);
        panelFriendmenu = panelFriendListGO.GetComponent<PanelFriendMenu>();
        // The same pattern as mail: the friend list is filled only when at least one friend is
        // loaded, and friendList must be non-null.
        if (Main.gData.friendList.Count > 0)
        {
            panelFriendmenu.setupFriendList();
        }
        panelFriendDetailGO = a.panelFriendDetailGO;
        panelFriendDetailGO.SetActive(false);
        panelFriendDetail = panelFriendDetailGO.GetComponent<PanelFriendDetail>();
        PanelFormationGO = a.PanelFormationGO;
        PanelFormationGO.SetActive(true);
        PanelFormation = PanelFormationGO.GetComponent<PanelFormation>();
        PanelFormationChangeGO = a.PanelFormationChangeGO;
        PanelFormationChangeGO.SetActive(true);
        PanelFormationChange = PanelFormationChangeGO.GetComponent<PanelFormationChange>();
        PanelCardGO = a.PanelCardGO;
        PanelCardGO.SetActive(false);
        PanelMenuCardList = PanelCardGO.GetComponent<PanelMenuCardList>();
        panelSortCardGO = a.panelSortCardGO;
        panelSortCardGO.SetActive(true);
        panelSortCard = panelSortCardGO.GetComponent<PanelSortCard>();
        PanelMessageGO = a.PanelMessageGO;
        PanelMessageGO.SetActive(false);
        PanelMessage = a.PanelMessageGO.GetComponent<PanelMessage>();
        // The message panel is cleared while inactive, so any text from the scene is never shown
        // when it first opens.
        PanelMessage.SetMessage(string.Empty);
        panelIntensityGO = a.panelIntensityGO;
        panelIntensityGO.SetActive(true);
        panelIntensity = a.panelIntensityGO.GetComponent<PanelIntensity>();
        panelMarketGO = a.panelMarketGO;
        panelMarketGO.SetActive(false);
        panelMarket = a.panelMarketGO.GetComponent<PanelMarket>();
        panelGuildGO = a.panelGuildGO;
        panelGuildGO.SetActive(false);
        panelGuild = a.panelGuildGO.GetComponent<PanelGuild>();
        panelGuildCreateGO = a.panelGuildCreateGO;
        panelGuildCreateGO.SetActive(false);
        panelGuildCreate = a.panelGuildCreateGO.GetComponent<PanelGuildCreate>();
        panelGuildIntroGO = a.panelGuildIntroGO;
        panelGuildIntroGO.SetActive(false);
        panelGuildIntro = a.panelGuildIntroGO.GetComponent<PanelGuildIntro>(); 
        panelSystemSettingGO = a.panelSystemSettingGO;
        panelSystemSettingGO.SetActive(true);
        panelSystem = a.panelSystemSettingGO.GetComponent<PanelSystem>();
        panelGuildJoinRequestPopGO = a.panelGuildJoinRequestPopGO;
        panelGuildJoinRequestPopGO.SetActive(false);
        panelGuildJoinRequestPOP = a.panelGuildJoinRequestPopGO.GetComponent<PanelGuildJoinRequestPOP>();
        panelGuildJoinRequestSendGO = a.panelGuildJoinRequestSendGO;
        panelGuildJoinRequestSendGO.SetActive(true);
        panelGuildJoinRequestSend = a.panelGuildJoinRequestSendGO.GetComponent<PanelGuildJoinRequestSend>();
        panelGuildModifyAnnoGO = a.panelGuildModifyAnnoGO;
        panelGuildModifyAnnoGO.SetActive(true);
        panelGuildModifyAnno = a.panelGuildModifyAnnoGO.GetComponent<PanelGuildModifyAnno>();
        panelGuildModifyDescGO = a.panelGuildModifyDescGO;
        panelGuildModifyDescGO.SetActive(true);
        panelGuildModifyDesc = a.panelGuildModifyDescGO.GetComponent<PanelGuildModifyDesc>();
        panelGuildListGO = a.panelGuildListGO;
        panelGuildListGO.SetActive(false);
        panelGuildList = a.panelGuildListGO.GetComponent<PanelGuildList>();
        panelGuildTargetListGO = a.panelGuildTargetListGO;
        panelGuildTargetListGO.SetActive(true);
        panelGuildTargetList = a.panelGuildTargetListGO.GetComponent<PanelGuildTargetList>();
        panelGuildConfirmWarGO = a.panelGuildConfirmWarGO;
        panelGuildConfirmWarGO.SetActive(true);
        panelGuildConfirmWar = a.panelGuildConfirmWarGO.GetComponent<PanelGuildConfirmWar>();
        panelGuildSelectGuardListGO = a.panelGuildSelectGuardListGO;
        panelGuildSelectGuardListGO.SetActive(false);
        panelGuildSelectGuardList = a.panelGuildSelectGuardListGO.GetComponent<PanelGuildSelectGuardList>();
        panelGuildBattleReportGO = a.panelGuildBattleReportGO;
        panelGuildBattleReportGO.SetActive(false);
        panelGuildBattleReport = a.panelGuildBattleReportGO.GetComponent<PanelGuildBattleReport>();
        // From here through the dungeon panels, no SetActive call is made. These popups start in
        // whatever active state the scene gives them, so changing the scene changes their startup
        // visibility.
        panelMarketPopUpGO = a.panelMarketPopUpGO;
        panelMarketPopUp = a.panelMarketPopUpGO.GetComponent<PanelMarketPopUp>();
        panelCompositeGO = a.panelCompositeGO;
        panelComposite = a.panelCompositeGO.GetComponent<PanelComposite>();
        panelPartnerDetail = a.panelPartnerDetailPopup;
        panelPartnerDetailPopup = a.panelPartnerDetailPopup.GetComponent<PanelPartnerDetail>();
        panelItemDetail = a.panelItemDetailPopup;
        panelItemDetailPopup = a.panelItemDetailPopup.GetComponent<PanelItemDetail>();
        panelNoFoodGO = a.panelNoFoodGO;
        panelNoFoodPopup = a.panelNoFoodGO.GetComponent<PanelNoFood>();
        panelNoOrderGO = a.panelNoOrderGO;
        panelNoOrderPopup = a.panelNoOrderGO.GetComponent<PanelNoOrder>();
        panelStopWarGO = a.panelStopWarGO;
        panelStopWarpopup = a.panelStopWarGO.GetComponent<PanelStopWar>();
        panelSpecResetGO = a.panelSpecResetGO;
        panelSpecResetPopup = a.panelSpecResetGO.GetComponent<PanelSpecReset>();
        panelPKPredictGO = a.panelPKPredictGO;
        panelPKPredictPopup = a.panelPKPredictGO.GetComponent<PanelPKpredict>();
        panelPKResultGO = a.panelPKResultGO;
        panelPKResultPopup = a.panelPKResultGO.GetComponent<PanelPKResult>();
        panelMailContentGO = a.panelMailContentGO;
        panelMailContentPopup = a.panelMailContentGO.GetComponent<PanelMailContent>();
        panelNewMailGO = a.panelNewMailGO;
        panelNewMail = a.panelNewMailGO.GetComponent<PanelNewMail>();
        panelDayLoginRewardGO = a.panelDayLoginRewardGO;
        panelDayLoginRewardPopup = a.panelDayLoginRewardGO.GetComponent<PanelDayLogin>();
        panelCardListRewardGO = a.panelCardListRewardGO;
        panelCardListRewardPopup = a.panelCardListRewardGO.GetComponent<PanelAlbum>();
        panelBossListGO = a.panelBossListGO;
        panelBossListPopup = a.panelBossListGO.GetComponent<PanelBossList>();
        panelBossDetailGO = a.panelBossDetailGO;
        panelBossDetailPopup = a.panelBossDetailGO.GetComponent<PanelBossDetail>();
        panelBossHelpGO = a.panelBossHelpGO;
        panelBossHelpPopup = a.panelBossHelpGO.GetComponent<PanelBossHelp>();
        // The holder's field is panelInstrustionGO, but UIManager stores it as
        // panelPanelInstrustionGO. Both names are kept as they are declared.
        panelPanelInstrustionGO = a.panelInstrustionGO;
        panelPanelInstrustionPopup = panelPanelInstrustionGO.GetComponent<PanelInstrustion>();
        panelBreakFormationGO = a.panelBreakFormationGO;
        panelBreakFormationPopup = panelBreakFormationGO.GetComponent<PanelBreakFormation>();
        panelDungeonGO = a.panelDungeonGO;
        panelDungeonPopup = panelDungeonGO.GetComponent<PanelDungeon>();
        panelDungeonRewardListGO = a.panelDungeonRewardListGO;
        panelDungeonRewardListPopup = panelDungeonRewardListGO.GetComponent<PanelDungeonRewardList>();
        panelDungeonPointAllocationGO = a.panelDungeonPointAllocationGO;
        panelDungeonPointAllocationPopup = panelDungeonPointAllocationGO.GetComponent<PanelDungeonPointAllocation>();
        panelCountryWarGO = a.panelCountryWarGO;
        panelCountryWarGO.SetActive(false);
        panelCountryWarPopup = a.panelCountryWarGO.GetComponent<PanelCountryWar>();
        panelCountryWarBossDetailGO = a.panelCountryWarBossDetailGO;
        panelCountryWarBossDetailPopup = a.panelCountryWarBossDetailGO.GetComponent<PanelCountryWarBossDetail>();
        panelTutorialGO = a.panelTutorialGO;
        panelTutorialPopup = panelTutorialGO.GetComponent<PanelTutorial>();
        // The tutorial Init is called without activating the object first, so whether Awake has
        // run depends on the scene's saved active state.
        panelTutorialPopup.Init();
        panelCollectionSortCardGO = a.panelCollectionSortCardGO;
        panelCollectionSortCardGO.SetActive(true);
        panelCollectionSortCard = panelCollectionSortCardGO.GetComponent<PanelCollectionSortCard>();
        panelCopperShopGO = a.panelCopperShopGO;
        panelCopperShopGO.SetActive(true);
        panelCopperShopPopup = a.panelCopperShopGO.GetComponent<PanelCopperShop>();
        panelTrainHouseGO = a.panelTrainHouseGO;
        panelTrainHouseGO.SetActive(false);
        panelTrainHousePopup = panelTrainHouseGO.GetComponent<PanelTrainHouse>();
        panelTournamentGO = a.panelTournamentGO;
        panelTournamentGO.SetActive(true);
        panelTournamentPopup = panelTournamentGO.GetComponent<PanelTournament>();
        panelTournamentPreMatchGO = a.panelTournamentPreMatchGO;
        panelTournamentPreMatchGO.SetActive(false);
        panelTournamentPreMatchPopup = a.panelTournamentPreMatchGO.GetComponent<PanelTournamentPreMatch>();
        panelTournamentMainMatchGO = a.panelTournamentMainMatchGO;
        panelTournamentMainMatchGO.SetActive(false);
        panelTournamentMainMatchPopup = a.panelTournamentMainMatchGO.GetComponent<PanelTournamentMainMatch>();
        panelTournamentBetGO = a.panelTournamentBetGO;
        panelTournamentBetPopup = a.panelTournamentBetGO.GetComponent<PanelTournamentBet>();
        panelTournamentTeamViewFormationGO = a.panelTournamentTeamViewFormationGO;
        panelTournamentTeamViewFormationPopup = a.panelTournamentTeamViewFormationGO.GetComponent<PanelViewFormation>();
        panelDailyMissionGO = a.panelDailyMissionGO;
        panelDailyMissionPopup = a.panelDailyMissionGO.GetComponent<PanelDailyMission>();
        // The daily mission button's state is only ever turned on here, never off. If there are no
        // missions, it keeps its scene state.
        panelDailyMissionButtonGO = a.panelDailyMissionButtonGO ;
        // Any exception while reading Main.gGlobal.gData.dailyMission or its missionList is
        // discarded, so setup continues with the button unchanged.
        try
        {
           
            // Example: a missionList of 3 entries shows the button. A null dailyMission, or an
            // empty list, leaves it as it was.
            if ((Main.gGlobal.gData.dailyMission != null) && Main.gGlobal.gData.dailyMission.missionList.Count != 0)
            {
                panelDailyMissionButtonGO.SetActive(true);
            }
        }
        catch
        {
        }
        panelIntensifyBreakThroughGO = a.panelIntensifyBreakThroughGO;
        panelIntensifyBreakThroughGO.SetActive(false);
        panelIntensifyBreakThrough = a.panelIntensifyBreakThroughGO.GetComponent<PanelIntensifyBreakThrough>();
        panelTrainHouseShortenHourGO = a.panelTrainHouseShortenHourGO;
        panelTrainHouseShortenHourGO.SetActive(true);
        panelTrainHouseShortenHourPopup = a.panelTrainHouseShortenHourGO.GetComponent<PanelTrainHouseShortenHour>();
        panelTrainHouseSpecialTrainingGO = a.panelTrainHouseSpecialTrainingGO;
        panelTrainHouseSpecialTrainingGO.SetActive(true);
        panelTrainHouseSpecialTrainingPopup = a.panelTrainHouseSpecialTrainingGO.GetComponent<PanelTrainHouseSpecialTraining>();
        PanelPreEnhanceGO = a.panelPreEnhanceGO;
        PanelPreEnhanceGO.SetActive(true);
        panelPreEnhance = a.panelPreEnhanceGO.GetComponent<PanelPreEnhance>();
        panelEnchantGO = a.panelEnchantGO;
        panelEnchantGO.SetActive(true);
        panelEnchant = a.panelEnchantGO.GetComponent<PanelEnchant>();
        panelWebViewGO = a.panelWebViewGO;
        panelWebView = panelWebViewGO.GetComponent<PanelWebView>();
        panelPvPRankGO = a.panelPvPRankGO;
        panelPvPRankGO.SetActive(false);
        panelPvPRankPopup = a.panelPvPRankGO.GetComponent<PanelPvPRank>();
        panelPvPRankUpGO = a.panelPvPRankUpGO;
        panelPvPRankUpGO.SetActive(true);
        panelPvPRankUpPopup = a.panelPvPRankUpGO.GetComponent<PanelPvPRankUp>();
        panelPreBattleGO = a.panelPreBattleGO;
        panelPreBattleGO.SetActive(true);
        panelPreBattlePopup = a.panelPreBattleGO.GetComponent<PanelPreBattle>();
        panelCommissionGO = a.panelCommissionGO;
        panelCommissionGO.SetActive(false);
        panelCommission = panelCommissionGO.GetComponent<PanelCommission>();
        panelCommissionSpeedUpGO = a.panelCommissionSpeedUpGO;
        panelCommissionSpeedUpGO.SetActive(false);
        panelCommissionSpeedUpPopup = panelCommissionSpeedUpGO.GetComponent<PanelCommissionSpeedUp>();
        // This reads the panel through the global Main.gUIManager, not through this instance. It
        // is the field assigned just above only when the global points to this object; otherwise
        // StateCheck and CheckComplete act on whatever that global holds.
        if (Main.gUIManager.panelCommission != null)
        {
            Main.gUIManager.panelCommission.StateCheck();
            // StateCheck runs before CheckComplete, and both run while the commission panel is
            // inactive. The argument 3 is passed as it stands.
            Main.gUIManager.panelCommission.CheckComplete(3);
        }

        panelGuildWarGO = a.panelGuildWarGO;
        panelGuildWarGO.SetActive(false);
        panelGuildWarPopup = panelGuildWarGO.GetComponent<PanelGuildWar>();
        panelGuildWarMainPopupGO = a.panelGuildWarMainPopupGO;
        panelGuildWarMainPopupGO.SetActive(true);
        panelGuildWarMainPopup = panelGuildWarMainPopupGO.GetComponent<PanelGuildWarMainPopup>();
        panelGuildWarTownItemGO = a.panelGuildWarTownItemGO;
        panelGuildWarTownItemGO.SetActive(false);
        panelGuildWarTownItem = panelGuildWarTownItemGO.GetComponent<PanelGuildWarTownItem>();
        panelCopperPopupGO = a.panelCopperPopUpGO;
        panelCopperPopup = a.panelCopperPopUpGO.GetComponent<PanelCopperPopUp>();
        panelSurveyGO = a.panelSurveyGO;
        panelSurvey = panelSurveyGO.GetComponent<PanelSurvey>();

        // The day-login popup is shown and filled only when iCurrentSurveyCount exceeds 1. For
        // example, a count of 1 leaves it untouched, and a count of 2 activates it and passes 2
        // along with the two partner values to Setup.
        if (Main.gData.iCurrentSurveyCount > 1)
        {
            Main.gUIManager.panelDayLoginRewardGO.SetActive(true);
            Main.gUIManager.panelDayLoginRewardPopup.Setup(Main.gData.iCurrentSurveyCount, Main.gData.iTwMaxRecommandPartner, Main.gData.iPreRecommandPartner);
        }

        // The null test comes first so Count is never read on a missing list. The branch needs at
        // least two entries; a single entry skips it.
        if (Main.gGlobal.gmarketnew != null && Main.gGlobal.gmarketnew.Count > 1)
        {
            // StartCheck runs while the change-name object is still active from earlier. The
            // object is then hidden and queued with AddToWaitingList, and that order is kept here.
            PanelChangeName.StartCheck();
            PanelChangeNameGO.SetActive(false);
            PanelChangeName.AddToWaitingList();
        }

        // A zero commission timer hides the main partner panel. Any other value leaves it in its
        // scene state.
        if (Main.gData.committionTimerNum==0)
        {
            panelMainPartnerGO.SetActive(false);
        }

        // PanelCheck is given panelMainPartnerGO only when no panel is current yet. This happens
        // even if the timer check above has just hidden it.
        if(Main.currentPanel == null)
        {
            PanelCheck(panelMainPartnerGO);
        }

    
	    // Written only on a run that binds every panel. An early return leaves the flag untouched.
	    isStopLoading = false;
        string eventName = "MSG_CHANGE_FORMATION_CONFIRM_BUTTON";
        // The key string is used as it stands; its value is the device's AppsFlyer id.
        Dictionary <string,string> eventValue = new Dictionary<string, string>();
        eventValue.Add("buff014_p",AppsFlyer.getAppsFlyerId());
        // The event is sent once per completed InitPanels call and never on an early return.
        // Calling this method twice sends it twice.
        AppsFlyer.trackRichEvent(eventName,eventValue);
    }
}
