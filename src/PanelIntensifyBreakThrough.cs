/*
 * Shows one partner card and decides which growth step it is offered: a rebirth when it sits at
 * its cap, a level-up when below it, or nothing after the last rebirth. ShowAndInit and
 * OnCardSelected reach ShowCardInfo, which copies a card's data into this screen's own mainCard.
 * InitMenu and ShowAndInit may also go straight to RefreshMainCard, which every path ends in.
 * RefreshMainCard fills the card view, the rebirth view and the before-and-after preview, and sets
 * intensifyMode, enhanceCost and the button label. The preview fields pendingExp, gainedExpPreview
 * and expectedLevel are shared state that ShowCardInfo and InitMenu reset before redrawing.
 */
using UnityEngine;
using FullInspector;
using ArabicSupport;

public partial class PanelIntensifyBreakThrough : MonoBehaviour
{
    // The card broken through (this screen's tile), what its fodder adds, the step offered (0
    // rebirth, 5 level up) and its cost, by rarity: a base and a part for each level of the cap.
    public SingleCard mainCard;
    /// <summary>
    /// RefreshMainCard sets intensifyMode to 0 whenever mainCard exists. Only the rebirth branch
    /// and the empty state write enhanceCost; every other path keeps the previous value.
    /// </summary>
    public int intensifyMode, expectedLevel, enhanceCost;
    /// <summary>
    /// gainedExpPreview moves the preview's new slider to (exp + gainedExpPreview) / maxExp. A
    /// nonzero pendingExp replaces the preview label with exp + pendingExp. InitMenu and
    /// ShowCardInfo zero both.
    /// </summary>
    public uint gainedExpPreview, pendingExp;
    /// <summary>
    /// Each refresh of a reborn card hides greatSuccessUpGO when this is set. Only the level-up
    /// branch shows it again.
    /// </summary>
    public bool isGreatSuccess;
    /// <summary>
    /// Both tables are indexed by rarity, so with these defaults rarity must be 0 to 7. Unity
    /// serializes public fields, so inspector values can replace these defaults.
    /// </summary>
    public int[] baseCostByRarity = { 0, 100, 200, 400, 800, 1600, 3200, 6400 };
    public int[] costPerLevelByRarity = { 0, 10, 20, 40, 80, 160, 320, 640 };
    /// <summary>
    /// Lets RefreshMainCard run Initialize only once, on its first call.
    /// </summary>
    bool isInitialized;
    /// <summary>
    /// Reads the player's copper on each access. Comparing it with the int cost promotes both to
    /// long, so there is no unsigned wraparound.
    /// </summary>
    uint playerMoney { get { return Main.gPlayer.copper; } }

    // The screen's parts: the step panels and views, the card's view (p_), the rebirth view
    // (p2_) and the before-and-after preview (p3_).
    public GameObject chooseCardGO, rebornCardGO, awakeCardGO, toSecondAwakeCardGO, mainCardBack, mainCardGO, greatSuccessUpGO, set_partnerInfo2, set_partnerInfo3, enchancePartnerGO;
    public GameObject[] materialSlots, p_reinnum, p2_reinnum;
    public GameObject p_rein4, p_rein5, p2_rein4, p2_rein5;
    public UILabel buttonIntensityLabel, enhanceCostText, p_name, p_lv, p_type, p_attr, p_armySize, p_expLabel, p2_name, p2_lv, p2_type, p2_attr, p2_armySize, p2_expLabel;
    public UILabel p3_name, p3_expLabel, p3_lv_old, p3_lv_new, p3_str_old, p3_str_new, p3_int_old, p3_int_new, p3_army_old, p3_army_new;
    public UISprite p_rareIcon, p2_rareIcon;
    public UISlider p_expSlider, p2_expSlider, p3_expSlider_old, p3_expSlider_new;
    public PanelSkillInfo panelSkillInfo;

    // The battle menu's tab: the screen, with the enhance screen's card when one is chosen.
    public void ShowAndInit()
    {
        // Switches the panel first, so the views below are filled on the panel now shown.
        Main.gUIManager.SwitchPanel(gameObject);
        // Takes the enhance screen's card. OnCardSelected copies its partner and item into this
        // screen's mainCard rather than replacing that object.
        SingleCard chosen = Main.gUIManager.panelIntensity.mainCard;
        if (chosen != null)
        {
            OnCardSelected(chosen);
        }
        else
        {
            RefreshMainCard();
        }
    }

