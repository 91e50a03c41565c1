/*
 * Keeps one reference to each UI panel object in the scene and to its controller component. It
 * fills them in a single InitPanels pass from a holder component found by name, then picks the
 * opening screen. Most other members are aliases read at call time: they return the same fields,
 * this manager itself, or children found by path under a panel, so they reflect whatever
 * InitPanels has assigned by then. Screen changes run on two separate tracks: ShowPanel and
 * AllPopupHided use Main.currentPanel, while SwitchPanel and its many named wrappers use
 * currentUIPanel and hide the object it points to. InitPanels must have run before the aliases and
 * the path lookups can return panels.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class UIManager
{
    // The panel objects and their controllers, as InitPanels takes them from the holder.
    public GameObject panelAllMainGO;
    public GameObject panelBattleGO;
    public GameObject panelPopGO;
    public GameObject panelFunctionGO;
    public GameObject panelBlockerGO;
    public GameObject panelHorseLightGO;
    public GameObject panelMainPartnerGO;
    public GameObject panelUpperInfoGO;
    public GameObject panelMainGO;
    public GameObject panelMissionGO;
    public GameObject panelPKListGO;
    public GameObject panelRankListGO;
    public GameObject battleSceneGO;
    public GameObject PanelChangeNameGO;
    public GameObject panelMailListGO;
    public GameObject panelFriendListGO;
    public GameObject panelFriendDetailGO;
    public GameObject PanelFormationGO;
    public GameObject PanelFormationChangeGO;
    public GameObject PanelCardGO;
    public GameObject panelSortCardGO;
    public GameObject PanelMessageGO;
    public GameObject panelIntensityGO;
    public GameObject panelMarketGO;
    public GameObject panelGuildGO;
    public GameObject panelGuildCreateGO;
    public GameObject panelGuildIntroGO;
    public GameObject panelSystemSettingGO;
    public GameObject panelGuildJoinRequestPopGO;
    public GameObject panelGuildJoinRequestSendGO;
    public GameObject panelGuildModifyAnnoGO;
    public GameObject panelGuildModifyDescGO;
    public GameObject panelGuildListGO;
    public GameObject panelGuildTargetListGO;
    public GameObject panelGuildConfirmWarGO;
    public GameObject panelGuildSelectGuardListGO;
    public GameObject panelGuildBattleReportGO;
    public GameObject panelMarketPopUpGO;
    public GameObject panelCompositeGO;
    /// <summary>
    /// panelPartnerDetailPopup and panelItemDetailPopup hold panel objects just like the GO fields,
    /// although their names lack that suffix.
    /// </summary>
    public GameObject panelPartnerDetailPopup;
    public GameObject panelItemDetailPopup;
    public GameObject panelNoFoodGO;
    public GameObject panelNoOrderGO;
    public GameObject panelStopWarGO;
    public GameObject panelSpecResetGO;
    public GameObject panelPKPredictGO;
    public GameObject panelPKResultGO;
    public GameObject panelMailContentGO;
    public GameObject panelNewMailGO;
    public GameObject panelDayLoginRewardGO;
    public GameObject panelCardListRewardGO;
    public GameObject panelBossListGO;
    public GameObject panelBossDetailGO;
    public GameObject panelBossHelpGO;
    public GameObject panelInstrustionGO;
    public GameObject panelBreakFormationGO;
    public GameObject panelDungeonGO;
    public GameObject panelDungeonRewardListGO;
    public GameObject panelDungeonPointAllocationGO;
    public GameObject panelCountryWarGO;
    public GameObject panelCountryWarBossDetailGO;
    public GameObject panelTutorialGO;
    public GameObject panelCollectionSortCardGO;
    public GameObject panelCopperShopGO;
    public GameObject panelTrainHouseGO;
    public GameObject panelTournamentGO;
    public GameObject panelTournamentPreMatchGO;
    public GameObject panelTournamentMainMatchGO;
    public GameObject panelTournamentBetGO;
    public GameObject panelTournamentTeamViewFormationGO;
    public GameObject panelDailyMissionGO;
    public GameObject panelDailyMissionButtonGO;
    public GameObject panelIntensifyBreakThroughGO;
    public GameObject panelTrainHouseShortenHourGO;
    public GameObject panelTrainHouseSpecialTrainingGO;
    public GameObject panelPreEnhanceGO;
    public GameObject panelEnchantGO;
    public GameObject panelWebViewGO;
    public GameObject panelPvPRankGO;
    public GameObject panelPvPRankUpGO;
    public GameObject panelPreBattleGO;
    public GameObject panelCommissionGO;
    public GameObject panelCommissionSpeedUpGO;
    public GameObject panelGuildWarGO;
    public GameObject panelGuildWarMainPopupGO;
    public GameObject panelGuildWarTownItemGO;
    public GameObject panelCopperPopUpGO;
    public GameObject panelSurveyGO;
    /// <summary>
    /// Each controller field below is the component that InitPanels reads with GetComponent from
    /// the matching object field above, so it is null if that object lacks the component.
    /// </summary>
    public panelHorseLight panelHorseLight;
    public PanelMainPartner panelMainPartner;
    public PanelUpperInfo panelUpperInfo;
    public PanelMission panelMission;
    public PanelPKMenu panelPKList;
    public PanelRankList panelRankList;
    public BattleScene battleScene;
    public PanelChangeName PanelChangeName;
    public PanelMailMenu panelMailList;
    public PanelFriendMenu panelFriendList;
    public PanelFriendDetail panelFriendDetail;
    public PanelFormation PanelFormation;
    public PanelFormationChange PanelFormationChange;
    public PanelMenuCardList PanelCardList;
    public PanelSortCard PanelSortCard;
    public PanelMessage PanelMessage;
    public PanelIntensity panelIntensity;
    public PanelMarket panelMarket;
    public PanelGuild panelGuild;
    public PanelGuildCreate panelGuildCreate;
    public PanelGuildIntro panelGuildIntro;
    public PanelSystem panelSystemSetting;
    public PanelGuildJoinRequestPOP panelGuildJoinRequestPop;
    public PanelGuildJoinRequestSend panelGuildJoinRequestSend;
    public PanelGuildModifyAnno panelGuildModifyAnno;
    public PanelGuildModifyDesc panelGuildModifyDesc;
    public PanelGuildList panelGuildList;
    public PanelGuildTargetList panelGuildTargetList;
    public PanelGuildConfirmWar panelGuildConfirmWar;
    public PanelGuildSelectGuardList panelGuildSelectGuardList;
    public PanelGuildBattleReport panelGuildBattleReport;
    public PanelMarketPopUp panelMarketPopUp;
    public PanelComposite panelComposite;
    public PanelPartnerDetail panelPartnerDetail;
    public PanelItemDetail panelItemDetail;
    public PanelNoFood panelNoFood;
    public PanelNoOrder panelNoOrder;
    public PanelStopWar panelStopWar;
    public PanelSpecReset panelSpecReset;
    public PanelPKpredict panelPKPredict;
    public PanelPKResult panelPKResult;
    public PanelMailContent panelMailContent;
    public PanelNewMail panelNewMail;
    public PanelDayLogin panelDayLogin;
    public PanelAlbum panelAlbum;
    public PanelBossList panelBossList;
    public PanelBossDetail panelBossDetail;
    public PanelBossHelp panelBossHelp;
    public PanelInstrustion panelInstrustion;
    public PanelBreakFormation panelBreakFormation;
    public PanelDungeon panelDungeon;
    public PanelDungeonRewardList panelDungeonRewardList;
    public PanelDungeonPointAllocation panelDungeonPointAllocation;
    public PanelCountryWar panelCountryWar;
    public PanelCountryWarBossDetail panelCountryWarBossDetail;
    public PanelTutorial panelTutorial;
    public PanelCollectionSortCard panelCollectionSortCard;
    public PanelCopperShop panelCopperShop;
    public PanelTrainHouse panelTrainHouse;
    public PanelTournament panelTournament;
    public PanelTournamentPreMatch panelTournamentPreMatch;
    public PanelTournamentMainMatch panelTournamentMainMatch;
    public PanelTournamentBet panelTournamentBet;
    public PanelViewFormation panelTournamentTeamViewFormation;
    public PanelDailyMission panelDailyMission;
    public PanelIntensifyBreakThrough panelIntensifyBreakThrough;
    public PanelTrainHouseShortenHour panelTrainHouseShortenHour;
    public PanelTrainHouseSpecialTraining panelTrainHouseSpecialTraining;
    public PanelPreEnhance panelPreEnhance;
    public PanelEnchant panelEnchant;
    public PanelWebView panelWebView;
    public PanelPvPRank panelPvPRank;
    public PanelPvPRankUp panelPvPRankUp;
    public PanelPreBattle panelPreBattle;
    public PanelCommission panelCommission;
    public PanelCommissionSpeedUp panelCommissionSpeedUp;
    public PanelGuildWar panelGuildWar;
    public PanelGuildWarMainPopup panelGuildWarMainPopup;
    public PanelGuildWarTownItem panelGuildWarTownItem;
    public PanelCopperPopUp panelCopperPopUp;
    public PanelSurvey panelSurvey;
    /// <summary>
    /// Becomes true only near the end of a full InitPanels run; while it is false, each call
    /// repeats the whole lookup, and once it is true InitPanels returns at once.
    /// </summary>
    public bool init;

    // Another name that the scripts reach the system panel by.
    public PanelSystem panelSystem { get { return panelSystemSetting; } }

    // Shows the panel and makes it the current one.
    public void ShowPanel(GameObject panel)
    {
        // Nothing else is hidden here: only Main.currentPanel changes, and currentUIPanel keeps
        // whatever SwitchPanel last stored.
        panel.SetActive(true);
        Main.currentPanel = panel;
    }

    // The screen shown now (its panel component), which a list that it opens returns to;
    // switching to another screen's object hides it.
    public MonoBehaviour currentUIPanel;
    // The battle's player bar and the PvP battle panel.
    public GameObject battleTopEmpty, pvpBattlePanel;

    // The commission page under the names that the commission scripts use, its finish banner
    // (the popup and its script) and where the banner goes; the guild's mission page; the state
    // of the screen's other parts while a reward wheel turns.
    public PanelCommission commissionPanelScript { get { return panelCommission; } }
    /// <summary>
    /// Every alias in this group is evaluated again on each read, so it follows panelCommission and
    /// panelCommissionGO after InitPanels assigns them.
    /// </summary>
    public PanelCommission commissionPageScript { get { return panelCommission; } }
    public PanelCommission commissionMenu { get { return panelCommission; } }
    public PanelCommission commissionInfoMenu { get { return panelCommission; } }
    public PanelCommission curPageGalactic { get { return panelCommission; } }
    public PanelCommission mHomeUI { get { return panelCommission; } }
    public PanelCommission wPanel_MissionDetial { get { return panelCommission; } }
    public PanelCommission ʊʍʊʍʋʌʍʊʊʊʍʌʍʊʌʌʌʋʋʍʌʍʌ;
    public GameObject commissionPanel { get { return panelCommissionGO; } }
    public GameObject onlinePanel_Commission { get { return panelCommissionGO; } }
    public GameObject PopupCommissionPrefab;
    public PanelPopupCommissionAnim commissionPopupAnim;
    /// <summary>
    /// Throws if panelCommissionGO is unset or sits at the scene root, since transform.parent is
    /// then null.
    /// </summary>
    public GameObject panelsRoot { get { return panelCommissionGO.transform.parent.gameObject; } }
    /// <summary>
    /// curPage and missionMenu return this manager, so calls made through them reach members of
    /// this same object.
    /// </summary>
    public UIManager curPage { get { return this; } }
    public UIManager missionMenu { get { return this; } }
    // The guild panel under the names that the member updates use.
    public PanelGuild guildPanel { get { return panelGuild; } }
    public PanelGuild guildInfoPanel { get { return panelGuild; } }
    public PanelGuild buildPanel { get { return panelGuild; } }
    public PanelGuild waypointPanel { get { return panelGuild; } }
    /// <summary>
    /// waypointWindow returns the guild object itself, while the other guild names in this group
    /// return its controller.
    /// </summary>
    public GameObject waypointWindow { get { return panelGuildGO; } }
    /// <summary>
    /// Searches on every read, including inactive children, and takes the first PageGuildMission in
    /// search order; with none under the guild panel the index throws.
    /// </summary>
    public PageGuildMission pageMission { get { return panelGuildGO.GetComponentsInChildren<PageGuildMission>(true)[0]; } }
    public PanelUpperInfo topMenu { get { return panelUpperInfo; } }
    public PanelUpperInfo boughtDailyCountLabel { get { return panelUpperInfo; } }
    public PanelGuildWar countryWarMenu { get { return panelGuildWar; } }
    // The guild war's page, its info popup, its animation popup (the object and its script) and
    // the popups that the war's fight closes, under the names that the war's scripts use; the
    // war's board of messages; the page that the war's page returns to.
    public PanelGuildWar GuildData { get { return panelGuildWar; } }
    public PanelGuildWar gPanelGuildWar { get { return panelGuildWar; } }
    public GameObject PanelGuildWar { get { return panelGuildWarGO; } }
    public GameObject GuildWarBattle { get { return panelGuildWarGO; } }
    public GameObject GuildWarPanel { get { return panelGuildWarGO; } }
    public PanelGuildWarMainPopup GuildWar { get { return panelGuildWarMainPopup; } }
    public PanelGuildWarMainPopup Guild_War_Info { get { return panelGuildWarMainPopup; } }
    public PanelGuildWarMainPopup PanelGuildWarInfo { get { return panelGuildWarMainPopup; } }
    public GameObject mPanelGuildWar { get { return panelGuildWarMainPopupGO; } }
    /// <summary>
    /// Goes through waitingObject, so it reads Main.instance.waitingPanel at the time of each call.
    /// </summary>
    public GameObject Guild_War_Loading { get { return waitingObject; } }
    /// <summary>
    /// Transform.Find with a plain name checks only direct children, so Background must sit right
    /// under the main popup object; otherwise gameObject is read on null and throws.
    /// </summary>
    public GameObject GuildWarInfoBG { get { return panelGuildWarMainPopupGO.transform.Find("Background").gameObject; } }
    public GameObject PopupGuildWarPrefab;
    public PanelPopupGuildWarAnim popupAnim;
    /// <summary>
    /// These two have setters that write straight through to PopupGuildWarPrefab and popupAnim, so
    /// setting either name changes what both names return.
    /// </summary>
    public GameObject mPopupBasic { get { return PopupGuildWarPrefab; } set { PopupGuildWarPrefab = value; } }
    public PanelPopupGuildWarAnim mPopupBasicImg { get { return popupAnim; } set { popupAnim = value; } }
    /// <summary>
    /// The three popups are found by name under the guild war object on each read, and the
    /// HidePopup getters below build on them: a missing child makes both getters throw, while a
    /// missing component makes only the HidePopup getter return null.
    /// </summary>
    public GameObject Popup_GuildSkill { get { return panelGuildWarGO.transform.Find("PopupGuildSkill").gameObject; } }
    public GameObject PopupGuildWarJoinDress { get { return panelGuildWarGO.transform.Find("PopupJoinDress").gameObject; } }
    public GameObject PopupGuildWarSelectDress { get { return panelGuildWarGO.transform.Find("PopupSelectDress").gameObject; } }
    public HidePopup gPopupGuildSkill { get { return Popup_GuildSkill.GetComponent<HidePopup>(); } }
    public HidePopup gPopupGuildWarJoinDress { get { return PopupGuildWarJoinDress.GetComponent<HidePopup>(); } }
    public HidePopup gPopupGuildWarSelectDress { get { return PopupGuildWarSelectDress.GetComponent<HidePopup>(); } }
    /// <summary>
    /// PopupGuildWarResult, gGuildWarArmy and the two tutorial names point at shared screens, the
    /// pre-battle panel, the battle scene and the tutorial, not at guild war objects of their own.
    /// </summary>
    public PanelPreBattle PopupGuildWarResult { get { return panelPreBattle; } }
    public BattleScene gGuildWarArmy { get { return battleScene; } }
    public PanelTutorial gInstruction { get { return panelTutorial; } }
    public PanelTutorial Instruction_Info { get { return panelTutorial; } }
    public GameObject Panel_Battle { get { return battleSceneGO; } }
    public UIManager gMessageBoard { get { return this; } }
    /// <summary>
    /// Starts empty; gMessageBoard and processMessage return this manager, so code reading through
    /// those names sees this same list.
    /// </summary>
    public List<string> GuildWarMsgList = new List<string>();
    public UIManager processMessage { get { return this; } }
    /// <summary>
    /// Hands the text to Main.ShowPopUpBox right away; the message list above is not touched.
    /// </summary>
    public void SetMessage(string message) { Main.ShowPopUpBox(message, 0, null); }
    /// <summary>
    /// Like pageMission, searches inactive children too and throws when no PageGuildWarMsg is found
    /// under the main popup.
    /// </summary>
    public PageGuildWarMsg pageGuildWarMsg { get { return panelGuildWarMainPopupGO.GetComponentsInChildren<PageGuildWarMsg>(true)[0]; } }
    /// <summary>
    /// Read-only view of currentUIPanel, so it changes whenever SwitchPanel runs.
    /// </summary>
    public MonoBehaviour nowUIPanel { get { return currentUIPanel; } }
    // The war's page, its info popup, the town items' popup and the item detail under the names
    // that the popup's rows and items use; the screens that a town mission's reward hides; the
    // guild's mission page that holds the next mission's time.
    public PanelGuildWar guiGuildWar { get { return panelGuildWar; } }
    public PanelGuildWar GuildWarUnityDataContainer { get { return panelGuildWar; } }
    public PanelGuildWar GuildWarMainPopup { get { return panelGuildWar; } }
    public PanelGuildWarMainPopup guiWarMission { get { return panelGuildWarMainPopup; } }
    public PanelGuildWarMainPopup honorPopup { get { return panelGuildWarMainPopup; } }
    public PanelGuildWarMainPopup GuildWar_MemberList { get { return panelGuildWarMainPopup; } }
    public PanelGuildWarMainPopup GuildWarEffectInfoBox_Main { get { return panelGuildWarMainPopup; } }
    public PanelGuildWarTownItem MacrosButton_ { get { return panelGuildWarTownItem; } }
    /// <summary>
    /// guiRootButton returns the town item object, while MacrosButton_ returns its controller.
    /// </summary>
    public GameObject guiRootButton { get { return panelGuildWarTownItemGO; } }
    public PanelItemDetail popupPanel { get { return panelItemDetail; } }
    /// <summary>
    /// ShopCoin_Sout gives the copper shop object, and guildWarEventGO, like Guild_War_Loading,
    /// gives the waiting panel from Main.instance.
    /// </summary>
    public GameObject ShopCoin_Sout { get { return panelCopperShopGO; } }
    public GameObject guildWarEventGO { get { return waitingObject; } }
    /// <summary>
    /// Both flags read activeSelf, which stays true for an object switched on under an inactive
    /// parent; setting them toggles the object directly without touching either current-panel
    /// track.
    /// </summary>
    public bool guildWarPanelVisible { get { return panelGuildWarGO.activeSelf; } set { panelGuildWarGO.SetActive(value); } }
    public bool topPanelVisible { get { return panelUpperInfoGO.activeSelf; } set { panelUpperInfoGO.SetActive(value); } }
    public PanelUpperInfo topPanel { get { return panelUpperInfo; } }
    public PanelTutorial guiWindow { get { return panelTutorial; } }
    public UIManager missionHolder { get { return this; } }
    public PanelFriendDetail teamInfoPanel { get { return panelFriendDetail; } }
    // The battle under the result screen's names, its result screen and the screen's guild-war
    // part (shown for a guild's battle only); the guild war's page.
    public BattleScene BattleLogic { get { return battleScene; } }
    /// <summary>
    /// The slash path walks from the battle object down through PanelBattleResult to its GuildWar
    /// child; if either level is missing the lookup yields null and reading gameObject throws.
    /// </summary>
    public GameObject panel_BattleResult { get { return battleSceneGO.transform.Find("PanelBattleResult/GuildWar").gameObject; } }
    public GameObject panelBattleResultObject { get { return battleSceneGO.transform.Find("PanelBattleResult").gameObject; } }
    /// <summary>
    /// GetComponent runs on each read and returns null if the result object has no
    /// PanelBattleResult.
    /// </summary>
    public PanelBattleResult panelBattleResult { get { return panelBattleResultObject.GetComponent<PanelBattleResult>(); } }
    public PanelGuildWar GuildWarLogic { get { return panelGuildWar; } }
    public GameObject teamInfoPanelGO { get { return panelFriendDetailGO; } }
    /// <summary>
    /// Only SetPreUIPanel writes this; SwitchPanel and ShowPanel leave it alone, so it holds the
    /// last panel passed in until the next call.
    /// </summary>
    public MonoBehaviour preUIPanel;
    public void SetPreUIPanel(MonoBehaviour panel) { preUIPanel = panel; }
    public PanelCopperPopUp dataScript { get { return panelCopperPopUp; } }
    /// <summary>
    /// title returns the copper popup object, and dataScript returns its controller.
    /// </summary>
    public GameObject title { get { return panelCopperPopUpGO; } }
    public GameObject resetCDPrompt, FacebookFriendList, FacebookFriendListPanel;
    /// <summary>
    /// All four flags start false, and InitPanels never sets any of them.
    /// </summary>
    public bool isTutorialing, needShowReward, otherInfoShowed, buttonPanelShowed;

    /// <summary>
    /// Makes the given object the current screen: it hides the object behind currentUIPanel when
    /// that differs, activates the new one and records its first MonoBehaviour. Example: with the
    /// card list current, switching to the formation object hides the card list, shows the
    /// formation and records its component; switching to the card list again while it is current
    /// only activates it again.
    /// </summary>
    public void SwitchPanel(GameObject panel)
    {
        // The test compares GameObjects, not components, so passing the current screen's own
        // object never hides it.
        if (currentUIPanel != null && currentUIPanel.gameObject != panel)
        {
            currentUIPanel.gameObject.SetActive(false);
        }
        panel.SetActive(true);
        // GetComponent<MonoBehaviour> returns the first script on the object; if it has none,
        // currentUIPanel becomes null and the next switch hides nothing.
        currentUIPanel = panel.GetComponent<MonoBehaviour>();
    }

    /// <summary>
    /// Unwraps the component to its object, so a null argument throws before anything changes.
    /// </summary>
    public void SwitchPanel(MonoBehaviour panel) { SwitchPanel(panel.gameObject); }

    // The names that the enhance screen's card buttons use: the enhance screen, the card list
    // that they switch to, the detail popup, and the waiting panel and message box that block them.
    public PanelIntensity intensifyPanel { get { return panelIntensity; } }
    /// <summary>
    /// Returns the card list object, the same one that cardListRoot and panelIndexCard give.
    /// </summary>
    public GameObject breakThroughPanel { get { return PanelCardGO; } }
    public PanelPartnerDetail cardDetailPanel { get { return panelPartnerDetail; } }
    /// <summary>
    /// Both are read through Main.instance on each access, so they fail if Main.instance or its
    /// popup is not set yet.
    /// </summary>
    public GameObject waitingObject { get { return Main.instance.waitingPanel; } }
    public GameObject popupObject { get { return Main.instance.popup.gameObject; } }
    /// <summary>
    /// Every name here forwards to SwitchPanel, so each of them shows the given object and hides
    /// the previous current screen.
    /// </summary>
    public void HidePanel(GameObject panel) { SwitchPanel(panel); }
    public void ClosePanel(GameObject panel) { SwitchPanel(panel); }
    public void ChangePanel(GameObject panel) { SwitchPanel(panel); }
    public void ChangePanel(MonoBehaviour panel) { SwitchPanel(panel); }
    public void OpenPanel(MonoBehaviour panel) { SwitchPanel(panel); }
    public void ReturnPanel(MonoBehaviour panel) { SwitchPanel(panel); }

    // The card list, its detail popups and the screens that open it, under the other names
    // that the card scripts use.
    public PanelMenuCardList cardListPanel { get { return PanelCardList; } }
    public GameObject cardListRoot { get { return PanelCardGO; } }
    public GameObject partnerDetailObj { get { return panelPartnerDetailPopup; } }
    public PanelPartnerDetail partnerDetailPanel { get { return panelPartnerDetail; } }
    public GameObject itemDetailObj { get { return panelItemDetailPopup; } }
    public PanelItemDetail itemDetailPanel { get { return panelItemDetail; } }
    public PanelTutorial tutorial { get { return panelTutorial; } }
    public PanelIntensity enhancePanel { get { return panelIntensity; } }
    public PanelIntensity enhance { get { return panelIntensity; } }
    public PanelFormation teamPanel { get { return PanelFormation; } }
    public PanelFormation team { get { return PanelFormation; } }
    public PanelMainPartner partnerPanel { get { return panelMainPartner; } }
    public PanelMainPartner partner { get { return panelMainPartner; } }
    // The line-up screen (which registers itself), the formation editor that it syncs, the line-up
    // that the editor fills and saves, and the tutorial's guide that moves on when a tween ends.
    public PanelFormationChange panelChangeFormation { get { return PanelFormationChange; } }
    /// <summary>
    /// One TeamManager is created along with this manager, and the three names below return that
    /// same instance. A change made through eventTeamManager is therefore also seen through
    /// normalTeamManager and panelGeneralList.
    /// </summary>
    public TeamManager teamManager = new TeamManager();
    public TeamManager normalTeamManager { get { return teamManager; } }
    public TeamManager eventTeamManager { get { return teamManager; } }
    public TeamManager panelGeneralList { get { return teamManager; } }
    public PanelTutorial activeGuide { get { return panelTutorial; } }
    // The partner detail popup's way back to the card list, and its lock request.
    public void showPanel(GameObject panel) { ShowPanel(panel); }
    /// <summary>
    /// The three index names return the card list object, its controller and the partner detail
    /// controller that InitPanels cached.
    /// </summary>
    public GameObject panelIndexCard { get { return PanelCardGO; } }
    public PanelMenuCardList indexCardSwitchContent { get { return PanelCardList; } }
    public PanelPartnerDetail panelIndexCardDetail { get { return panelPartnerDetail; } }
    // The copper shop, the tutorial that the copper popup moves on, and the end of a popup, after
    // which the current screen shows again.
    public PanelCopperShop PanelCopperShop { get { return panelCopperShop; } }
    // The screens that the tutorial points at and locks, and where it ends.
    public PanelMission Mission { get { return panelMission; } }
    /// <summary>
    /// Position and Team both return the formation controller; mainPanel returns the main partner
    /// object, which InitPanels may make the current panel.
    /// </summary>
    public PanelFormation Position { get { return PanelFormation; } }
    public PanelFormation Team { get { return PanelFormation; } }
    /// <summary>
    /// Returns the sacrifice field declared further down, which InitPanels never assigns.
    /// </summary>
    public PanelSacrifice Oblation { get { return sacrifice; } }
    public GameObject mainPanel { get { return panelMainPartnerGO; } }
    public GameObject dailyRewardPopupGO { get { return panelDayLoginRewardGO; } }
    /// <summary>
    /// Reads Main.currentPanel, the ShowPanel track, not currentUIPanel.
    /// </summary>
    public GameObject currentPanel { get { return Main.currentPanel; } }
    public PanelTutorial tutorialManager { get { return panelTutorial; } }
    public UIManager popupHideManager { get { return this; } }
    /// <summary>
    /// Activates the object stored in Main.currentPanel again and does nothing when none is stored;
    /// currentUIPanel plays no part.
    /// </summary>
    public void AllPopupHided()
    {
        if (Main.currentPanel != null)
        {
            Main.currentPanel.SetActive(true);
        }
    }
    public PanelCommission pointFCReturn { get { return panelCommission; } }
    /// <summary>
    /// RankingInfoLayer and RankingInfoLayerGO give the rank list controller and object, which
    /// InitPanels hides at start.
    /// </summary>
    public PanelRankList RankingInfoLayer { get { return panelRankList; } }
    public GameObject RankingInfoLayerGO { get { return panelRankListGO; } }
    // Screens that the scene does not hold: their lists can't be opened, and confirm passes them by.
    public PanelSacrifice sacrifice;
    public PanelSell sell;
    public PanelChangeCard changeCard;
    /// <summary>
    /// None of these is assigned in InitPanels, so the aliases below return them as left by
    /// whatever sets them, and null if nothing does.
    /// </summary>
    public PanelFormation arenaTeamSelect, arenaTeam, raidTeam, tournamentTeamPanel, pvpTeamPanel;
    public PanelSacrifice sacrificePanel { get { return sacrifice; } }
    public PanelSell sellPanel { get { return sell; } }
    public PanelChangeCard changeCardPanel { get { return changeCard; } }
    public PanelFormation arenaTeamPanel { get { return arenaTeam; } }
    // PvP: the team screen that a line-up over its cost opens, with its warning; the PvP screen,
    // whose strip of generals opens the card list and returns to it; the input, off while a
    // fight starts.
    public PanelFormation teamEditPanel { get { return PanelFormation; } }
    /// <summary>
    /// Finds TeamCostWarning as a direct child of the formation object on each read, and throws if
    /// that child is missing.
    /// </summary>
    public GameObject teamCostWarning { get { return PanelFormationGO.transform.Find("TeamCostWarning").gameObject; } }
    /// <summary>
    /// Starts true, and nothing in this class turns it off.
    /// </summary>
    public bool isInputEnabled = true;
    /// <summary>
    /// raidTeamPanel returns raidTeam, which InitPanels does not assign, whereas teamEditPanel
    /// returns the formation controller.
    /// </summary>
    public PanelFormation raidTeamPanel { get { return raidTeam; } }

    // Each screen that the card list returns to is shown again.
    public void ReturnToTeamPanel(MonoBehaviour panel) { SwitchPanel(panel.gameObject); }
    public void ReturnToEnhancePanel(MonoBehaviour panel) { SwitchPanel(panel.gameObject); }
    public void ReturnToSacrificePanel(MonoBehaviour panel) { SwitchPanel(panel.gameObject); }
    public void ReturnToSellPanel(MonoBehaviour panel) { SwitchPanel(panel.gameObject); }
    public void ReturnToChangeCardPanel(MonoBehaviour panel) { SwitchPanel(panel.gameObject); }
    public void ReturnToPartnerPanel(MonoBehaviour panel) { SwitchPanel(panel.gameObject); }
    public void ReturnToRaidTeamPanel(MonoBehaviour panel) { SwitchPanel(panel.gameObject); }
    /// <summary>
    /// ReturnToPreviousPanel behaves exactly like the named variants above; a null panel throws on
    /// panel.gameObject.
    /// </summary>
    public void ReturnToPreviousPanel(MonoBehaviour panel) { SwitchPanel(panel.gameObject); }

    /// <summary>
    /// Finds the holder, then for each panel copies the object, sets its starting active state,
    /// caches its controller and calls a few setup methods. It then picks the opening screen, sets
    /// init and sends an analytics event. The mail, friend and commission checks run right after
    /// their own controllers are cached, and the opening screen is chosen only after every panel is
    /// in place.
    /// </summary>
    public void InitPanels()
    {
        // Returns without doing any work on repeat calls once a full run has finished.
        if (init)
        {
            return;
        }

        // GameObject.Find returns only active objects, so the holder must be active under this
        // exact name; otherwise the method returns with init still false and a later call tries
        // again.
        GameObject temp = GameObject.Find("not found");
        if (temp == null)
            return;

        // A holder without AllUIPanelGO also leaves init false, so nothing below runs.
        AllUIPanelGO temp1 = temp.GetComponent<AllUIPanelGO>();
        if (temp1 == null)
            return;
        // The four root group objects are copied without changing their active state, and they get
        // no controller field.
        panelAllMainGO = temp1.panelAllMainGO;
        panelBattleGO = temp1.panelAllBattleGO;
        panelPopGO = temp1.panelAllPopGO;
        panelFunctionGO = temp1.panelFunctionGO;
        panelBlockerGO = temp1.panelBlockerGO;
        panelHorseLightGO = temp1.panelHorseLightGO;
        // The horse light object starts hidden, while the upper info bar below is switched on.
        panelHorseLightGO.SetActive(false);
        panelHorseLight = panelHorseLightGO.GetComponent<panelHorseLight>();

        panelMainPartnerGO = temp1.panelMainPartnerGO;
        // The main partner object keeps its scene state here; only the checks at the end of the
        // method may hide or show it.
        panelMainPartner = panelMainPartnerGO.GetComponent<PanelMainPartner>();

        panelUpperInfoGO = temp1.panelUpperInfoGO;
        panelUpperInfoGO.SetActive(true);
        panelUpperInfo = panelUpperInfoGO.GetComponent<PanelUpperInfo>();

        // From here each block follows the same pattern: copy the object from the holder, set a
        // starting active state, then cache its controller. A missing object throws and stops the
        // run before init is set.
        panelMainGO = temp1.panelMainGO;          //main
        panelMainGO.SetActive(false);
        panelMissionGO = temp1.panelMissionGO;    //mission
        panelMissionGO.SetActive(false);
        panelMission = panelMissionGO.GetComponent<PanelMission>();

        panelPKListGO = temp1.panelPKListGO;      //PK pannel
        panelPKListGO.SetActive(true);
        panelPKList = panelPKListGO.GetComponent<PanelPKMenu>();

        panelRankListGO = temp1.panelRankListGO;  //RankList panel
        panelRankListGO.SetActive(false);
        panelRankList = panelRankListGO.GetComponent<PanelRankList>();

        battleSceneGO = temp1.battleSceneGO;      //battle panel
        battleSceneGO.SetActive(false);
        // The battle scene starts hidden; the result screen getters above search under this
        // object.
        battleScene = battleSceneGO.GetComponent<BattleScene>();

        PanelChangeNameGO = temp1.PanelChangeNameGO;   //Change name
        PanelChangeNameGO.SetActive(true);
        PanelChangeName = PanelChangeNameGO.GetComponent<PanelChangeName>();
        // LoadScene is called only after the object is activated and its controller is cached.
        PanelChangeName.LoadScene();

        panelMailListGO = temp1.panelMailListGO;      //mailPanel
        panelMailListGO.SetActive(false);
        panelMailList = panelMailListGO.GetComponent<PanelMailMenu>();

        // Runs only with two or more mails: with a count of 2, _newMail is called, and with 1 or 0
        // it is skipped. The mail object is already inactive at this point.
        if (Main.gPlayer.ownerMail.Count > 1)
        {
            panelMailList._newMail();
        }

        panelFriendListGO = temp1.panelFriendListGO;   //FriendPanel
        panelFriendListGO.SetActive(true);
        panelFriendList = panelFriendListGO.GetComponent<PanelFriendMenu>();

        // Uses the same threshold as the mail check: the friend list is set up only when
        // Main.gPlayer holds two or more friends.
        if (Main.gPlayer.ownerFriendList.Count > 1)
        {
            panelFriendList._FirendListInit();
        }

        panelFriendDetailGO = temp1.panelFriendDetailGO;      //FriendDetail
        panelFriendDetailGO.SetActive(true);
        panelFriendDetail = panelFriendDetailGO.GetComponent<PanelFriendDetail>();

        PanelFormationGO = temp1.PanelFormationGO;            //Formation
        PanelFormationGO.SetActive(false);
        PanelFormation = PanelFormationGO.GetComponent<PanelFormation>();

        PanelFormationChangeGO = temp1.PanelFormationChangeGO;//FormationChange
        PanelFormationChangeGO.SetActive(true);
        PanelFormationChange = PanelFormationChangeGO.GetComponent<PanelFormationChange>();

        PanelCardGO = temp1.PanelCardGO;                      //Card
        PanelCardGO.SetActive(true);
        PanelCardList = PanelCardGO.GetComponent<PanelMenuCardList>();
        panelSortCardGO = temp1.panelSortCardGO;
        panelSortCardGO.SetActive(false);
        PanelSortCard = panelSortCardGO.GetComponent<PanelSortCard>();

        PanelMessageGO = temp1.PanelMessageGO;                //Message
        PanelMessageGO.SetActive(true);
        PanelMessage = temp1.PanelMessageGO.GetComponent<PanelMessage>();
        // The message object is shown and its close handler then runs once with string.Empty, so
        // the panel starts in whatever state that handler leaves.
        PanelMessage.Onclick_CloseBTN(string.Empty);

        panelIntensityGO = temp1.panelIntensityGO;           //intensity
        panelIntensityGO.SetActive(false);
        panelIntensity = temp1.panelIntensityGO.GetComponent<PanelIntensity>();

        panelMarketGO = temp1.panelMarketGO;                //Market
        panelMarketGO.SetActive(false);
        panelMarket = temp1.panelMarketGO.GetComponent<PanelMarket>();

        panelGuildGO = temp1.panelGuildGO;                //Guild
        panelGuildGO.SetActive(true);
        panelGuild = temp1.panelGuildGO.GetComponent<PanelGuild>();

        panelGuildCreateGO = temp1.panelGuildCreateGO;            //Guild
        panelGuildCreateGO.SetActive(false);
        panelGuildCreate = temp1.panelGuildCreateGO.GetComponent<PanelGuildCreate>();

        panelGuildIntroGO = temp1.panelGuildIntroGO;            //Guild
        panelGuildIntroGO.SetActive(true);
        panelGuildIntro = temp1.panelGuildIntroGO.GetComponent<PanelGuildIntro>();

        panelSystemSettingGO = temp1.panelSystemSettingGO;  // systemsetting
        panelSystemSettingGO.SetActive(true);
        panelSystemSetting = temp1.panelSystemSettingGO.GetComponent<PanelSystem>();

        panelGuildJoinRequestPopGO = temp1.panelGuildJoinRequestPopGO;      //JoinRequestPOP
        panelGuildJoinRequestPopGO.SetActive(true);
        panelGuildJoinRequestPop = temp1.panelGuildJoinRequestPopGO.GetComponent<PanelGuildJoinRequestPOP>();

        panelGuildJoinRequestSendGO = temp1.panelGuildJoinRequestSendGO;  //JoinRequestSend
        panelGuildJoinRequestSendGO.SetActive(true);
        panelGuildJoinRequestSend = temp1.panelGuildJoinRequestSendGO.GetComponent<PanelGuildJoinRequestSend>();

        panelGuildModifyAnnoGO = temp1.panelGuildModifyAnnoGO;       //Modify
        panelGuildModifyAnnoGO.SetActive(false);
        panelGuildModifyAnno = temp1.panelGuildModifyAnnoGO.GetComponent<PanelGuildModifyAnno>();

        panelGuildModifyDescGO = temp1.panelGuildModifyDescGO;    //GuildModifyDesc
        panelGuildModifyDescGO.SetActive(true);
        panelGuildModifyDesc = temp1.panelGuildModifyDescGO.GetComponent<PanelGuildModifyDesc>();

        panelGuildListGO = temp1.panelGuildListGO;                //Guild
        panelGuildListGO.SetActive(false);
        panelGuildList = temp1.panelGuildListGO.GetComponent<PanelGuildList>();

        panelGuildTargetListGO = temp1.panelGuildTargetListGO;       //guildTargetList
        panelGuildTargetListGO.SetActive(true);
        panelGuildTargetList = temp1.panelGuildTargetListGO.GetComponent<PanelGuildTargetList>();

        panelGuildConfirmWarGO = temp1.panelGuildConfirmWarGO;       //guildConfirmWar
        panelGuildConfirmWarGO.SetActive(false);
        panelGuildConfirmWar = temp1.panelGuildConfirmWarGO.GetComponent<PanelGuildConfirmWar>();

        panelGuildSelectGuardListGO = temp1.panelGuildSelectGuardListGO;  //GuildSelectGuardList
        panelGuildSelectGuardListGO.SetActive(true);
        panelGuildSelectGuardList = temp1.panelGuildSelectGuardListGO.GetComponent<PanelGuildSelectGuardList>();

        panelGuildBattleReportGO = temp1.panelGuildBattleReportGO;                //BattleReport
        panelGuildBattleReportGO.SetActive(true);
        panelGuildBattleReport = temp1.panelGuildBattleReportGO.GetComponent<PanelGuildBattleReport>();

        // The pop-up blocks from here through the dungeon point allocation set no active state, so
        // those objects keep whatever state the scene gave them.
        panelMarketPopUpGO = temp1.panelMarketPopUpGO; //pop-up
        panelMarketPopUp = temp1.panelMarketPopUpGO.GetComponent<PanelMarketPopUp>();

        panelCompositeGO = temp1.panelCompositeGO;     //composite
        panelComposite = temp1.panelCompositeGO.GetComponent<PanelComposite>();

        panelPartnerDetailPopup = temp1.panelPartnerDetailPopup;  //Partner
        panelPartnerDetail = temp1.panelPartnerDetailPopup.GetComponent<PanelPartnerDetail>();

        panelItemDetailPopup = temp1.panelItemDetailPopup;
        panelItemDetail = temp1.panelItemDetailPopup.GetComponent<PanelItemDetail>();//Item

        panelNoFoodGO = temp1.panelNoFoodGO;          // no food
        panelNoFood = temp1.panelNoFoodGO.GetComponent<PanelNoFood>();

        panelNoOrderGO = temp1.panelNoOrderGO;        // no order
        panelNoOrder = temp1.panelNoOrderGO.GetComponent<PanelNoOrder>();

        panelStopWarGO = temp1.panelStopWarGO;        // stop war
        panelStopWar = temp1.panelStopWarGO.GetComponent<PanelStopWar>();

        panelSpecResetGO = temp1.panelSpecResetGO;    // SpecReset
        panelSpecReset = temp1.panelSpecResetGO.GetComponent<PanelSpecReset>();

        panelPKPredictGO = temp1.panelPKPredictGO;    // PK predict
        panelPKPredict = temp1.panelPKPredictGO.GetComponent<PanelPKpredict>();

        panelPKResultGO = temp1.panelPKResultGO;      // PK result
        panelPKResult = temp1.panelPKResultGO.GetComponent<PanelPKResult>();

        panelMailContentGO = temp1.panelMailContentGO;      // mail content
        panelMailContent = temp1.panelMailContentGO.GetComponent<PanelMailContent>();

        panelNewMailGO = temp1.panelNewMailGO;              // new Mail
        panelNewMail = temp1.panelNewMailGO.GetComponent<PanelNewMail>();

        panelDayLoginRewardGO = temp1.panelDayLoginRewardGO;          // DayLogin
        panelDayLogin = temp1.panelDayLoginRewardGO.GetComponent<PanelDayLogin>();

        panelCardListRewardGO = temp1.panelCardListRewardGO;
        panelAlbum = temp1.panelCardListRewardGO.GetComponent<PanelAlbum>(); //Album

        panelBossListGO = temp1.panelBossListGO;
        panelBossList = temp1.panelBossListGO.GetComponent<PanelBossList>();  //BossList

        panelBossDetailGO = temp1.panelBossDetailGO;
        panelBossDetail = temp1.panelBossDetailGO.GetComponent<PanelBossDetail>();//BossDetail

        panelBossHelpGO = temp1.panelBossHelpGO;
        panelBossHelp = temp1.panelBossHelpGO.GetComponent<PanelBossHelp>();  //BossHelp

        panelInstrustionGO = temp1.panelInstrustionGO;
        panelInstrustion = temp1.panelInstrustionGO.GetComponent<PanelInstrustion>(); //Instrustion

        panelBreakFormationGO = temp1.panelBreakFormationGO;
        panelBreakFormation = temp1.panelBreakFormationGO.GetComponent<PanelBreakFormation>();

        panelDungeonGO = temp1.panelDungeonGO;
        panelDungeon = temp1.panelDungeonGO.GetComponent<PanelDungeon>();

        panelDungeonRewardListGO = temp1.panelDungeonRewardListGO;
        panelDungeonRewardList = temp1.panelDungeonRewardListGO.GetComponent<PanelDungeonRewardList>();

        panelDungeonPointAllocationGO = temp1.panelDungeonPointAllocationGO;
        panelDungeonPointAllocation = temp1.panelDungeonPointAllocationGO.GetComponent<PanelDungeonPointAllocation>();

        panelCountryWarGO = temp1.panelCountryWarGO;
        // The country war screen is hidden, while its boss detail below is left as the scene has
        // it.
        panelCountryWarGO.SetActive(false);
        panelCountryWar = temp1.panelCountryWarGO.GetComponent<PanelCountryWar>();

        panelCountryWarBossDetailGO = temp1.panelCountryWarBossDetailGO;
        panelCountryWarBossDetail = temp1.panelCountryWarBossDetailGO.GetComponent<PanelCountryWarBossDetail>();

        panelTutorialGO = temp1.panelTutorialGO;
        // The tutorial object's active state is not set before TutorialBeginning is called.
        panelTutorial = temp1.panelTutorialGO.GetComponent<PanelTutorial>();
         
		// TutorialBeginning runs before the panels after it are cached, so at that moment fields
		// such as panelCopperShop, panelCommission and panelGuildWar still hold whatever they held
		// before this run.
		panelTutorial.TutorialBeginning (); 
        panelCollectionSortCardGO = temp1.panelCollectionSortCardGO;
        panelCollectionSortCardGO.SetActive(true);
        panelCollectionSortCard = temp1.panelCollectionSortCardGO.GetComponent<PanelCollectionSortCard>();

        panelCopperShopGO = temp1.panelCopperShopGO;
        panelCopperShopGO.SetActive(true);
        panelCopperShop = temp1.panelCopperShopGO.GetComponent<PanelCopperShop>();

        panelTrainHouseGO = temp1.panelTrainHouseGO;
        panelTrainHouseGO.SetActive(false);
        panelTrainHouse = temp1.panelTrainHouseGO.GetComponent<PanelTrainHouse>();

        panelTournamentGO = temp1.panelTournamentGO;
        panelTournamentGO.SetActive(true);
        panelTournament = temp1.panelTournamentGO.GetComponent<PanelTournament>();

        panelTournamentPreMatchGO = temp1.panelTournamentPreMatchGO;
        panelTournamentPreMatchGO.SetActive(true);
        panelTournamentPreMatch = temp1.panelTournamentPreMatchGO.GetComponent<PanelTournamentPreMatch>();

        panelTournamentMainMatchGO = temp1.panelTournamentMainMatchGO;
        panelTournamentMainMatchGO.SetActive(false);
        panelTournamentMainMatch = temp1.panelTournamentMainMatchGO.GetComponent<PanelTournamentMainMatch>();

        panelTournamentBetGO = temp1.panelTournamentBetGO;
        panelTournamentBet = temp1.panelTournamentBetGO.GetComponent<PanelTournamentBet>();

        panelTournamentTeamViewFormationGO = temp1.panelTournamentTeamViewFormationGO;
        panelTournamentTeamViewFormation = temp1.panelTournamentTeamViewFormationGO.GetComponent<PanelViewFormation>();

        panelDailyMissionGO = temp1.panelDailyMissionGO;
        panelDailyMission = temp1.panelDailyMissionGO.GetComponent<PanelDailyMission>();

        // Any exception while reading the daily mission data is caught and ignored, so setup
        // carries on; the button is then left in its scene state, as it is when the check is
        // false.
        try{
			panelDailyMissionButtonGO = temp1.panelDailyMissionButtonGO;
			// The button is shown only when totalPoints exists and its missionPoints list has at
			// least one entry; with zero entries it is left untouched, not hidden.
			if (Main.gGlobal.dailyMissionInfo.totalPoints != null && Main.gGlobal.dailyMissionInfo.totalPoints.missionPoints.Count != 0)
        		panelDailyMissionButtonGO.SetActive(true);
		}
		catch{}
        panelIntensifyBreakThroughGO = temp1.panelIntensifyBreakThroughGO;       //BreakThrough
        panelIntensifyBreakThroughGO.SetActive(true);
        panelIntensifyBreakThrough = temp1.panelIntensifyBreakThroughGO.GetComponent<PanelIntensifyBreakThrough>();

        panelTrainHouseShortenHourGO = temp1.panelTrainHouseShortenHourGO;
        panelTrainHouseShortenHourGO.SetActive(false);
        panelTrainHouseShortenHour = temp1.panelTrainHouseShortenHourGO.GetComponent<PanelTrainHouseShortenHour>();

        panelTrainHouseSpecialTrainingGO = temp1.panelTrainHouseSpecialTrainingGO;
        panelTrainHouseSpecialTrainingGO.SetActive(false);
        panelTrainHouseSpecialTraining = temp1.panelTrainHouseSpecialTrainingGO.GetComponent<PanelTrainHouseSpecialTraining>();

        panelPreEnhanceGO = temp1.panelPreEnhanceGO;
        panelPreEnhanceGO.SetActive(true);
        panelPreEnhance = temp1.panelPreEnhanceGO.GetComponent<PanelPreEnhance>();

        panelEnchantGO = temp1.panelEnchantGO;
        panelEnchantGO.SetActive(false);
        panelEnchant = temp1.panelEnchantGO.GetComponent<PanelEnchant>();

        panelWebViewGO = temp1.panelWebViewGO;
        panelWebView = temp1.panelWebViewGO.GetComponent<PanelWebView>();

        panelPvPRankGO = temp1.panelPvPRankGO;
        panelPvPRankGO.SetActive(false);
        panelPvPRank = temp1.panelPvPRankGO.GetComponent<PanelPvPRank>();

        panelPvPRankUpGO = temp1.panelPvPRankUpGO;
        panelPvPRankUpGO.SetActive(true);
        panelPvPRankUp = temp1.panelPvPRankUpGO.GetComponent<PanelPvPRankUp>();

        panelPreBattleGO = temp1.panelPreBattleGO;
        panelPreBattleGO.SetActive(true);
        panelPreBattle = temp1.panelPreBattleGO.GetComponent<PanelPreBattle>();

        panelCommissionGO = temp1.panelCommissionGO;
        panelCommissionGO.SetActive(true);
        panelCommission = temp1.panelCommissionGO.GetComponent<PanelCommission>();

        panelCommissionSpeedUpGO = temp1.panelCommissionSpeedUpGO;
        panelCommissionSpeedUpGO.SetActive(true);
        panelCommissionSpeedUp = temp1.panelCommissionSpeedUpGO.GetComponent<PanelCommissionSpeedUp>();
        // Unity's bool test on a component is false for a null or destroyed object. The check goes
        // through Main.gUIManager rather than this object, and StateCheck runs before
        // CheckComplete(true).
        if (Main.gUIManager.panelCommission)
        {
            Main.gUIManager.panelCommission.StateCheck();
            Main.gUIManager.panelCommission.CheckComplete(true);
        }

        panelGuildWarGO = temp1.panelGuildWarGO;
        panelGuildWarGO.SetActive(false);
        // The guild war object starts hidden; guildWarPanelVisible reads and sets this same
        // object.
        panelGuildWar = panelGuildWarGO.GetComponent<PanelGuildWar>();

        panelGuildWarMainPopupGO = temp1.panelGuildWarMainPopupGO;
        panelGuildWarMainPopupGO.SetActive(true);
        panelGuildWarMainPopup = panelGuildWarMainPopupGO.GetComponent<PanelGuildWarMainPopup>();

        panelGuildWarTownItemGO = temp1.panelGuildWarTownItemGO;
        panelGuildWarTownItemGO.SetActive(true);
        panelGuildWarTownItem = panelGuildWarTownItemGO.GetComponent<PanelGuildWarTownItem>();

        panelCopperPopUpGO = temp1.panelCopperPopUpGO;
        panelCopperPopUp = temp1.panelCopperPopUpGO.GetComponent<PanelCopperPopUp>();

        panelSurveyGO = temp1.panelSurveyGO;
        // The survey controller is read from the field just set rather than from the holder, as in
        // the guild war blocks.
        panelSurvey = panelSurveyGO.GetComponent<PanelSurvey>();

        // For a campFlag of 2 or more, the day login object is hidden and Show then receives the
        // flag and both camp times; a flag of 0 or 1 skips this.
        if (Main.gPlayer.campFlag > 1)
        {
            Main.gUIManager.panelDayLoginRewardGO.SetActive(false);
            Main.gUIManager.panelDayLogin.Show(Main.gPlayer.campFlag, Main.gPlayer.campChangeTime, Main.gPlayer.campChangeRecoveryTime);
        }
        // The name change screen is refreshed, activated and shown only when roleInfo exists and
        // holds two or more entries.
        if (Main.gGlobal.roleInfo != null && Main.gGlobal.roleInfo.Count > 1)
        {
            PanelChangeName.Refresh();
            PanelChangeNameGO.SetActive(true);
            PanelChangeName.Show();
        }

        // Trace with loginTotalDays of 0 and no Main.currentPanel: the main partner object is
        // hidden here, then ShowPanel below activates it again and makes it current. If
        // Main.currentPanel is already set, the object stays hidden.
        if (Main.gPlayer.loginTotalDays == 0)
        {
            panelMainPartnerGO.SetActive(false);
        }
        // ShowPanel is used rather than SwitchPanel, so Main.currentPanel is set and
        // currentUIPanel stays as it was.
        if (Main.currentPanel == null)
        {
            ShowPanel(panelMainPartnerGO);
        }

        // Set before the analytics call, so an exception from tracking does not make a later call
        // redo the setup.
        init = true;
        
		string eventName = "MSG_GUILD_PAGE_WAR_PEACE_NEXT_RECOVERY";
		Dictionary<string, string> eventValue = new Dictionary<string, string>();
		// The single key carries the AppsFlyer id, and trackRichEvent sends it under the event
		// name above.
		eventValue.Add("MSG_DAY_LOGIN_DESC", AppsFlyer.getAppsFlyerId());
		AppsFlyer.trackRichEvent(eventName, eventValue);
    }
}
