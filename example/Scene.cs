/*
 * Builds in code the object tree of the game's first scene and registers the prefabs that
 * Resources.Load is to find. Build is the one entry point. It makes every root inactive and gives
 * each holder field of AllUIPanelGO a child of uiRoot with its panel component. It then sets up
 * Main and runs the per-screen builders, which read the static holder and shelf fields and store
 * prefabs in Resources.prefabs. Fill, driven by reflection over public fields, gives each unset
 * part a named child, so wiring done before a Fill call is kept. Several builders read objects
 * that earlier ones made, and roots are activated only at the end, so the call order in Build
 * matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The first scene, as Unity would load it: Main, the panel holder under the name that
// UIManager.InitPanels searches for, each panel object with its component and widgets, and the
// prefabs that Resources.Load finds.
public static class Scene
{
	// Each holder field of AllUIPanelGO and the panel component that its object carries.
	static readonly Dictionary<string, Type> panels = new Dictionary<string, Type>
	{
		{ "panelAllMainGO", null },
		{ "panelAllBattleGO", null },
		{ "panelAllPopGO", null },
		{ "panelFunctionGO", null },
		{ "panelBlockerGO", null },
		{ "panelHorseLightGO", typeof(panelHorseLight) },
		{ "panelMainPartnerGO", typeof(PanelMainPartner) },
		{ "panelUpperInfoGO", typeof(PanelUpperInfo) },
		{ "panelMainGO", null },
		{ "panelMissionGO", typeof(PanelMission) },
		{ "panelPKListGO", typeof(PanelPKMenu) },
		{ "panelRankListGO", typeof(PanelRankList) },
		{ "battleSceneGO", typeof(BattleScene) },
		{ "PanelChangeNameGO", typeof(PanelChangeName) },
		{ "panelMailListGO", typeof(PanelMailMenu) },
		{ "panelFriendListGO", typeof(PanelFriendMenu) },
		{ "panelFriendDetailGO", typeof(PanelFriendDetail) },
		{ "PanelFormationGO", typeof(PanelFormation) },
		{ "PanelFormationChangeGO", typeof(PanelFormationChange) },
		{ "PanelCardGO", typeof(PanelMenuCardList) },
		{ "panelSortCardGO", typeof(PanelSortCard) },
		{ "PanelMessageGO", typeof(PanelMessage) },
		{ "panelIntensityGO", typeof(PanelIntensity) },
		{ "panelMarketGO", typeof(PanelMarket) },
		{ "panelGuildGO", typeof(PanelGuild) },
		{ "panelGuildCreateGO", typeof(PanelGuildCreate) },
		{ "panelGuildIntroGO", typeof(PanelGuildIntro) },
		{ "panelSystemSettingGO", typeof(PanelSystem) },
		{ "panelGuildJoinRequestPopGO", typeof(PanelGuildJoinRequestPOP) },
		{ "panelGuildJoinRequestSendGO", typeof(PanelGuildJoinRequestSend) },
		{ "panelGuildModifyAnnoGO", typeof(PanelGuildModifyAnno) },
		{ "panelGuildModifyDescGO", typeof(PanelGuildModifyDesc) },
		{ "panelGuildListGO", typeof(PanelGuildList) },
		{ "panelGuildTargetListGO", typeof(PanelGuildTargetList) },
		{ "panelGuildConfirmWarGO", typeof(PanelGuildConfirmWar) },
		{ "panelGuildSelectGuardListGO", typeof(PanelGuildSelectGuardList) },
		{ "panelGuildBattleReportGO", typeof(PanelGuildBattleReport) },
		{ "panelMarketPopUpGO", typeof(PanelMarketPopUp) },
		{ "panelCompositeGO", typeof(PanelComposite) },
		{ "panelPartnerDetailPopup", typeof(PanelPartnerDetail) },
		{ "panelItemDetailPopup", typeof(PanelItemDetail) },
		{ "panelNoFoodGO", typeof(PanelNoFood) },
		{ "panelNoOrderGO", typeof(PanelNoOrder) },
		{ "panelStopWarGO", typeof(PanelStopWar) },
		{ "panelSpecResetGO", typeof(PanelSpecReset) },
		{ "panelPKPredictGO", typeof(PanelPKpredict) },
		{ "panelPKResultGO", typeof(PanelPKResult) },
		{ "panelMailContentGO", typeof(PanelMailContent) },
		{ "panelNewMailGO", typeof(PanelNewMail) },
		{ "panelDayLoginRewardGO", typeof(PanelDayLogin) },
		{ "panelCardListRewardGO", typeof(PanelAlbum) },
		{ "panelBossListGO", typeof(PanelBossList) },
		{ "panelBossDetailGO", typeof(PanelBossDetail) },
		{ "panelBossHelpGO", typeof(PanelBossHelp) },
		{ "panelInstrustionGO", typeof(PanelInstrustion) },
		{ "panelBreakFormationGO", typeof(PanelBreakFormation) },
		{ "panelDungeonGO", typeof(PanelDungeon) },
		{ "panelDungeonRewardListGO", typeof(PanelDungeonRewardList) },
		{ "panelDungeonPointAllocationGO", typeof(PanelDungeonPointAllocation) },
		{ "panelCountryWarGO", typeof(PanelCountryWar) },
		{ "panelCountryWarBossDetailGO", typeof(PanelCountryWarBossDetail) },
		{ "panelTutorialGO", typeof(PanelTutorial) },
		{ "panelCollectionSortCardGO", typeof(PanelCollectionSortCard) },
		{ "panelCopperShopGO", typeof(PanelCopperShop) },
		{ "panelTrainHouseGO", typeof(PanelTrainHouse) },
		{ "panelTournamentGO", typeof(PanelTournament) },
		{ "panelTournamentPreMatchGO", typeof(PanelTournamentPreMatch) },
		{ "panelTournamentMainMatchGO", typeof(PanelTournamentMainMatch) },
		{ "panelTournamentBetGO", typeof(PanelTournamentBet) },
		{ "panelTournamentTeamViewFormationGO", typeof(PanelViewFormation) },
		{ "panelDailyMissionGO", typeof(PanelDailyMission) },
		{ "panelDailyMissionButtonGO", null },
		{ "panelIntensifyBreakThroughGO", typeof(PanelIntensifyBreakThrough) },
		{ "panelTrainHouseShortenHourGO", typeof(PanelTrainHouseShortenHour) },
		{ "panelTrainHouseSpecialTrainingGO", typeof(PanelTrainHouseSpecialTraining) },
		{ "panelPreEnhanceGO", typeof(PanelPreEnhance) },
		{ "panelEnchantGO", typeof(PanelEnchant) },
		{ "panelWebViewGO", typeof(PanelWebView) },
		{ "panelPvPRankGO", typeof(PanelPvPRank) },
		{ "panelPvPRankUpGO", typeof(PanelPvPRankUp) },
		{ "panelPreBattleGO", typeof(PanelPreBattle) },
		{ "panelCommissionGO", typeof(PanelCommission) },
		{ "panelCommissionSpeedUpGO", typeof(PanelCommissionSpeedUp) },
		{ "panelGuildWarGO", typeof(PanelGuildWar) },
		{ "panelGuildWarMainPopupGO", typeof(PanelGuildWarMainPopup) },
		{ "panelGuildWarTownItemGO", typeof(PanelGuildWarTownItem) },
		{ "panelCopperPopUpGO", typeof(PanelCopperPopUp) },
		{ "panelSurveyGO", typeof(PanelSurvey) },
	};

	/// <summary>
	/// uiRoot parents every panel object; holderGO carries only the AllUIPanelGO component. Both
	/// are set by Build and read by the builders after it.
	/// </summary>
	public static GameObject uiRoot, holderGO;
	// The account that Main logs in with (the start's arguments may name another).
	public static string loginName = "hero", password = "secret";
	/// <summary>
	/// The one AllUIPanelGO in the scene. Its fields point at the panel objects, and every builder
	/// reaches its screen through them, so they are only usable after Build's first loop.
	/// </summary>
	public static AllUIPanelGO holder;

	/// <summary>
	/// Builds the whole scene. It must run before anything reads holder, uiRoot or
	/// Resources.prefabs. Every root it makes stays inactive until the final loop, so no component
	/// added along the way wakes early.
	/// </summary>
	public static void Build()
	{
		PlayerLoop.Reset();
		// Main comes last, so its Start (the wiring and the log-in) runs after the holder's.
		uiRoot = Root("UI Root");
		// The holder gets a root of its own rather than a place under uiRoot, and it keeps the
		// exact name it is given here.
		holderGO = Root("not found");
		// Added while holderGO is still inactive, so this component wakes together with the rest
		// in the final activation loop.
		holder = holderGO.AddComponent<AllUIPanelGO>();
		// For each entry a child of uiRoot is named after the key, given the listed component
		// (none when the value is null) and a Title label, and stored in the holder field of the
		// same name. GetField returns null when no public field has that exact name, and SetValue
		// on null then throws, so every key must match a field of AllUIPanelGO letter for letter.
		foreach (KeyValuePair<string, Type> panel in panels)
		{
			GameObject go = Child(uiRoot, panel.Key);
			if (panel.Value != null)
			{
				go.AddComponent(panel.Value);
			}
			Label(go, "Title", panel.Key);
			typeof(AllUIPanelGO).GetField(panel.Key).SetValue(holder, go);
		}
		GameObject mainGO = Root("Main");
		// The waiting panel gets its label while it is still active and is then hidden, so Main
		// starts with the panel closed but fully wired.
		GameObject waiting = Child(mainGO, "WaitingPanel");
		Main main = mainGO.AddComponent<Main>();
		main.waitingPanel = waiting;
		main.soundSource = mainGO.AddComponent<AudioSource>();
		main.waitingLabel = Label(waiting, "Message", "");
		waiting.SetActive(false);
		// Main takes the static account, so setting Scene.loginName or Scene.password before Build
		// changes the log-in that Main's Start performs.
		main.loginName = loginName;
		main.password = password;
		main.popup = Popup(mainGO);
		// startLoginWindow must be set before RegisterPanel, which reads it from main to place the
		// register panel inside it.
		main.startLoginWindow = Child(mainGO, "LoginWindow");
		RegisterPanel(main);

		// Wire writes through holder's fields, so it can only run after the panel loop above has
		// filled them.
		Wire();
		// The shelf must exist before the first Prefab call, because Prefab parents every prefab
		// under shelf.transform. It is made with Root and left out of the final loop, so it never
		// becomes active.
		shelf = Root("Prefabs");
		GameObject unit = Prefab("UnitInfoPanel");
		Fill(unit.AddComponent<UnitInfoPanel>());
		// Both keys point to the same object. Battle later fetches it through the ".png" key and
		// adds the army atlas to it, so this line must run before Battle.
		Resources.prefabs[".png"] = Resources.prefabs["Prefab/UI/UnitInfoPanel"] = unit;
		Survey();
		// CardList must run before Enhance, which finds the MainCard child and the main card tile
		// that CardList makes on the enhance panel.
		CardList();
		Partners();
		Details();
		Shops();
		Tutorial();
		Rankings();
		Enhance();
		Commissions(main);
		Guild();
		// GuildWar must run before Battle. It sets BattleScene.amryfilesPrefix, and Battle loops
		// over that array to name the atlas sprites.
		GuildWar();
		Battle();
		Pvp();
		// Extras activates the camera itself and returns its own root, which joins the others in
		// the activation loop below.
		GameObject extras = Extras();
		// The roots wake in this order: panels first, then the holder, then Main, then the extra
		// scripts. This is the order the comment at the top of Build relies on for Main's Start.
		foreach (GameObject root in new[] { uiRoot, holderGO, mainGO, extras })
		{
			root.SetActive(true);
		}
	}

	// The serialized fields that the scene sets on the panels' components.
	static void Wire()
	{
		// Each line hands a panel component a child or label that it reads by field. These fields
		// are set directly because the panels are not passed through Fill.
		holder.battleSceneGO.GetComponent<BattleScene>().panelBattle = Child(holder.battleSceneGO, "PanelBattle");
		holder.panelMailListGO.GetComponent<PanelMailMenu>().newMailMark = Label(holder.panelMailListGO, "NewMail", "New mail").gameObject;
		// The new-mail mark is looked up again by its child name and hidden, so the mail menu
		// starts with no mark showing.
		holder.panelMailListGO.transform.Find("NewMail").gameObject.SetActive(false);
		holder.panelFriendListGO.GetComponent<PanelFriendMenu>().friendListLabel = Label(holder.panelFriendListGO, "Friends", "");
		holder.panelDailyMissionButtonGO.SetActive(false);
		PanelUpperInfo upper = holder.panelUpperInfoGO.GetComponent<PanelUpperInfo>();
		upper.nameLabel = Label(holder.panelUpperInfoGO, "Name", "");
		upper.levelLabel = Label(holder.panelUpperInfoGO, "Level", "");
		upper.goldLabel = Label(holder.panelUpperInfoGO, "Gold", "");
		// The system panel's checkboxes, views and labels are built by SystemPanel on the holder's
		// settings object.
		SystemPanel(holder.panelSystemSettingGO);
	}

	// The camera, and the scripts that Unity's scenes hold on their own: the texture test, the
	// waving flag, the chapter-complete animation, the hidden-object level and the storage
	// permission, on the Android player.
	static GameObject Extras()
	{
		// Set before any of the extra scripts is created, so they already see the Android platform
		// when the extras root wakes at the end of Build.
		Application.platform = RuntimePlatform.Android;
		GameObject camera = Root("Main Camera");
		camera.tag = "MainCamera";
		// Only the orthographic size is set; the camera object is tagged MainCamera and, unlike
		// every other root, activated at once.
		camera.AddComponent<Camera>().orthographicSize = 900;
		camera.SetActive(true);
		GameObject extras = Root("Extras");
		texture1 texture = Child(extras, "Texture1").AddComponent<texture1>();
		texture.Icon1 = Child(texture.gameObject, "Icon1").AddComponent<UI2DSprite>();
		texture.Icon2 = Child(texture.gameObject, "Icon2").AddComponent<UI2DSprite>();
		FlagAnimationPlay flag = Child(extras, "Flag").AddComponent<FlagAnimationPlay>();
		flag.Flag = Child(flag.gameObject, "FlagSprite").AddComponent<UISlicedSprite>();
		flag.Flag.spriteName = "flag_0001";
		PanelChapterCompleteAnim complete = Child(extras, "PanelChapterCompleteAnim").AddComponent<PanelChapterCompleteAnim>();
		// The share button is made and then hidden, so the chapter-complete animation starts
		// without it.
		complete.shareButtonGO = Label(complete.gameObject, "Share", "Share").gameObject;
		complete.shareButtonGO.SetActive(false);
		HogController hog = Child(extras, "HogController").AddComponent<HogController>();
		// The hidden-object controller gets two thing buttons, each with its own item list. The
		// second has two images, and its second image uses only the defaults for xPos and yPos.
		hog.copy.thingInfos = new[] {
			new ItemButton { name = "Lamp", type = ITEM_TYPE.Custom, price = CURRENCY.Gem, items = new[] { new Item { name = "lamp.png", xPos = 10, yPos = 20, state = CURRENCY.Hotspot } } },
			new ItemButton { name = "Key", component = "query inventiory", items = new[] { new Item { name = "key.png", xPos = -30, yPos = 5, state = CURRENCY.Obscured }, new Item { name = "key_shadow.png", state = CURRENCY.Custom } } },
		};
		GameObject permissions = Child(extras, "Permissions");
		permissions.AddComponent<NewBehaviourScript>();
		permissions.AddComponent<AndroidPermissionsUsageExample>();
		// Both buttons target the permissions object itself, so the named method is looked for on
		// the components it carries.
		Button(permissions, "Grant", permissions, "OnGrantButtonPress");
		Button(permissions, "Browse", permissions, "OnBrowseGalleryButtonPress");
		return extras;
	}

	// The survey: its panel, closed until the badge on the upper bar opens it, and the question and
	// answer rows that it builds.
	static void Survey()
	{
		// The survey panel takes its tweens and hide script as components on its own object. Its
		// first page (FirstHome) holds the header, info, reward, icon and start button, and the
		// next, past and submit buttons sit in SecondDrag under a UIPanel.
		GameObject go = holder.panelSurveyGO;
		PanelSurvey survey = go.GetComponent<PanelSurvey>();
		survey.tweenPosition = go.AddComponent<TweenPosition>();
		survey.tweenAlpha = go.AddComponent<TweenAlpha>();
		survey.hideScript = go.AddComponent<HidePopup>();
		survey.FirstHome = Child(go, "FirstHome");
		survey.labelHeader = Label(survey.FirstHome, "Header", "");
		survey.labelInfo = Label(survey.FirstHome, "Info", "");
		survey.labelReward = Label(survey.FirstHome, "Reward", "");
		survey.iconTextureA = Child(survey.FirstHome, "Icon").AddComponent<UITexture>();
		survey.buttonStart = Label(survey.FirstHome, "Start", "Start").gameObject.AddComponent<GOButton>();
		survey.SecondDrag = Child(go, "SecondDrag");
		survey.SecondDrag.AddComponent<UIPanel>();
		survey.SecondButton = Child(go, "SecondButton");
		survey.buttonNext = Label(survey.SecondDrag, "Next", "Next").gameObject.AddComponent<GOButton>();
		survey.buttonPast = Label(survey.SecondDrag, "Past", "Past").gameObject.AddComponent<GOButton>();
		survey.buttonSubmit = Label(survey.SecondDrag, "Submit", "Submit").gameObject.AddComponent<GOButton>();
		// The panel is hidden once its parts exist; the upper bar's badge, wired at the end of
		// this method, is what shows it.
		go.SetActive(false);
		// The components passed to the constructor exist from the start, so GetComponent on the
		// next lines finds the UIDragObject (and, for the answer row, the UICheckbox) without
		// adding a second one.
		GameObject row = Prefab("SurveyQ", typeof(BoxCollider), typeof(UIDragObject));
		SurveyQ question = row.AddComponent<SurveyQ>();
		question.ownDrag = row.GetComponent<UIDragObject>();
		question.SurveyDescription = Label(row, "Question", "");
		Resources.prefabs["Prefab/UI/SurveyQ"] = row;
		row = Prefab("SurveyA", typeof(BoxCollider), typeof(UIDragObject), typeof(UICheckbox));
		SurveyA answer = row.AddComponent<SurveyA>();
		answer.ownDrag = row.GetComponent<UIDragObject>();
		answer.ClickCheck = row.GetComponent<UICheckbox>();
		answer.CheckMarkBG = Child(row, "Box").AddComponent<UISprite>();
		// One sprite serves both as the answer's CheckMark and as the checkbox's checkSprite, so
		// the checkbox's state and the visible mark are the same object. It starts disabled,
		// meaning unchecked.
		answer.CheckMark = answer.ClickCheck.checkSprite = Child(row, "Check").AddComponent<UISprite>();
		answer.CheckMark.enabled = false;
		answer.SurveyDescription = Label(row, "Answer", "");
		// Input already gives the field a Text label; the Caption label is a second label under
		// the same input object, stored as AnswerField.
		answer.LongAnswerField = Input(row, "Text");
		answer.AnswerField = Label(answer.LongAnswerField.gameObject, "Caption", "");
		Resources.prefabs["Prefab/UI/SurveyA"] = row;
		IndicatorSurvey indicator = Child(holder.panelUpperInfoGO, "Survey").AddComponent<IndicatorSurvey>();
		indicator.indicatorGO = Label(indicator.gameObject, "Badge", "Survey").gameObject;
		// The badge activates the survey panel when pressed, which is how the hidden panel opens.
		indicator.indicatorGO.AddComponent<UIButtonActivate>().target = go;
	}

	// The card list with its grid, buttons and card tile; the enhance screen with the main card
	// that opens the list; the detail popups.
	static void CardList()
	{
		GameObject go = holder.PanelCardGO;
		PanelMenuCardList list = go.GetComponent<PanelMenuCardList>();
		// Each name must be a public field of PanelMenuCardList of type GameObject. GetField
		// returns null otherwise, and SetValue then throws.
		foreach (string name in new[] { "CheckAllCardBtn", "setAlbum", "setSelect", "setCard", "setNum", "setSort", "setTag", "setCollectionSort" })
		{
			typeof(PanelMenuCardList).GetField(name).SetValue(list, Child(go, name));
		}
		list.sortLabel = Label(list.setSort, "Sort", "");
		// The Open button activates the sort panel, which SortMenu, called next, builds and hides.
		Label(list.setSort, "Open", "Sort").gameObject.AddComponent<UIButtonActivate>().target = holder.panelSortCardGO;
		SortMenu();
		list.gridElementsGO = Child(go, "Grid");
		list.gridElements = list.gridElementsGO.AddComponent<UIGrid>();
		// The grid carries both the UIGrid and the SelectCardDrag, whose gridObject points back at
		// the grid itself.
		list.selectCardDrag = list.gridElementsGO.AddComponent<SelectCardDrag>();
		list.selectCardDrag.gridObject = list.gridElementsGO;
		// Only the first button has isConfirm set true; the Cancel button keeps the component's
		// default.
		Label(go, "Confirm", "Confirm").gameObject.AddComponent<ButtonCardListConfirmOrCancel>().isConfirm = true;
		Label(go, "Cancel", "Cancel").gameObject.AddComponent<ButtonCardListConfirmOrCancel>();
		// Card builds a full card tile on the shelf; registering it makes it the prefab that
		// Resources.prefabs gives back for this key.
		Resources.prefabs["MSG_GUILDWAR_TOWNITEM_HEADER"] = Card("Card").gameObject;

		GameObject enhance = holder.panelIntensityGO;
		// MainCard is found by this exact name in Enhance, so renaming it here breaks that lookup.
		GameObject mainGrid = Child(enhance, "MainCard");
		SelectCardDrag drag = mainGrid.AddComponent<SelectCardDrag>();
		drag.gridObject = mainGrid;
		// menuType 1 marks this drag as the enhance screen's, while the card list's drag keeps the
		// default.
		drag.menuType = 1;
		SingleCard main = Card("Card");
		// The tile is made on the shelf by Card and then moved under MainCard with
		// worldPositionStays false. It is therefore a live scene object, not a prefab. Its
		// UIForwardEvents (added by Card) now sends its events to the grid.
		main.transform.SetParent(mainGrid.transform, false);
		main.GetComponent<UIForwardEvents>().target = mainGrid;
		enhance.GetComponent<PanelIntensity>().mainCard = main;
		// Both detail popups start closed; Partners later adds the partner detail's parts to it
		// while it is hidden.
		holder.panelPartnerDetailPopup.SetActive(false);
		holder.panelItemDetailPopup.SetActive(false);
	}

	// The main screen's three line-ups with the buttons of their views, the formation editor that
	// the views sync (its formation buttons, its portraits that drag, its confirm), and the partner
	// detail popup: its tabs, its lock, its close, its SS card's effects and their blank art.
	static void Partners()
	{
		GameObject go = holder.panelMainPartnerGO;
		PanelMainPartner partners = go.GetComponent<PanelMainPartner>();
		partners.TeamMain = Child(go, "TeamMain").transform;
		partners.TeamB = Child(go, "TeamB").transform;
		partners.TeamC = Child(go, "TeamC").transform;
		// The three team transforms are set first; Fill only creates children for part fields that
		// are still empty, so it adds the remaining parts.
		Fill(partners);
		// Each view button carries a name and calls a method of the same name on the panel object,
		// for example ShowSpringFormation.
		foreach (string view in new[] { "ShowMainFormation", "ShowSpringFormation", "ShowSecondFormation", "ShowInfoFormation" })
		{
			Button(go, view, go, view);
		}

		GameObject editorGO = holder.PanelFormationChangeGO;
		PanelFormationChange editor = editorGO.GetComponent<PanelFormationChange>();
		editor.cfBtns = new ChangeFormationButton[3];
		// Three buttons, labelled Formation 1 to Formation 3, fill the cfBtns array made just
		// above.
		for (int i = 0; i < editor.cfBtns.Length; i++)
		{
			editor.cfBtns[i] = Label(editorGO, "Formation" + (i + 1), "Formation " + (i + 1)).gameObject.AddComponent<ChangeFormationButton>();
		}
		// Button returns the button's object, which also gets a UIButton so the confirm can be
		// styled as well as send OnConfirm.
		editor.buttonConfirm = Button(editorGO, "Confirm", editorGO, "OnConfirm").AddComponent<UIButton>();
		// Fill creates charImgPanel, tweenPanel and blackPanel here if they are empty. The loop
		// and tween lines below read them, so they must come after this call.
		Fill(editor);
		// Each character panel can be dragged, because its UIDragObject moves the panel's own
		// transform, and it carries the ChangeFormationDragItem that handles the drop.
		foreach (UIPanel panel in editor.charImgPanel)
		{
			panel.gameObject.AddComponent<ChangeFormationDragItem>();
			panel.gameObject.AddComponent<UIDragObject>().target = panel.transform;
		}
		editor.tweenPanel.AddComponent<TweenPosition>();
		editor.blackPanel.AddComponent<TweenAlpha>();

		GameObject detailGO = holder.panelPartnerDetailPopup;
		PanelPartnerDetail detail = detailGO.GetComponent<PanelPartnerDetail>();
		detail.hideScript = detailGO.AddComponent<HidePopup>();
		// Fill supplies PanelSSCard, panelStrengthInfoGO and checkboxLock, which the next lines
		// build on, so this call must come first.
		Fill(detail);
		detail.SSCardViewExpandAnim = detail.PanelSSCard.AddComponent<SSCardViewExpandAnim>();
		// The SS card animation starts with empty effect-id and effect lists rather than null, and
		// its parentPanel is the SS card panel it sits on.
		detail.SSCardViewExpandAnim.CardEffectID = new List<uint>();
		detail.SSCardViewExpandAnim.effect = new List<GameObject>();
		detail.SSCardViewExpandAnim.parentPanel = detail.PanelSSCard;
		detail.panelStrengthInfo = detail.panelStrengthInfoGO.AddComponent<PanelStrengthInfo>();
		// Three stone labels, in the order strength, intelligence, arms, make up stoneLabels.
		detail.panelStrengthInfo.stoneLabels = new[] { Label(detail.panelStrengthInfoGO, "StrStone", ""), Label(detail.panelStrengthInfoGO, "IntStone", ""), Label(detail.panelStrengthInfoGO, "ArmsStone", "") };
		// The lock checkbox also sends OnSafeLockCardCB to the popup object when pressed.
		UIButtonMessage lockButton = detail.checkboxLock.gameObject.AddComponent<UIButtonMessage>();
		lockButton.target = detailGO;
		lockButton.functionName = "OnSafeLockCardCB";
		Button(detailGO, "Close", detailGO, "onButtonHideMyselfOnly");
		// Two effect prefabs go on the shelf under the keys that the partner detail's effects
		// load.
		Resources.prefabs["MSG_PVP_RESULT_8"] = Prefab("Effect1");
		Resources.prefabs["Prefab/Effect/effect007_healP"] = Prefab("Effect7");
	}

	// The player detail, closed until the upper bar's name opens it; the friend detail with its
	// buttons, its open tweens and its close; the name panel with its inputs, its carousel that
	// drags and its confirm.
	static void Details()
	{
		// Unlike the holder's panels, the player detail is an extra child of uiRoot, found by no
		// holder field. It is filled, hidden, and opened by the upper bar's Detail label.
		GameObject go = Child(uiRoot, "PanelPlayerDetail");
		Fill(go.AddComponent<PanelPlayerDetail>());
		go.SetActive(false);
		Label(holder.panelUpperInfoGO, "Detail", "Detail").gameObject.AddComponent<UIButtonActivate>().target = go;

		GameObject friendGO = holder.panelFriendDetailGO;
		PanelFriendDetail friend = friendGO.GetComponent<PanelFriendDetail>();
		// The four friend action buttons are set before Fill. Their types are not parts, so Fill
		// would not make them.
		friend.deleteFriendButton = Label(friendGO, "Delete", "Delete").gameObject.AddComponent<ButtonDeleteFriend>();
		friend.sendFriendMailButton = Label(friendGO, "Mail", "Mail").gameObject.AddComponent<ButtonSendFriendMail>();
		friend.fightWithFriendButton = Label(friendGO, "Fight", "Fight").gameObject.AddComponent<ButtonFightWithFriend>();
		friend.PvPWithFriendButton = Label(friendGO, "PvP", "PvP").gameObject.AddComponent<ButtonPvPWithFriend>();
		friend.hideScript = friendGO.AddComponent<HidePopup>();
		Fill(friend);
		// tweenPanel and blackPanel come from Fill just above, which names them after their
		// fields.
		friend.tweenPanel.AddComponent<TweenPosition>();
		friend.blackPanel.AddComponent<TweenAlpha>();
		Button(friendGO, "Close", friendGO, "closeSelf");

		GameObject nameGO = holder.PanelChangeNameGO;
		PanelChangeName name = nameGO.GetComponent<PanelChangeName>();
		name.nameInput = Input(nameGO, "NameInput");
		name.inviteCodeInput = Input(nameGO, "InviteCodeInput");
		Fill(name);
		// objectGrid comes from Fill. A cell width of 200 spaces the carousel's items, and the
		// UIDragObject moves the grid's transform when it is dragged.
		name.objectGrid.cellWidth = 200;
		name.objectGrid.gameObject.AddComponent<UIDragObject>().target = name.objectGrid.transform;
		Button(nameGO, "Confirm", nameGO, "OnConfirm");
	}

	// The copper shop, opened on its buy tab by the main screen's button (its tile),
	// and its buy popup; the market popup and a charge-shop card, each a child named after its
	// fields.
	static void Shops()
	{
		GameObject go = holder.panelCopperShopGO;
		PanelCopperShop shop = go.GetComponent<PanelCopperShop>();
		Fill(shop);
		// grid is a UIGrid made by Fill; maxPerLine 1 puts one tile on each line.
		shop.grid.maxPerLine = 1;
		go.SetActive(false);
		// The main screen's Shop label carries two handlers. UIButtonActivate shows the shop, and
		// UIButtonMessage calls OnClickButtonBuy on it, so one press opens the shop on its buy
		// tab.
		GameObject open = Label(holder.panelMainPartnerGO, "Shop", "Shop").gameObject;
		open.AddComponent<UIButtonActivate>().target = go;
		UIButtonMessage buyTab = open.AddComponent<UIButtonMessage>();
		buyTab.target = go;
		buyTab.functionName = "OnClickButtonBuy";
		// The tile prefab is given its collider at construction, then filled, and stored under the
		// path the shop loads it by.
		GameObject tile = Prefab("CopperShopItemBox2", typeof(BoxCollider));
		Fill(tile.AddComponent<CopperShopItemBox2>());
		Resources.prefabs["2DGUI/CopperShopItemBox2"] = tile;

		GameObject popupGO = holder.panelCopperPopUpGO;
		PanelCopperPopUp popup = popupGO.GetComponent<PanelCopperPopUp>();
		popup.hideScript = popupGO.AddComponent<HidePopup>();
		// The confirm button gets a BoxCollider stored as BuyButtonBox, so the popup can reach the
		// collider that takes the presses directly.
		popup.confirmBuy = Label(popupGO, "Confirm", "Confirm").gameObject.AddComponent<ButtonMarketConfirmBuy>();
		popup.BuyButtonBox = popup.confirmBuy.gameObject.AddComponent<BoxCollider>();
		Fill(popup);
		popup.tweenPanel.AddComponent<TweenPosition>();
		popup.blackPanel.AddComponent<TweenAlpha>();
		popupGO.SetActive(false);

		// The market popup is built like the copper popup: a hide script, a confirm, tweens on the
		// parts Fill made, and hidden at the end.
		GameObject marketGO = holder.panelMarketPopUpGO;
		PanelMarketPopUp market = marketGO.GetComponent<PanelMarketPopUp>();
		market.hideScript = marketGO.AddComponent<HidePopup>();
		market.confirmBuy = Label(marketGO, "Confirm", "Confirm").gameObject.AddComponent<ButtonMarketConfirmBuy>();
		Fill(market);
		market.tweenPanel.AddComponent<TweenPosition>();
		market.blackPanel.AddComponent<TweenAlpha>();
		marketGO.SetActive(false);
	}

	// The tutorial, closed until a player in it logs in: its hint pages, each a button that the
	// player follows (the step's target), the blocker and the instruction popups.
	static void Tutorial()
	{
		GameObject go = holder.panelTutorialGO;
		PanelTutorial tutorial = go.GetComponent<PanelTutorial>();
		// Fill creates tutorials as eight pages named tutorials0 to tutorials7 unless the array
		// already had a length. The hint text below depends on that naming.
		Fill(tutorial);
		foreach (GameObject page in tutorial.tutorials)
		{
			// The page number is cut from the name Fill gave the page: tutorials3 loses its first
			// nine characters and becomes Hint 3.
			Label(page, "Hint", "Hint " + page.name.Substring("tutorials".Length));
			// Pressing the page itself sends NextTutorial to the tutorial panel, so any press
			// moves the tutorial on.
			UIButtonMessage next = page.AddComponent<UIButtonMessage>();
			next.target = go;
			next.functionName = "NextTutorial";
			// Each page gets Action and Confirm buttons, which call HandleTutorialAction and
			// HandleTutorialConfirm on the panel.
			foreach (string button in new[] { "Action", "Confirm" })
			{
				UIButtonMessage handle = Label(page, button, button).gameObject.AddComponent<UIButtonMessage>();
				handle.target = go;
				handle.functionName = "HandleTutorial" + button;
			}
			page.SetActive(false);
		}
		// The blocker and every instruction popup start hidden; they exist only once Fill has run
		// above.
		tutorial.blockerGO.SetActive(false);
		foreach (GameObject popup in tutorial.InstructionPanel)
		{
			popup.SetActive(false);
		}
		go.SetActive(false);
	}

	// The enhance screens: the enhance screen with its card buttons, result popup and bar, the
	// break-through and enchant screens, each with a card tile, and the battle menu whose tabs open
	// them. Every other part is a child named after its field.
	static void Enhance()
	{
		GameObject go = holder.panelIntensityGO;
		PanelIntensity enhance = go.GetComponent<PanelIntensity>();
		// Transform.Find returns null when CardList has not made MainCard, and reading gameObject
		// would then throw. This is why CardList runs earlier in Build.
		enhance.gridObjectGO = go.transform.Find("MainCard").gameObject;
		enhance.dragObject = enhance.gridObjectGO.GetComponent<SelectCardDrag>();
		// mainCard was set in CardList, so its object is already known here.
		enhance.mainCardGO = enhance.mainCard.gameObject;
		enhance.resultPanel = Child(go, "Result").AddComponent<PanelIntensityResult>();
		// The result panel's main card is set before Fill so that Fill leaves it alone and fills
		// only the rest.
		enhance.resultPanel.mainCard = Tile(enhance.resultPanel.gameObject);
		Fill(enhance.resultPanel);
		enhance.resultPanel.gameObject.SetActive(false);
		enhance.intensifyAnim = Child(go, "Anim").AddComponent<PanelIntensifyAnim>();
		enhance.intensifyAnim.intensifyTween = Child(enhance.intensifyAnim.gameObject, "Tween").AddComponent<TweenScale>();
		enhance.intensifyAnim.levelUpGO = Child(enhance.intensifyAnim.gameObject, "LevelUp");
		// The tween child and the level-up object each get a position and an alpha tween. The
		// level-up object is then hidden until the animation shows it.
		foreach (GameObject tweened in new[] { enhance.intensifyAnim.intensifyTween.gameObject, enhance.intensifyAnim.levelUpGO })
		{
			tweened.AddComponent<TweenPosition>();
			tweened.AddComponent<TweenAlpha>();
		}
		enhance.intensifyAnim.levelUpGO.SetActive(false);
		Fill(enhance.intensifyAnim);
		// Fill on the enhance panel runs after the explicit fields above, so it only adds children
		// for the parts still empty.
		Fill(enhance);
		Button(go, "Decision", go, "OnDecisionButtonPress");
		GameObject buttons = Child(go, "CardButtons");
		buttons.AddComponent<buttonSelectIntensifyBreakThroughUpgradeCard>();
		// Each card button calls OnClick followed by its name on the CardButtons object, for
		// example OnClickPartnerCard.
		foreach (string name in new[] { "EnchantCard", "AttackItem", "PartnerCard", "TreasureItem" })
		{
			Button(buttons, name, buttons, "OnClick" + name);
		}

		// The break-through screen gets a card tile as its main card before Fill; the enchant
		// screen is only filled.
		PanelIntensifyBreakThrough breakThrough = holder.panelIntensifyBreakThroughGO.GetComponent<PanelIntensifyBreakThrough>();
		breakThrough.mainCard = Tile(breakThrough.gameObject);
		breakThrough.mainCardGO = breakThrough.mainCard.gameObject;
		Fill(breakThrough);
		Fill(holder.panelEnchantGO.GetComponent<PanelEnchant>());

		GameObject menu = Child(uiRoot, "BattleMenu");
		BattlePanelScript tabs = menu.AddComponent<BattlePanelScript>();
		tabs.BS = holder.battleSceneGO.GetComponent<BattleScene>();
		tabs.panelIntensity = enhance;
		tabs.panelIntensifyBreakthrough = breakThrough;
		tabs.panelEnchant = holder.panelEnchantGO.GetComponent<PanelEnchant>();
		tabs.btnPort = go;
		tabs.btnPanelIntensifyBreakthrough = breakThrough.gameObject;
		tabs.btnPanelEnchant = holder.panelEnchantGO;
		// Each tab is named after its screen's object, which is the screen's holder key (for
		// example panelIntensityGO). It passes that screen as its parameter to OnBtnMenuSwitch, so
		// one handler serves all three tabs.
		foreach (GameObject screen in new[] { tabs.btnPort, tabs.btnPanelIntensifyBreakthrough, tabs.btnPanelEnchant })
		{
			Button(menu, screen.name, menu, "OnBtnMenuSwitch").GetComponent<UIButtonMessage>().parameter = screen;
		}
		// Fill runs last here, so the tab panel's screen and script fields set above are kept.
		Fill(tabs);
	}

	// The commission page, closed until its button (on the main screen) opens it: four slots (each
	// running, open or closed), the chapter list that an open slot shows, the standby with the
	// chosen cards; the prefabs of a chapter's row, a commission's row and the start and end
	// banner; the speed-up popup; the finished count on the upper bar; the update handler.
	static void Commissions(Main main)
	{
		GameObject go = holder.panelCommissionGO;
		// The page is hidden before it is built; the main screen's ButtonShowCommissionPage opens
		// it.
		go.SetActive(false);
		PanelCommission page = go.GetComponent<PanelCommission>();
		page.DragSlot = Child(go, "Slots");
		// The eight per-slot lists each get one entry per pass. Index i of every list therefore
		// refers to Slot i, from 0 to 3.
		for (int i = 0; i < 4; i++)
		{
			GameObject slot = Child(page.DragSlot, "Slot" + i), work = Child(slot, "Work"), open = Child(slot, "Open");
			page.State_Work.Add(work);
			page.State_Open.Add(open);
			page.State_Close.Add(Label(slot, "Closed", "closed").gameObject);
			page.Label_Work_Group.Add(Label(work, "Group", ""));
			page.Label_Work_Name.Add(Label(work, "Name", ""));
			page.Label_Work_Time.Add(Label(work, "Time", ""));
			page.Button_Work_Finish.Add(Label(work, "Finish", "Finish").gameObject.AddComponent<GOButton>());
			page.Button_Work_SpeedUp.Add(Label(work, "SpeedUp", "Speed up").gameObject.AddComponent<GOButton>());
			page.Button_Work_Stop.Add(Label(work, "Stop", "Stop").gameObject.AddComponent<GOButton>());
			page.Button_Open.Add(Label(open, "Open", "Open").gameObject.AddComponent<GOButton>());
		}
		page.DragList = Child(go, "List");
		// The list's UIPanel clips it to a 600 by 800 area around its origin.
		page.DragList.AddComponent<UIPanel>().clipRange = new Vector4(0, 0, 600, 800);
		page.GridList = Child(page.DragList, "Grid").AddComponent<UIGrid>();
		page.GridList.maxPerLine = 1;
		// One row per line, each 100 units high, so row 3 sits 300 units below row 0.
		page.GridList.cellHeight = 100;
		page.ButtonListBackSlot = Label(page.DragList, "Back", "Back").gameObject.AddComponent<GOButton>();
		page.Standby = Child(go, "Standby");
		// Six textures, Card0 to Card5, show the chosen cards on the standby.
		for (int i = 0; i < 6; i++)
		{
			page.GeneralTexture.Add(Child(page.Standby, "Card" + i).AddComponent<UITexture>());
		}
		// Each name completes a field name, for example Label_Standby_Info. The field must exist,
		// or GetField's null makes SetValue throw.
		foreach (string name in new[] { "Name", "Description", "General", "Info" })
		{
			typeof(PanelCommission).GetField("Label_Standby_" + name).SetValue(page, Label(page.Standby, name, ""));
		}
		// The standby buttons follow the same pattern with Button_Standby_ fields and labels that
		// show their names.
		foreach (string name in new[] { "ReTeam", "Start", "Cancel" })
		{
			typeof(PanelCommission).GetField("Button_Standby_" + name).SetValue(page, Label(page.Standby, name, name).gameObject.AddComponent<GOButton>());
		}
		// Fill runs after the slots, list and standby, so it only adds the page's remaining empty
		// parts.
		Fill(page);

		// The chapter row's collider and drag come from the constructor; ownDrag reads back that
		// same UIDragObject.
		GameObject chapterRow = Prefab("CommissionChapter", typeof(BoxCollider), typeof(UIDragObject));
		CommissionChapter chapter = chapterRow.AddComponent<CommissionChapter>();
		chapter.ownDrag = chapterRow.GetComponent<UIDragObject>();
		chapter.chatpaterName = Label(chapterRow, "Name", "");
		chapter.chatpaterDescription = Label(chapterRow, "Description", "");
		chapter.NotAvailable = Label(chapterRow, "NotAvailable", "not available");
		chapter.bg = Child(chapterRow, "Bg").AddComponent<UISprite>();
		chapter.Grid = Child(chapterRow, "Grid").AddComponent<UIGrid>();
		Resources.prefabs["Prefab/UI/CommissionChapter"] = chapterRow;
		GameObject commissionRow = Prefab("Commission", typeof(BoxCollider), typeof(UIDragObject));
		Commission commission = commissionRow.AddComponent<Commission>();
		// Fill makes completeGO among the commission row's parts, and the scale tween is added to
		// it afterwards.
		Fill(commission);
		commission.completeGO.AddComponent<TweenScale>();
		Resources.prefabs["Prefab/UI/Commission"] = commissionRow;
		GameObject banner = Prefab("Panel PopupCommission_anim", typeof(BoxCollider));
		// The banner's sliced sprite is its CommissionAnimTexture, a child named Banner.
		banner.AddComponent<PanelPopupCommissionAnim>().CommissionAnimTexture = Child(banner, "Banner").AddComponent<UISlicedSprite>();
		Resources.prefabs["Prefab/UI/Panel PopupCommission_anim"] = banner;

		PanelCommissionSpeedUp speedUp = holder.panelCommissionSpeedUpGO.GetComponent<PanelCommissionSpeedUp>();
		speedUp.hideScript = speedUp.gameObject.AddComponent<HidePopup>();
		Fill(speedUp);
		// Both tweens of the speed-up popup are added disabled, unlike the other popups' tweens.
		speedUp.tweenPanel.AddComponent<TweenPosition>().enabled = false;
		speedUp.blackPanel.AddComponent<TweenAlpha>().enabled = false;

		Label(holder.panelMainPartnerGO, "Commissions", "Commissions").gameObject.AddComponent<ButtonShowCommissionPage>();
		LabelTotalFinishCommissionNum finished = Child(holder.panelUpperInfoGO, "Finished").AddComponent<LabelTotalFinishCommissionNum>();
		finished.spriteBG = Child(finished.gameObject, "Badge").AddComponent<UISprite>();
		finished.labelNum = Label(finished.gameObject, "Count", "");
		// The commission message handler sits on Main's object rather than on the page, so it is
		// there whether or not the page is open.
		main.gameObject.AddComponent<CommissionMessages>();
	}

	// The guild panel, its member rows and its pages: the commission boxes, the missions (each
	// level's buttons, the rows), the altar with its seven buffs; the prefabs of a box and of a
	// mission row.
	static void Guild()
	{
		GameObject go = holder.panelGuildGO;
		// The guild panel is hidden first, and its three pages are each hidden again at the end.
		go.SetActive(false);
		PanelGuild guild = go.GetComponent<PanelGuild>();
		Fill(guild);
		// memberGrid is a UIGrid made by Fill on the line before; one member row per line.
		guild.memberGrid.maxPerLine = 1;
		guild.pageCommission = Child(go, "Commission").AddComponent<PageGuildCommission>();
		guild.pageCommission.dragPanel = Child(guild.pageCommission.gameObject, "Drag").AddComponent<UIPanel>();
		guild.pageCommission.grid = Child(guild.pageCommission.dragPanel.gameObject, "Grid").AddComponent<UIGrid>();
		Fill(guild.pageCommission);
		PageGuildMission missions = Child(go, "Mission").AddComponent<PageGuildMission>();
		missions.dragPanel = Child(missions.gameObject, "Drag").AddComponent<UIPanel>();
		missions.grid = Child(missions.dragPanel.gameObject, "Grid").AddComponent<UIGrid>();
		missions.grid.maxPerLine = 1;
		Fill(missions);
		guild.pageAltar = Child(go, "Altar").AddComponent<PageGuildAltar>();
		// Seven buff elements, Buff0 to Buff6, each know their index and are appended to the
		// altar's elements in that order.
		for (int i = 0; i < 7; i++)
		{
			AltarBuffElement buff = Child(guild.pageAltar.gameObject, "Buff" + i).AddComponent<AltarBuffElement>();
			buff.index = i;
			Fill(buff);
			guild.pageAltar.elements.Add(buff);
		}
		// Every altar button sends OnClick followed by its name to the altar, for example
		// OnClickReset. Only the names with a matching button field (such as buttonReset) are
		// stored. GetField returns null for the others, and the ?. then skips the store.
		foreach (string name in new[] { "FoodSpeed", "CommandSpeed", "Reset", "ActivateBuff", "ResetAltar" })
		{
			GameObject button = Label(guild.pageAltar.gameObject, name, name).gameObject;
			button.AddComponent<UIButtonMessage>().functionName = "OnClick" + name;
			button.GetComponent<UIButtonMessage>().target = guild.pageAltar.gameObject;
			typeof(PageGuildAltar).GetField("button" + name)?.SetValue(guild.pageAltar, button);
		}
		// The altar is filled after its buttons are stored, so Fill does not make a second object
		// for those fields.
		Fill(guild.pageAltar);
		foreach (MonoBehaviour page in new MonoBehaviour[] { guild.pageCommission, missions, guild.pageAltar })
		{
			page.gameObject.SetActive(false);
		}

		GameObject box = Prefab("GuildCommissionBox");
		Fill(box.AddComponent<GuildCommissionBox>());
		Resources.prefabs["Prefab/UI/GuildCommissionBox"] = box;
		GameObject row = Prefab("MissionDetial");
		MissionDetial mission = row.AddComponent<MissionDetial>();
		mission.buttonDoQuest = Child(row, "buttonDoQuest").AddComponent<GOButton>();
		// The quest button's object carries both a GOButton and a UIButton; the second is stored
		// as doMission.
		mission.doMission = mission.buttonDoQuest.gameObject.AddComponent<UIButton>();
		Fill(mission);
		mission.completeGO.AddComponent<TweenScale>();
		Resources.prefabs["0"] = row;
	}

	// The guild war: its page, closed until the main screen's button opens it, with the map's
	// towers, fronts and army sprites, the popups that its fight closes, the pre-battle lockout
	// and the attacking page; the info popup's message board; the war's popup with its slot
	// markers, the armies' atlases and the rows of the board and the strongholds.
	static void GuildWar()
	{
		GameObject go = holder.panelGuildWarGO;
		go.SetActive(false);
		PanelGuildWar war = go.GetComponent<PanelGuildWar>();
		// The tower lists start empty rather than null. Their element types are not parts, so Fill
		// leaves them as they are.
		war.TowerLv = new List<ushort>();
		war.TowerHP = new List<ushort>();
		war.TowerExp = new List<uint>();
		war.TowerVSFront = new List<int>();
		war.TowerVSScore = new List<uint>();
		Fill(war);
		// Three popups, each with a HidePopup and hidden, are children named after their roles on
		// the war page.
		foreach (string name in new[] { "PopupGuildSkill", "PopupJoinDress", "PopupSelectDress" })
		{
			Child(go, name).AddComponent<HidePopup>().gameObject.SetActive(false);
		}
		Label(holder.panelMainPartnerGO, "GuildWar", "Guild war").gameObject.AddComponent<ButtonShowGuildWarPage>();
		// The 24 armies' sprite prefixes.
		holder.battleSceneGO.GetComponent<BattleScene>().amryfilesPrefix = new[] { "sword", "bow" }.Concat(Enumerable.Range(2, 22).Select(i => "army" + i)).ToArray();
		PageGuildAttacking attacking = Child(go, "Attacking").AddComponent<PageGuildAttacking>();
		attacking.dragGO = Child(attacking.gameObject, "Drag");
		attacking.dragGO.AddComponent<UIPanel>();
		attacking.gridElementsGO = Child(attacking.dragGO, "Grid");
		attacking.gridElements = attacking.gridElementsGO.AddComponent<UIGrid>();
		Fill(attacking);
		attacking.gameObject.SetActive(false);
		Label(go, "ShowAttacking", "Attacking").gameObject.AddComponent<UIButtonActivate>().target = attacking.gameObject;
		// The pre-battle panel is filled, and then its Trigger child's BoxCollider is stored as
		// FunctionTrigger.
		PanelPreBattle pre = holder.panelPreBattleGO.GetComponent<PanelPreBattle>();
		Fill(pre);
		pre.FunctionTrigger = Child(holder.panelPreBattleGO, "Trigger").AddComponent<BoxCollider>();

		Label(go, "ShowMainPopup", "Info").gameObject.AddComponent<ButtonShowGuildWarMainPopup>();
		MainPopup();

		GameObject anim = Prefab("Panel PopupGuildWar_anim", typeof(BoxCollider));
		Fill(anim.AddComponent<PanelPopupGuildWarAnim>());
		Resources.prefabs["Prefab/UI/Panel PopupGuildWar_anim"] = anim;
		// Each slot marker has its own key under Prefab/UI/GuildWar_SlotAnim/, for example
		// GuildWar_SlotAnim/Win, and carries an Animation.
		foreach (string mark in new[] { "Win", "Lose", "Ready", "Idle" })
		{
			Resources.prefabs["Prefab/UI/GuildWar_SlotAnim/" + mark] = Prefab(mark, typeof(Animation));
		}
		foreach (string atlas in new[] { "AvatarAtlas", "Avatar2Atlas", "Avatar3Atlas" })
		{
			UIAtlas sprites = Prefab(atlas).AddComponent<UIAtlas>();
			// Only AvatarAtlas gets sprites: sword and bow, each followed by every frame suffix of
			// armyAnimationStr. The other two atlases stay empty.
			foreach (string army in atlas == "AvatarAtlas" ? new[] { "sword", "bow" } : new string[0])
			{
				foreach (string frame in war.armyAnimationStr)
				{
					sprites.spriteList.Add(new UIAtlas.Sprite { name = army + frame });
				}
			}
			Resources.prefabs["BattleScene/avatar/" + atlas] = sprites.gameObject;
		}
		GameObject row = Prefab("OneBBSMessage");
		Fill(row.AddComponent<OneBBSMessage>());
		Resources.prefabs["Prefab/UI/OneBBSMessage"] = row;
		row = Prefab("OneStronghold");
		Fill(row.AddComponent<OneStronghold>());
		Resources.prefabs["Prefab/UI/OneStronghold"] = row;
	}

	// The guild war's info popup: its shop, town and info pages with their grids and tabs, its
	// board, and the rows of its chapters, missions, build info and ranking; the town items' popup
	// and its item row.
	static void MainPopup()
	{
		GameObject go = holder.panelGuildWarMainPopupGO;
		PanelGuildWarMainPopup popup = go.GetComponent<PanelGuildWarMainPopup>();
		popup.hideScript = go.AddComponent<HidePopup>();
		popup.page_Shop_GO = Child(go, "Shop");
		popup.page_Town_GO = Child(go, "Town");
		popup.page_Info_GO = Child(go, "Info");
		// Writes into productList's entries 0 to 2, which must already exist on the popup; the
		// array is not created here.
		for (int i = 0; i < 3; i++)
		{
			popup.productList[i] = Child(popup.page_Shop_GO, "Products" + i).AddComponent<UIGrid>();
		}
		popup.elementTitleDrag = Child(popup.page_Town_GO, "Chapters");
		popup.elementTitleDrag.AddComponent<UIPanel>();
		popup.gridElements_Town_Chapter = Child(popup.elementTitleDrag, "Grid").AddComponent<UIGrid>();
		popup.elementDetailDrag = Child(popup.page_Town_GO, "Missions");
		popup.elementDetailDrag.AddComponent<UIPanel>();
		popup.gridElements_Town_Quest = Child(popup.elementDetailDrag, "Grid").AddComponent<UIGrid>();
		// Each side sets a pair of fields by name. Build_enemy, for instance, sets
		// Drag_Info_Build_enemy and Grid_Info_Build_enemy, with the grid under its drag object.
		foreach (string side in new[] { "Build_ourselves", "Build_enemy", "Fight_ourselves", "Fight_enemy" })
		{
			GameObject drag = Child(popup.page_Info_GO, "Drag_Info_" + side);
			typeof(PanelGuildWarMainPopup).GetField("Drag_Info_" + side).SetValue(popup, drag);
			typeof(PanelGuildWarMainPopup).GetField("Grid_Info_" + side).SetValue(popup, Child(drag, "Grid").AddComponent<UIGrid>());
		}
		// Fill runs after the pages and grids are set, so it adds only the remaining parts, among
		// them the three tab header labels used below.
		Fill(popup);
		popup.tweenPanel.AddComponent<TweenPosition>();
		popup.blackPanel.AddComponent<TweenAlpha>();
		Child(go, "Background");
		UILabel[] tabs = { popup.labelProductTagHeader, popup.labelGW_ItemTagHeader, popup.labelExchangeTagHeader };
		// Tab i activates product grid i, so the shop page's three tabs each open their own list.
		for (int i = 0; i < 3; i++)
		{
			tabs[i].gameObject.AddComponent<UIButtonActivate>().target = popup.productList[i].gameObject;
		}
		// The board is stored in both pageGuildWarMsg and pageBBS, so the two fields refer to the
		// same component.
		popup.pageGuildWarMsg = popup.pageBBS = Child(popup.page_Info_GO, "Board").AddComponent<PageGuildWarMsg>();
		Fill(popup.pageGuildWarMsg);
		go.SetActive(false);

		GameObject row = Prefab("OneHonorTitle", typeof(UIDragObject));
		OneHonorTitle title = row.AddComponent<OneHonorTitle>();
		title.ownDrag = row.GetComponent<UIDragObject>();
		Fill(title);
		// The title row sends OnTitleClick when pressed; no target is set on it here.
		row.AddComponent<UIButtonMessage>().functionName = "OnTitleClick";
		Resources.prefabs["MSG_NOT_ENOUGH_ITEM_GMOENY"] = row;
		row = Prefab("HonorDetail");
		HonorDetail honor = row.AddComponent<HonorDetail>();
		honor.buttonDoQuest = Child(row, "buttonDoQuest").AddComponent<GOButton>();
		honor.doMission = honor.buttonDoQuest.gameObject.AddComponent<UIButton>();
		Fill(honor);
		Resources.prefabs["Prefab/UI/HonorDetail"] = row;
		row = Prefab("GuildWarInfoBuildTown");
		Fill(row.AddComponent<GuildWarInfoBuildTown>());
		Resources.prefabs["Prefab/UI/GuildWarInfoBuildTown"] = row;
		row = Prefab("GuildWarInfoBuildItem");
		Fill(row.AddComponent<GuildWarInfoBuildItem>());
		Resources.prefabs["Prefab/UI/GuildWarInfoBuildItem"] = row;
		row = Prefab("OneRankingGuildWar", typeof(BoxCollider));
		Fill(row.AddComponent<OneRankingGuildWar>());
		Resources.prefabs["Prefab/UI/OneRankingGuildWar"] = row;

		GameObject itemsGO = holder.panelGuildWarTownItemGO;
		PanelGuildWarTownItem items = itemsGO.GetComponent<PanelGuildWarTownItem>();
		items.hideScript = itemsGO.AddComponent<HidePopup>();
		Fill(items);
		items.tweenPanel.AddComponent<TweenPosition>();
		items.blackPanel.AddComponent<TweenAlpha>();
		row = Prefab("GuildWarItemUseBox", typeof(BoxCollider));
		GuildWarItemUseBox box = row.AddComponent<GuildWarItemUseBox>();
		Fill(box);
		// The item box gets a new CopperShopItemBox2.OnPress for its press handler, in place of
		// one made by Fill.
		box.CopperShopItemOnPress = new CopperShopItemBox2.OnPress();
		row.AddComponent<UIButtonMessage>().functionName = "ClickAssign";
		Resources.prefabs["Prefab/UI/GuildWarItemUseBox"] = row;
	}

	// The battle: its field's labels and objects, the skill cut-ins with their clips, the black
	// mask, the starting panel, the duel banners (each with both sides' cards) and the result
	// screen (its rows under their own objects); the floating numbers and skill names.
	static void Battle()
	{
		GameObject go = holder.battleSceneGO;
		BattleScene battle = go.GetComponent<BattleScene>();
		// The starting panel is made and filled before Fill(battle), which then treats
		// panelBattleStarting as set.
		battle.panelBattleStarting = Child(go, "PanelBattleStarting");
		battle.panelBattleStartingClass = battle.panelBattleStarting.AddComponent<PanelBattleStarting>();
		Fill(battle.panelBattleStartingClass);
		// Fill(battle) makes the cut-in and banner objects that the loops below read. Those loops
		// must come after it, or the cast values would be null.
		Fill(battle);
		battle.blackCollider = Child(go, "BlackMask").AddComponent<BoxCollider>();
		battle.blackMaskTweener = battle.blackCollider.gameObject.AddComponent<TweenAlpha>();
		foreach (string side in new[] { "Right", "Left", "BothLeft", "BothRight" })
		{
			// Each side names a pair of fields. fisrtRoundSkillLeft supplies the object, and the
			// Animation added to it is stored in fisrtRoundSkillLeftAni.
			GameObject cutIn = (GameObject)typeof(BattleScene).GetField("fisrtRoundSkill" + side).GetValue(battle);
			typeof(BattleScene).GetField("fisrtRoundSkill" + side + "Ani").SetValue(battle, cutIn.AddComponent<Animation>());
		}
		// The intro and in-battle single banners each get the same component, filled parts and an
		// Animation.
		foreach (GameObject banner in new[] { battle.panelIntBattle1On1Single, battle.panelBattle1On1Single })
		{
			PanelIntBattle1on1Single single = banner.AddComponent<PanelIntBattle1on1Single>();
			Fill(single);
			single.pvpAni = banner.AddComponent<Animation>();
		}
		foreach (GameObject banner in new[] { battle.panelIntBattle1On1Both, battle.panelBattle1On1Both })
		{
			PanelIntBattle1on1Both both = banner.AddComponent<PanelIntBattle1on1Both>();
			Fill(both);
			both.pvpAni = banner.AddComponent<Animation>();
			// Each both-sides banner shows two card tiles, one under a Left child and one under a
			// Right child.
			both.cardLeft = Tile(Child(banner, "Left"));
			both.cardRight = Tile(Child(banner, "Right"));
		}
		GameObject resultGO = Child(go, "PanelBattleResult");
		PanelBattleResult result = resultGO.AddComponent<PanelBattleResult>();
		// The GuildWar child is made but not stored; the two row labels sit under row objects of
		// their own.
		Child(resultGO, "GuildWar");
		result.remainHP = Label(Child(resultGO, "RemainHPRow"), "remainHP", "");
		result.usedTurn = Label(Child(resultGO, "UsedTurnRow"), "usedTurn", "");
		Fill(result);
		// The result screen's Animation is added after Fill and is hidden with the screen until a
		// battle ends.
		result.battleResultAnim = resultGO.AddComponent<Animation>();
		resultGO.SetActive(false);

		GameObject row = Prefab("hurtNum");
		Fill(row.AddComponent<hurtNumScript2>());
		Resources.prefabs["Prefab/UI/hurtNum"] = row;
		row = Prefab("BattleSkillName");
		Fill(row.AddComponent<BattleSkillName>());
		Resources.prefabs["Prefab/UI/BattleSkillName"] = row;

		// The train house's end animation, and the armies' walking frames in the atlases that it
		// looks them up in (the unit panel's prefab carries the first).
		row = Prefab("Panel TrainHouseEndTraining_anim");
		PanelTrainHouseEndTrainingAnim train = row.AddComponent<PanelTrainHouseEndTrainingAnim>();
		Fill(train);
		train.blackPanel.AddComponent<TweenAlpha>();
		Resources.prefabs["Prefab/UI/Panel TrainHouseEndTraining_anim"] = row;
		// This is the unit panel prefab registered in Build under ".png". Its atlas gets one
		// sprite per army and frame: 24 prefixes times the length of armyAnimationStr.
		UIAtlas armies = Resources.prefabs[".png"].AddComponent<UIAtlas>();
		foreach (string army in battle.amryfilesPrefix)
		{
			foreach (string frame in holder.panelGuildWarGO.GetComponent<PanelGuildWar>().armyAnimationStr)
			{
				armies.spriteList.Add(new UIAtlas.Sprite { name = army + frame });
			}
		}
		Resources.prefabs["DLReward_icon_id"] = Prefab("DLReward_icon_id", typeof(UIAtlas));
	}

	// PvP: the prediction popup with its fight button (which closes it as the fight starts) and
	// cancel; the result popup, closed by its confirm; the team screen's cost warning; the PvP
	// screen's strip of generals, a page a position of the line-up, each with its five slots and the
	// areas that a tap is tested against (a slot's area forwards its events to the strip, which a
	// drag moves).
	static void Pvp()
	{
		GameObject go = holder.panelPKPredictGO;
		PanelPKpredict predict = go.GetComponent<PanelPKpredict>();
		predict.buttonDoFight = Label(go, "Fight", "Fight").gameObject.AddComponent<ButtonDoFight>();
		// The fight button holds the popup object as popup, so it can close the popup as the fight
		// starts.
		predict.buttonDoFight.popup = go;
		predict.buttonDoFight.gameObject.AddComponent<UIButtonMessage>().functionName = "clicked";
		Fill(predict);
		predict.tweenPanel.AddComponent<TweenPosition>();
		predict.blackPanel.AddComponent<TweenAlpha>();
		// Both PvP popups carry a HidePopup, and their close buttons call hideMyObject on the
		// popup object.
		go.AddComponent<HidePopup>();
		Button(go, "Cancel", go, "hideMyObject");
		go.SetActive(false);

		go = holder.panelPKResultGO;
		PanelPKResult result = go.GetComponent<PanelPKResult>();
		result.btnAgain = Child(go, "btnAgain").AddComponent<ButtonFightAgain>();
		Fill(result);
		result.tweenPanel.AddComponent<TweenPosition>();
		result.blackPanel.AddComponent<TweenAlpha>();
		go.AddComponent<HidePopup>();
		// btnConfirmGO comes from Fill; it gets an OK label and the message that closes the result
		// popup.
		Label(result.btnConfirmGO, "Label", "OK");
		UIButtonMessage confirm = result.btnConfirmGO.AddComponent<UIButtonMessage>();
		confirm.target = go;
		confirm.functionName = "hideMyObject";
		go.SetActive(false);

		// The team cost warning is made hidden on the formation panel and has no field of its own.
		Label(holder.PanelFormationGO, "TeamCostWarning", "The team costs more than it may.").gameObject.SetActive(false);

		holder.panelPKListGO.GetComponent<PanelPKMenu>().generalName = Label(holder.panelPKListGO, "General", "");
		GameObject strip = Child(holder.panelPKListGO, "Strip");
		SelectGeneralInfoDragPvP drag = strip.AddComponent<SelectGeneralInfoDragPvP>();
		strip.AddComponent<BoxCollider>();
		// At half scale a swipe of the strip's units moves the mouse 1.6 times as many pixels, so
		// the edge tests hold before a swipe's pixels can leave the first or last general.
		strip.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
		// Cells 400 wide match the pages' own positions below: page 2 sits at x 800.
		drag.grid = Child(strip, "Grid").AddComponent<UIGrid>();
		drag.grid.cellWidth = 400;
		// The strip's drag moves the grid, not the strip, so the pages slide while the strip's
		// collider stays put.
		strip.AddComponent<UIDragObject>().target = drag.grid.transform;
		for (int i = 0; i < 5; i++)
		{
			// Five pages, General0 to General4, each know their position through generalPos.
			GameObject page = Child(drag.grid.gameObject, "General" + i);
			page.transform.localPosition = new Vector3(400 * i, 0, 0);
			OneGeneralInfo general = page.AddComponent<OneGeneralInfo>();
			general.generalPos = i;
			SingleCard[] slots = new SingleCard[5];
			general.cardList = new GameObject[5];
			general.cardDetectionAreas = new BoxCollider[5];
			for (int j = 0; j < 5; j++)
			{
				slots[j] = Tile(Child(page, "Slot" + j));
				general.cardList[j] = slots[j].gameObject;
				GameObject area = Child(page, "Area" + j);
				// Area j sits 100 units above area j-1, for example Area3 at y 300. Its collider
				// forwards events to the strip, so a tap on a slot can start a drag of the strip.
				area.transform.localPosition = new Vector3(0, 100 * j, 0);
				general.cardDetectionAreas[j] = area.AddComponent<BoxCollider>();
				area.AddComponent<UIForwardEvents>().target = strip;
			}
			// Slot order is fixed: 0 position, 1 attack, 2 defence, 3 special, 4 treasure.
			general.cardPosition = slots[0];
			general.cardATK = slots[1];
			general.cardDEF = slots[2];
			general.cardSpecial = slots[3];
			general.cardTreasure = slots[4];
			// Fill runs after the slots, areas and cards are set, so it adds only what remains
			// empty.
			Fill(general);
		}
	}

	// A card tile on a screen, from the card prefab.
	static SingleCard Tile(GameObject parent)
	{
		// The tile comes from SingleCard.Create at the parent's origin and is renamed Card.
		SingleCard card = SingleCard.Create(parent, Vector3.zero);
		card.name = "Card";
		return card;
	}

	// Each empty field of a panel whose type is an object, a widget, a control, a grid, a panel,
	// a particle system, a collider or a reward wheel (or an array or list of eight, or an array
	// sized with no entries) gets a child named after it; a skill panel gets three skill names.
	static void Fill(MonoBehaviour panel)
	{
		// Walks the panel's public fields. For arrays and lists it checks the element type, so a
		// UISprite[] field counts as a part just as a single UISprite does.
		foreach (FieldInfo field in panel.GetType().GetFields())
		{
			bool list = field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>);
			Type type = field.FieldType.IsArray ? field.FieldType.GetElementType() : list ? field.FieldType.GetGenericArguments()[0] : field.FieldType;
			// Every NGUI widget counts, since the test uses IsAssignableFrom on UIWidget; labels,
			// sprites and textures all fall under it.
			bool part = type == typeof(GameObject) || typeof(UIWidget).IsAssignableFrom(type) || type == typeof(PanelSkillInfo)
				|| new[] { typeof(UISlider), typeof(UICheckbox), typeof(UIPanel), typeof(ParticleSystem), typeof(BoxCollider), typeof(GOButton), typeof(UIButton), typeof(UIGrid), typeof(UIDragObject), typeof(BonusSlotWheel) }.Contains(type);
			object value = field.GetValue(panel);
			// A field is filled when it is a part and is null, an array whose entries are all
			// null, or an empty list. A list with entries or an array with any entry is kept. An
			// empty array passes the all-null test, since All on no elements is true.
			if (!part || value != null && !(value is Array a && a.Cast<object>().All(e => e == null)) && !(value is System.Collections.IList l && l.Count == 0))
			{
				continue;
			}
			// GameObject fields get a bare child; every other part gets a child carrying a
			// component of the element type.
			Func<string, object> make = name => type == typeof(GameObject) ? Child(panel.gameObject, name) : Child(panel.gameObject, name).AddComponent(type);
			if (field.FieldType.IsArray || list)
			{
				// An array keeps its existing length when it has one. Otherwise it gets eight
				// entries: a null or empty sprite array becomes sprite0 to sprite7.
				System.Collections.IList parts = list ? (System.Collections.IList)Activator.CreateInstance(field.FieldType) : Array.CreateInstance(type, value is Array sized && sized.Length > 0 ? sized.Length : 8);
				// Lists always get eight new entries, added one by one because a new list has no
				// slots to assign.
				for (int i = 0; i < (list ? 8 : parts.Count); i++)
				{
					if (list)
					{
						parts.Add(make(field.Name + i));
					}
					else
					{
						parts[i] = make(field.Name + i);
					}
				}
				field.SetValue(panel, parts);
			}
			else
			{
				field.SetValue(panel, make(field.Name));
			}
			// The skill panel is read back after the field is set and given three labels, Skill1
			// to Skill3, and a position tween.
			if (type == typeof(PanelSkillInfo))
			{
				PanelSkillInfo skills = (PanelSkillInfo)field.GetValue(panel);
				skills.skillNames = new[] { Label(skills.gameObject, "Skill1", ""), Label(skills.gameObject, "Skill2", ""), Label(skills.gameObject, "Skill3", "") };
				skills.tweener = skills.gameObject.AddComponent<TweenPosition>();
			}
		}
	}

	// The rankings, closed until the main screen's button opens them, and their row.
	static void Rankings()
	{
		GameObject go = holder.panelRankListGO;
		PanelRankList ranks = go.GetComponent<PanelRankList>();
		// Each label is named after its field minus the lbl prefix: lblSelfRank becomes a child
		// named SelfRank.
		foreach (string name in new[] { "lblRankTypeHeader", "lblSelfValueHeader", "lblSelfValue", "lblLastUpdateTime", "lblPage", "lblSelfRank", "lblSelfName" })
		{
			typeof(PanelRankList).GetField(name).SetValue(ranks, Label(go, name.Substring(3), ""));
		}
		ranks.dragGO = Child(go, "Drag");
		ranks.dragGO.AddComponent<UIPanel>();
		ranks.gridElementsGO = Child(ranks.dragGO, "Grid");
		ranks.gridElements = ranks.gridElementsGO.AddComponent<UIGrid>();
		ranks.gridElements.maxPerLine = 1;
		ranks.btnOtherRanking = Label(go, "OtherRanking", "Other ranking").gameObject.AddComponent<GOButton>();
		ranks.textureSelf = Child(go, "Self").AddComponent<UITexture>();
		ranks.textureShadow = Child(go, "SelfShadow").AddComponent<UITexture>();
		// The arrows and page buttons each send their named method to the rankings panel.
		Button(go, "Left", go, "ClickLightArrow");
		Button(go, "Right", go, "ClickRightArrow");
		Button(go, "FirstPage", go, "OnPageLastBtnClick");
		Button(go, "LastPage", go, "OnPageEnableBtnClick");
		go.SetActive(false);
		// The main screen's Rankings label activates the hidden panel.
		Label(holder.panelMainPartnerGO, "Rankings", "Rankings").gameObject.AddComponent<UIButtonActivate>().target = go;

		GameObject row = Prefab("OneRankingInfo", typeof(BoxCollider));
		OneRankingInfo info = row.AddComponent<OneRankingInfo>();
		info.labelRanking = Label(row, "Rank", "");
		info.labelPlayerName = Label(row, "Name", "");
		info.labelRankValueHeader = Label(row, "ValueHeader", "");
		info.labelTotalRankValue = Label(row, "Value", "");
		info.highLightGO = Label(row, "MyGuild", "my guild").gameObject;
		info.targetPicGO = Child(row, "Picture");
		info.targetPic = info.targetPicGO.AddComponent<UITexture>();
		info.targetPicShadowGO = Child(row, "Shadow");
		info.targetPicShadow = info.targetPicShadowGO.AddComponent<UITexture>();
		info.spriteRecordBG = Child(row, "Background").AddComponent<UISprite>();
		// Three medal markers, Medal0 to Medal2, make up rankImageGO.
		info.rankImageGO = Markers(row, "Medal", 3);
		Resources.prefabs["eva"] = row;
	}

	// The sort menu, closed until the card list opens it, its option row and the collection's
	// sort row.
	static void SortMenu()
	{
		GameObject go = holder.panelSortCardGO;
		PanelSortCard menu = go.GetComponent<PanelSortCard>();
		menu.optionGrid = Child(go, "Options");
		menu.optionUIGrid = menu.optionGrid.AddComponent<UIGrid>();
		menu.optionUIGrid.maxPerLine = 1;
		menu.optionPool = Child(go, "Pool");
		// The option grid carries both the UIGrid and the UIDraggablePanel, so the options are
		// laid out and scrolled on one object.
		menu.optionDrag = menu.optionGrid.AddComponent<UIDraggablePanel>();
		menu.blockerPanel = Child(go, "Blocker");
		menu.tweenPanel = Child(go, "Slide");
		menu.tweenPanel.AddComponent<TweenPosition>();
		menu.blackPanel = Child(go, "Shade");
		menu.blackPanel.AddComponent<TweenAlpha>();
		menu.labelHeader = Label(go, "Header", "");
		menu.labelSelectTypeHeader = Label(go, "SelectType", "");
		menu.labelPartnerHeader = Label(go, "Partner", "");
		menu.labelItemHeader = Label(go, "Item", "");
		// The close button calls moveMenuOffScreen; the panel itself starts hidden.
		Button(go, "Close", go, "moveMenuOffScreen");
		go.SetActive(false);

		// The option row carries UIDragPanelContents from its constructor.
		GameObject row = Prefab("OneSortCardOption", typeof(UIDragPanelContents));
		OneSortCardOption option = row.AddComponent<OneSortCardOption>();
		option.labelOptionName = Label(row, "Name", "");
		option.checkBoxOne = Checkbox(row, "One");
		option.checkBoxTwo = Checkbox(row, "Two");
		option.labelButtonOne = Label(option.checkBoxOne.gameObject, "Label", "");
		option.labelButtonTwo = Label(option.checkBoxTwo.gameObject, "Label", "");
		option.selectionOne = option.checkBoxOne.gameObject.AddComponent<CheckBoxSortCardOptionSelection>();
		option.selectionTwo = option.checkBoxTwo.gameObject.AddComponent<CheckBoxSortCardOptionSelection>();
		// Both check sprites start disabled, so each option row shows unchecked.
		option.checkBoxOne.checkSprite.enabled = option.checkBoxTwo.checkSprite.enabled = false;
		Resources.prefabs["--"] = row;

		row = Prefab("OneCollectionSortCardOption");
		OneCollectionSortCardOption collection = row.AddComponent<OneCollectionSortCardOption>();
		collection.labelOptionName = Label(row, "Name", "");
		collection.checkBoxOne = Checkbox(row, "One");
		// CheckBoxTwo, with a capital C, is the Second object, while checkBoxTwo is the UICheckbox
		// made inside it. They are two different fields.
		collection.CheckBoxTwo = Child(row, "Second");
		collection.checkBoxTwo = Checkbox(collection.CheckBoxTwo, "Two");
		collection.labelButtonOne = Label(collection.checkBoxOne.gameObject, "Label", "");
		collection.labelButtonTwo = Label(collection.checkBoxTwo.gameObject, "Label", "");
		collection.selectionOne = collection.checkBoxOne.gameObject.AddComponent<CheckBoxCollectionSortCardOptionSelection>();
		collection.selectionTwo = collection.checkBoxTwo.gameObject.AddComponent<CheckBoxCollectionSortCardOptionSelection>();
		collection.checkBoxOne.checkSprite.enabled = collection.checkBoxTwo.checkSprite.enabled = false;
		Button(row, "ButtonOne", row, "onClickButtonOne");
		Button(row, "ButtonTwo", row, "onClickButtonTwo");
		Resources.prefabs[" has nothing for UIButtonColor to color"] = row;
	}

	// A card tile: its picture, name, stats and markers; its check box and grey cover.
	static SingleCard Card(string name)
	{
		// The constructor gives every card a BoxCollider and a UIForwardEvents. CardList later
		// points that UIForwardEvents at its grid.
		GameObject go = Prefab(name, typeof(BoxCollider), typeof(UIForwardEvents));
		SingleCard card = go.AddComponent<SingleCard>();
		card.picTexture = Child(go, "Picture").AddComponent<UITexture>();
		card.nameDisplay = Label(go, "Name", "");
		card.itemType = Label(go, "ItemType", "");
		card.itemTypeBg = Child(go, "ItemTypeBg").AddComponent<UISprite>();
		card.cardBack = Child(go, "Back").AddComponent<UISprite>();
		card.frame = Child(go, "Frame").AddComponent<UISprite>();
		card.frameBase = Child(go, "FrameBase").AddComponent<UISprite>();
		card.selectedLayer = Child(go, "Selected").AddComponent<UISprite>();
		card.selectedLayer.spriteName = "selected";
		card.sign = Child(go, "Sign").AddComponent<UISprite>();
		card.infoValues = new UILabel[6];
		card.infoPrefix = new UILabel[6];
		// Value i and prefix i pair up: 0 to 3 are HP, ATK, DEF and Lv, while 4 and 5 have blank
		// prefixes.
		for (int i = 0; i < 6; i++)
		{
			card.infoValues[i] = Label(go, "Value" + i, "");
			card.infoPrefix[i] = Label(go, "Prefix" + i, new[] { "HP", "ATK", "DEF", "Lv", "", "" }[i]);
		}
		card.panelDeatilGO = Child(go, "Detail");
		card.panelOutlookGO = Child(go, "Outlook");
		card.nameDetail = Label(card.panelDeatilGO, "Name", "");
		card.armsType = Label(card.panelDeatilGO, "Arms", "");
		card.classType = Label(card.panelDeatilGO, "Class", "");
		card.class2Bg = Child(card.panelDeatilGO, "ClassBg").AddComponent<UISprite>();
		card.skillText = new[] { Label(card.panelDeatilGO, "Skill1", ""), Label(card.panelDeatilGO, "Skill2", ""), Label(card.panelDeatilGO, "Skill3", "") };
		card.OutlookLv = Label(card.panelOutlookGO, "Level", "");
		card.expSlider = Child(go, "Exp").AddComponent<UISlider>();
		card.particleAwake = Child(go, "Awake").AddComponent<ParticleSystem>();
		card.rare = Markers(go, "Rare", 8);
		card.reinnum = Markers(go, "Rein", 8);
		card.EnchantUnit = Markers(go, "Enchant", 5);
		// The number of PvP markers follows CardLimits.MaxPvpPosition rather than a fixed count.
		card.PvPPosition = Markers(go, "PvP", CardLimits.MaxPvpPosition);
		card.rein4 = Child(go, "Rein4");
		card.rein5 = Child(go, "Rein5");
		card.EnchantBase = Child(go, "EnchantBase");
		card.InfoOulookLvBar = Child(go, "LevelBar");
		card.checkBoxGO = Child(go, "CheckBox");
		// The checkbox's check sprite starts disabled, so a new card shows unchecked.
		card.checkBox = card.checkBoxGO.AddComponent<UICheckbox>();
		card.checkBox.checkSprite = Child(card.checkBoxGO, "Check").AddComponent<UISprite>();
		card.checkBox.checkSprite.spriteName = "checked";
		card.checkBox.checkSprite.enabled = false;
		card.blackGO = Label(go, "Grey", "grey").gameObject;
		card.chainGO = Label(go, "Locked", "locked").gameObject;
		// The grey cover and the lock start hidden.
		card.blackGO.SetActive(false);
		card.chainGO.SetActive(false);
		return card;
	}

	/// <summary>
	/// Makes count children named name plus index. Markers(go, "Rare", 8) gives Rare0 to Rare7, and
	/// a count of 0 gives an empty array.
	/// </summary>
	static GameObject[] Markers(GameObject parent, string name, int count)
	{
		GameObject[] markers = new GameObject[count];
		for (int i = 0; i < count; i++)
		{
			markers[i] = Child(parent, name + i);
		}
		return markers;
	}

	// The message box, hidden until a message comes.
	static PanelPopupMessage Popup(GameObject parent)
	{
		GameObject go = Child(parent, "PanelPopupMessage");
		PanelPopupMessage popup = go.AddComponent<PanelPopupMessage>();
		popup.messageLabel = Label(go, "Message", "");
		Button(go, "OK", go, "OnOkClick");
		// Button returns the cancel button's object, which is stored so the popup can show or hide
		// its cancel.
		popup.cancelButton = Button(go, "Cancel", go, "OnCancelClick");
		go.SetActive(false);
		return popup;
	}

	// The register panel with its three inputs, the button that opens it and its two buttons.
	static void RegisterPanel(Main main)
	{
		GameObject window = main.startLoginWindow;
		GameObject panel = Child(window, "PanelRegister");
		main.registerLoginInput = Input(panel, "LoginName");
		main.registerPasswordInput = Input(panel, "Password");
		main.registerNicknameInput = Input(panel, "Nickname");
		// Confirm sends RegisterAccount to Main's object, which holds the three inputs set above.
		Button(panel, "Confirm", main.gameObject, "RegisterAccount");
		// The open button sits on the login window and the cancel inside the panel. Both hold the
		// same panel, which starts hidden.
		Child(window, "ButtonRegister").AddComponent<ButtonRegister>().PanelRegister = panel;
		Child(panel, "ButtonRegisterCancel").AddComponent<ButtonRegisterCancel>().PanelRegister = panel;
		panel.SetActive(false);
	}

	// The system panel: the three switches, the system and convert views, the account id.
	static void SystemPanel(GameObject go)
	{
		PanelSystem system = go.GetComponent<PanelSystem>();
		system.cbMusic = Checkbox(go, "Music");
		system.cbSound = Checkbox(go, "Sound");
		system.cbAwakeEffect = Checkbox(go, "AwakeEffect");
		system.systemSettingGO = Child(go, "SystemSetting");
		system.convertSettingGO = Child(go, "ConvertSetting");
		system.confirmButonGO = Child(go, "Confirm");
		system.convertButtonGO = Child(go, "Convert");
		system.convertButton = system.convertButtonGO.AddComponent<GOButton>();
		Button(go, "ShowSystem", go, "ShowSystemSetting");
		// Every public UILabel field of PanelSystem gets a label named after it, even one already
		// set. Names starting with lblRegister, and lblConvertConfirm, go under the convert view.
		// lblAccountID and lblAccountIDHeader go under the system view, and all others go on the
		// panel.
		foreach (System.Reflection.FieldInfo f in typeof(PanelSystem).GetFields())
		{
			if (f.FieldType == typeof(UILabel))
			{
				GameObject parent = f.Name.StartsWith("lblRegister") || f.Name == "lblConvertConfirm" ? system.convertSettingGO : f.Name == "lblAccountID" || f.Name == "lblAccountIDHeader" ? system.systemSettingGO : go;
				f.SetValue(system, Label(parent, f.Name, ""));
			}
		}
	}

	static UICheckbox Checkbox(GameObject parent, string name)
	{
		UICheckbox box = Child(parent, name).AddComponent<UICheckbox>();
		// The check sprite, named check, is the checkbox's checkSprite.
		box.checkSprite = Child(box.gameObject, "Check").AddComponent<UISprite>();
		box.checkSprite.spriteName = "check";
		return box;
	}

	static UIInput Input(GameObject parent, string name)
	{
		UIInput input = Child(parent, name).AddComponent<UIInput>();
		// The input's label is a child named Text.
		input.label = Label(input.gameObject, "Text", "");
		return input;
	}

	// A button that the scene wires to a method by name (NGUI's UIButtonMessage).
	static GameObject Button(GameObject parent, string name, GameObject target, string function)
	{
		// Returns the button's object so callers can add more components to it.
		GameObject go = Child(parent, name);
		UIButtonMessage message = go.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
		return go;
	}

	// A root object, inactive while the scene is built, as Unity wakes a scene once it is whole.
	static GameObject Root(string name)
	{
		GameObject go = new GameObject(name);
		// Every root starts inactive and wakes only when Build activates it.
		go.SetActive(false);
		return go;
	}

	public static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		// worldPositionStays false keeps the child's local values, so a new child sits at its
		// parent's origin.
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	public static UILabel Label(GameObject parent, string name, string text)
	{
		UILabel label = Child(parent, name).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	// A prefab lies outside the scene, inactive, until Instantiate copies it.
	static GameObject Prefab(string name, params Type[] components)
	{
		// The components passed here are added by the constructor. Parented under the inactive
		// shelf, the prefab's own flag ends true, so a copy made under an active parent is active
		// while the original stays asleep.
		GameObject go = new GameObject(name, components);
		go.SetActive(false);
		go.transform.SetParent(shelf.transform, false);
		go.SetActive(true);
		return go;
	}

	/// <summary>
	/// Set in Build before the first Prefab call. A Prefab call before that would throw on
	/// shelf.transform.
	/// </summary>
	static GameObject shelf;
}