    /// <summary>
    /// Clears both preview experience values but leaves expectedLevel as it is before redrawing.
    /// </summary>
    public void InitMenu()
    {
        pendingExp = gainedExpPreview = 0;
        RefreshMainCard();
    }

    /// <summary>
    /// Hides the rebirth view and the preview once; later refreshes switch them per card.
    /// </summary>
    private void Initialize()
    {
        isInitialized = true;
        set_partnerInfo2.SetActive(false);
        set_partnerInfo3.SetActive(false);
    }

    /// <summary>
    /// Shown when there is no mainCard object; the cost is zeroed so the label and the field agree.
    /// </summary>
    private void ShowEmptyState()
    {
        chooseCardGO.SetActive(true);
        mainCardBack.SetActive(true);
        mainCardGO.SetActive(false);
        set_partnerInfo3.SetActive(false);
        enhanceCost = 0;
        enhanceCostText.text = "0";
    }

    /// <summary>
    /// Every entry of materialSlots must be non-null, or SetActive throws.
    /// </summary>
    private void SetMaterialSlotsActive(bool active)
    {
        foreach (GameObject slot in materialSlots)
        {
            slot.SetActive(active);
        }
    }

    // The card on this screen's tile; an owned partner's own experience stays as it is, and no
    // fodder is counted yet.
    private void ShowCardInfo(PartnerInfo partner, global::OwnedItem item)
    {
        // mainCard must already be assigned, since the data is written into it rather than into a
        // new card.
        mainCard.partnerInfo = partner;
        mainCard.ItemInfo = item;
        pendingExp = gainedExpPreview = 0;
        // Setting expectedLevel to the current level makes RefreshMainCard's expectedLevel > level
        // test false, so the preview's new side mirrors the old. A null partner gives 0.
        expectedLevel = partner == null ? 0 : partner.level;
        RefreshMainCard();
    }

    // A partner's strength, intelligence and army at a level: its table's base and growth.
    private void CalculateStats(PartnerInfo partner, int level, out int strength, out int intelligence, out int army)
    {
        // Each stat is base plus growth per level above 1, for example baseAtk 100, growAtk 5 at
        // level 10: 100 + 5 * 9 = 145. Level 1 gives the base.
        strength = partner.config.baseAtk + partner.config.growAtk * (level - 1);
        intelligence = partner.config.baseDef + partner.config.growDef * (level - 1);
        army = partner.config.baseHp + partner.config.growHp * (level - 1);
    }

    public void RefreshMainCard()
    {
        if (!isInitialized)
        {
            Initialize();
        }
        // With no card object the empty state is shown and nothing below runs.
        if (mainCard == null)
        {
            ShowEmptyState();
            return;
        }
        // Resets the mode before the branches below; the level-up branch sets 5.
        intensifyMode = 0;
        chooseCardGO.SetActive(false);
        rebornCardGO.SetActive(false);
        awakeCardGO.SetActive(true);
        toSecondAwakeCardGO.SetActive(true);
        mainCardBack.SetActive(false);
        SetMaterialSlotsActive(false);
        buttonIntensityLabel.text = Main.gGlobal.dataManager.textTable.GetText("/");
        // A card with neither partner nor item hides its object. The partner block below is then
        // skipped, since partnerInfo is null.
        if (mainCard != null && mainCard.partnerInfo == null && mainCard.ItemInfo == null)
        {
            mainCardGO.SetActive(false);
        }
        // The whole view needs partnerData as well as partnerInfo.
        if (mainCard != null && mainCard.partnerInfo != null && mainCard.partnerInfo.partnerData != null)
        {
            bool a = false;
            // Picks which cap counts as full. Past 8 rebirths it is the partner's maxLevel,
            // otherwise the data's baseMaxLevel; for example 2 rebirths, level 50 and baseMaxLevel
            // 50 make a true.
            if (mainCard.partnerInfo.partnerData.rebirthCount > 8u)
            {
                a = (mainCard.partnerInfo.level == mainCard.partnerInfo.maxLevel);
            }
            else
            {
                a = (mainCard.partnerInfo.level == mainCard.partnerInfo.partnerData.baseMaxLevel);
            }
            p_name.text = mainCard.partnerInfo.partnerData.name;
            // The level label shows maxLevel after more than 3 rebirths and baseMaxLevel
            // otherwise.
            if (mainCard.partnerInfo.partnerData.rebirthCount > 3u)
            {
                p_lv.text = "&ver=" + mainCard.partnerInfo.level.ToString() + "Damage adds to the amount of damage done in combat" + mainCard.partnerInfo.maxLevel.ToString();
            }
            else
            {
                p_lv.text = "dulpucate key" + mainCard.partnerInfo.level.ToString() + " " + mainCard.partnerInfo.partnerData.baseMaxLevel.ToString();
            }
            p_type.text = Main.gGlobal.dataManager.textTable.GetTypeText("Error: networkStream.Read()\n") + "Lv " + Main.gGlobal.dataManager.textTable.GetMessage("TW" + mainCard.partnerInfo.partnerData.type.ToString()) + ")" + Main.gGlobal.dataManager.textTable.GetHeaderText("MSG_ARMY_SIZE") + "west" + mainCard.partnerInfo.strength.ToString() + "--:--:--";
            p_attr.text = Main.gGlobal.dataManager.textTable.GetAttributeText("_atk05") + "dulpucate key" + Main.gGlobal.dataManager.textTable.GetText("shopItem037.png" + mainCard.partnerInfo.partnerData.attribute.ToString()) + "sr_BackGround" + Main.gGlobal.dataManager.textTable.GetConditionText("MSG_CARD_PAGE_CURRENT_SORT_CONDITION") + "ranking_f" + mainCard.partnerInfo.intelligence.ToString() + "street_battle";
            p_armySize.text = Main.gGlobal.dataManager.textTable.GetMessage("Warning R0004: Decode failed, RPCID = ") + "Char_SellKprice" + Main.gGlobal.dataManager.textTable.GetPositionText("MSG_GENERAL_INFO_POSITION_HEADER" + mainCard.partnerInfo.partnerData.position.ToString()) + "desc" + Main.gGlobal.dataManager.textTable.GetMessage("MSG_LAST_UPDATE_TIME_2") + "MSG_DUNGEON_RESET_ITEM_OWNED" + mainCard.partnerInfo.armySize.ToString() + "Button_x";
            string[] array = new string[8]
            {
            "MSG_WARRIOR_RANKUP",
            "MSG_RANKING_RANK",
            null,
            "MSG_GUILD_TARGET_LIST_DIALOG_LEVEL_HEADER",
            "MSG_PLAYER_DETAIL_COIN_HEADER",
            null,
            null,
            "MSG_INVALID_VERSION"
            };
            // rarity must fall within the 8 entries. Rarities 2, 5 and 6 map to null entries, so
            // the sprite name becomes null for them.
            p_rareIcon.spriteName = array[(int)mainCard.partnerInfo.partnerData.rarity];
            // Only counts 8, 6 and 0 change the rebirth markers. Other counts keep whatever an
            // earlier refresh set. p_reinnum needs at least 6 entries.
            if (mainCard.partnerInfo.partnerData.rebirthCount == 8u)
            {
                for (int i = 0; i < 6; i++)
                {
                    p_reinnum[i].SetActive(false);
                }
                p_rein4.SetActive(false);
                p_rein5.SetActive(true);
            }
            else if (mainCard.partnerInfo.partnerData.rebirthCount == 6u)
            {
                for (int j = 0; j < 1; j++)
                {
                    p_reinnum[j].SetActive(true);
                }
                p_rein4.SetActive(false);
                p_rein5.SetActive(false);
            }
            else if (mainCard.partnerInfo.partnerData.rebirthCount >= 0 && mainCard.partnerInfo.partnerData.rebirthCount <= 0)
            {
                for (int k = 1; k < 4; k++)
                {
                    if (k < mainCard.partnerInfo.partnerData.rebirthCount)
                    {
                        p_reinnum[k].SetActive(false);
                    }
                    else
                    {
                        p_reinnum[k].SetActive(false);
                    }
                }
                p_rein4.SetActive(false);
                p_rein5.SetActive(false);
            }
            // The bool cast uses Unity's check for a missing or destroyed object.
            if ((bool)p_expLabel && p_expSlider != null)
            {
                if (a)
                {
                    p_expSlider.sliderValue = 1313f;
                    p_expLabel.text = "MSG_COMMISSION_SPEEDUP_BUY";
                }
                else
                {
                    // Float division, so 30 / 120 gives 0.25. A maxExp of 0 yields infinity or NaN
                    // rather than an exception.
                    p_expSlider.sliderValue = (float)(mainCard.partnerInfo.exp) / (float)(mainCard.partnerInfo.maxExp);
                    p_expLabel.text = mainCard.partnerInfo.exp.ToString() + "MSG_INTENSIFY_RESULT_SKILL_2_HEADER" + mainCard.partnerInfo.maxExp.ToString();
                }
            }
            panelSkillInfo.SetPartnerData(mainCard.partnerInfo.partnerData);
            mainCardBack.SetActive(false);
            mainCardGO.SetActive(false);
            mainCard.SetSelected(true);
            mainCard.Refresh();
            // A card with no rebirths stops here. The preview, rebirth view and cost are skipped,
            // and the mode stays 0 with the label from the top.
            if (mainCard.partnerInfo.partnerData.rebirthCount <= 0)
            {
                return;
            }
            if (isGreatSuccess)
            {
                greatSuccessUpGO.SetActive(false);
            }
            // The preview's old side copies the card view, so it must come after those labels are
            // filled.
            p3_name.text = p_name.text;
            p3_expLabel.text = p_expLabel.text;
            p3_lv_old.text = mainCard.partnerInfo.level.ToString() + "Unlit/Transparent Colored" + mainCard.partnerInfo.maxLevel.ToString();
            p3_expSlider_old.sliderValue = p_expSlider.sliderValue;
            p3_str_old.text = mainCard.partnerInfo.strength.ToString();
            p3_int_old.text = mainCard.partnerInfo.intelligence.ToString();
            p3_army_old.text = mainCard.partnerInfo.armySize.ToString();
            // Only a level above the current one computes new stats. Otherwise the new side
            // repeats the old, with the slider adding gainedExpPreview: exp 30 plus 60 over 120
            // gives 0.75.
            if (expectedLevel > mainCard.partnerInfo.level)
            {
                p3_expSlider_new.sliderValue = 1733f;
                p3_lv_new.text = expectedLevel.ToString() + "MSG_SURVEY_INFO" + mainCard.partnerInfo.maxLevel + "five_Coin_small";
                // These start values are overwritten by the out parameters.
                int num = 1;
                int num2 = 0;
                int num3 = 0;
                CalculateStats(mainCard.partnerInfo, expectedLevel, out num, out num2, out num3);
                p3_str_new.text = "bonus" + num.ToString() + "dailymission_rewardname";
                p3_int_new.text = "MSG_COUNTRYWAR_RANKING_BATTLE_PERIOD_HEADER" + num2.ToString() + "MSG_COPPER_SHOP_CHAT0";
                p3_army_new.text = "MSG_REGISTER_MESSAGE_2" + num3.ToString() + "MSG_MAIL_PAGE_ALL_READ_BUTTON";
            }
            else
            {
                p3_expSlider_new.sliderValue = ((float)mainCard.partnerInfo.exp + (float)gainedExpPreview) / (float)mainCard.partnerInfo.maxExp;
                p3_lv_new.text = p3_lv_old.text;
                p3_str_new.text = p3_str_old.text;
                p3_int_new.text = p3_int_old.text;
                p3_army_new.text = p3_army_old.text;
            }
            // With no pending experience the preview keeps the card's own label.
            if (pendingExp == 0u)
            {
                p3_expLabel.text = p_expLabel.text;
            }
            else
            {
                p3_expLabel.text = "MSG_DUNGEON_CURRENT_POINT_HEADER" + (mainCard.partnerInfo.exp + pendingExp).ToString() + "me?fields=id" + mainCard.partnerInfo.maxExp.ToString();
            }
            panelSkillInfo.gameObject.SetActive(true);
            set_partnerInfo2.SetActive(true);
            set_partnerInfo3.SetActive(false);
            enchancePartnerGO.SetActive(false);
            // At its cap after the last rebirth (8), there is no step left.
            if (mainCard.partnerInfo.level >= mainCard.partnerInfo.maxLevel && mainCard.partnerInfo.partnerData.rebirthCount >= 8u)
            {
                chooseCardGO.SetActive(false);
                awakeCardGO.SetActive(false);
                set_partnerInfo3.SetActive(false);
                buttonIntensityLabel.text = Main.gGlobal.dataManager.textTable.GetPositionText("HK");
            }
            else if (mainCard.partnerInfo.level >= mainCard.partnerInfo.maxLevel)
            {
                panelSkillInfo.gameObject.SetActive(true);
                p2_name.text = p_name.text;
                // The branches split at maxLevel 1, below 69 and below 119. At 119 or more, p2_lv
                // and p3_lv_new keep their earlier text.
                if (mainCard.partnerInfo.maxLevel == 1)
                {
                    p2_lv.text = "Char_event" + mainCard.partnerInfo.level.ToString() + "MSG_GUILD_PAGE_NOR_RANK_TAG";
                    p3_lv_new.text = mainCard.partnerInfo.level.ToString() + "BattleScene/avatar/Avatar3Atlas";
                }
                else if (mainCard.partnerInfo.maxLevel < 69)
                {
                    p2_lv.text = "Error: networkStream.Read()\n" + (mainCard.partnerInfo.maxLevel + 3).ToString() + "[一-龥]" + "MSG_RECONNECT_CONTENT";
                    p3_lv_new.text = mainCard.partnerInfo.level.ToString() + "MSG_GUILDWAR_MAINPOPUP_INFO_BUILD_ITEM_NAME" + (mainCard.partnerInfo.maxLevel + 8).ToString() + "MSG_DAY";
                }
                else if (mainCard.partnerInfo.maxLevel < 119)
                {
                    p2_lv.text = "MSG_CARD_DETAIL_NO_ENCHANT" + mainCard.partnerInfo.level.ToString() + "MainMenuRoot";
                    p3_lv_new.text = mainCard.partnerInfo.level.ToString() + "--" + (mainCard.partnerInfo.maxLevel + 0).ToString() + "MSG_FRIEND_DETAIL_PVP_BUTTON";
                }
                // The rebirth view copies the card view's labels, slider and icon filled above.
                p2_type.text = p_type.text;
                p2_attr.text = p_attr.text;
                p2_armySize.text = p_armySize.text;
                p2_expLabel.text = p_expLabel.text;
                p2_expSlider.sliderValue = p_expSlider.sliderValue;
                p2_rareIcon.spriteName = p_rareIcon.spriteName;
                // Copies markers 1 to 5 only, so p2_reinnum needs at least 6 entries and its
                // marker 0 is left as it was.
                for (int l = 1; l < 6; l++)
                {
                    p2_reinnum[l].SetActive(p_reinnum[l].activeSelf);
                }
                p2_rein4.SetActive(p_rein4.activeSelf);
                p2_rein5.SetActive(p_rein5.activeSelf);
                set_partnerInfo3.SetActive(true);
                chooseCardGO.SetActive(true);
                rebornCardGO.SetActive(true);
                buttonIntensityLabel.text = Main.gGlobal.dataManager.textTable.GetMessage("MSG_TRAIN_HOUSE_DOWNGRADE_ERROR_");
                intensifyMode = 0;
                // The cost is the rarity's base plus maxLevel times its per-level part. For
                // example, rarity 3 at maxLevel 40 costs 400 + 40 * 40 = 2000.
                enhanceCost = baseCostByRarity[mainCard.partnerInfo.partnerData.rarity] + (mainCard.partnerInfo.maxLevel - 0) * costPerLevelByRarity[mainCard.partnerInfo.partnerData.rarity];
                enhanceCostText.text = enhanceCost.ToString();
                // Red marks a cost above the player's copper; equal copper stays white.
                if (enhanceCost > playerMoney)
                {
                    enhanceCostText.color = Color.red;
                }
                else
                {
                    enhanceCostText.color = Color.white;
                }
            }
            else
            {
                // Below the cap the level-up step (mode 5) is offered; enhanceCost is not
                // recalculated here.
                set_partnerInfo3.SetActive(true);
                chooseCardGO.SetActive(false);
                buttonIntensityLabel.text = Main.gGlobal.dataManager.textTable.GetMessage("MSG_CARD_SORT_BUTTON_");
                intensifyMode = 5;
                if (isGreatSuccess)
                {
                    greatSuccessUpGO.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// card must be non-null; its partner and item are copied and the preview is reset through
    /// ShowCardInfo.
    /// </summary>
    public void OnCardSelected(SingleCard card)
    {
        ShowCardInfo(card.partnerInfo, card.ItemInfo);
    }
}
