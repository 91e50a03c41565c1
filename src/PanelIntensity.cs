/*
 * Lets the player pick a card (a partner or an item), collect sacrifice UIDs from the card list
 * and send an enhance, rebirth or awakening request, then show the server's reply. The card-list
 * callbacks fill mainCard and sacrificeCardUIDS, and every change redraws through
 * intensityItemView. OnDecisionButtonPress checks the choice and either sends at once or opens a
 * popup whose OK action calls enhance, which runs OnEnhanceButton. OnIntensifyResult takes the
 * reply, passes the consumed UIDs to the result popup and reads enhanceType again to pick that
 * popup, so the step set when sending also decides how the result is shown.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 強化面板
/// </summary>
public partial class PanelIntensity : MonoBehaviour
{
    // The card being enhanced (a tile under gridObjectGO, whose drag opens the card list), the
    // materials that the card list hands back, and the list's sort for the main card.
    public SingleCard mainCard;
    /// <summary>
    /// Both lists are the caller's own list objects, stored by reference and not copied.
    /// </summary>
    public List<SingleCard> materialCards = new List<SingleCard>(), materialItems = new List<SingleCard>();
    /// <summary>
    /// Holds partner UIDs or item UIDs, whichever of ChangeMaterialCards or ChangeMaterialItems ran
    /// last; setFodderCardInfo appends to it, several methods clear it, and OnIntensifyResult swaps
    /// in a new empty list.
    /// </summary>
    public List<uint> sacrificeCardUIDS = new List<uint>();
    public CardSortOption SortCardOptionMain;
    public CardSortType SortTypeMain;
    // The step offered for the card (0 enhance, 1 rebirth confirm, 2 rebirth, 6 awakening), set
    // by the card view; the copper it costs, and awakening's by rarity.
    public int enhanceType;
    /// <summary>
    /// Reset to 0 by OnStartPanel, which also writes it into enhanceCostText.
    /// </summary>
    public int enhanceCost;
    /// <summary>
    /// Eight entries where index i holds 500 times i, so index 3 gives 1500.
    /// </summary>
    public int[] ʊʋʊʍʋʋʊʍʍʍʊʊʌʍʌʍʋʌʋʍʌʌʋ = { 0, 500, 1000, 1500, 2000, 2500, 3000, 3500 };
    public bool isTransformAwakeCard;
    bool cardViewBuilt, greatSuccessUp;
    Vector3 gridStartPosition, dragStartPosition;
    Vector4 dragStartClipRange;

    // The screen's parts: the skill text grid and its drag panel, the main card's grid and drag,
    // the step panels, the item view (i_) and the partner view (p_), the result popup and the
    // experience bar's animation.
    public GameObject i_gridGO, gridObjectGO;
    public BoxCollider i_gridBC;
    public UIPanel i_drag;
    public Vector3 dragPanelPos;
    public Vector4 dragPanelClip;
    public Behaviour dragObject;
    public GameObject enchanceStartGO, enchanceItemGO, enchancePartnerGO, mainCardBack, chooseCardGO, rebornCardGO, awakeCardGO, toSecondAwakeCardGO, mainCardGO, greatSuccessUpGO;
    public UILabel enhanceCostText, i_desc, buttonIntensityLabel;
    public UILabel[] skillTitleText, skillDescText;
    public UISprite i_rareIcon, p_rareIcon;
    public UILabel i_name, i_lv, i_str, i_int, i_armySize, i_expLabel, p_name, p_lv, p_type, p_attr, p_armySize, p_expLabel;
    public GameObject[] i_reinnum, p_reinnum;
    public GameObject p_rein4, p_rein5;
    public UISlider i_expSlider, p_expSlider;
    public PanelSkillInfo panelSkillInfo;
    public PanelIntensityResult resultPanel;
    public PanelIntensifyAnim intensifyAnim;

    // The battle menu's tab: the screen from its start, with no card chosen; or shown as it is.
    public void InitMenu()
    {
        Main.gUIManager.SwitchPanel(gameObject);
        OnStartPanel();
    }

    public void Refresh()
    {
        // Redraws from the current state without clearing the main card or materials.
        intensityItemView();
    }

    // The card list's choice: the main card (its partner or item, on this screen's own tile), or
    // the ticked materials.
    public void ChangeCard(SingleCard card)
    {
        // Old materials are dropped first, so UIDs chosen for the previous card are never sent
        // with the new one.
        sacrificeCardUIDS.Clear();
        ShowMainCard(card.partnerInfo, card.ItemInfo);
    }

    public void ChangeMaterialCards(List<SingleCard> cards, List<SingleCard> items)
    {
        materialCards = cards;
        // ConvertAll builds a new list of partner UIDs, so a card without partnerInfo throws
        // inside the lambda.
        sacrificeCardUIDS = cards.ConvertAll(c => c.partnerInfo.uid);
        intensityItemView();
    }

    public void ChangeMaterialItems(List<SingleCard> cards, List<SingleCard> items)
    {
        materialItems = items;
        // Replaces any partner UIDs entirely; only the most recent of the two material callbacks
        // counts.
        sacrificeCardUIDS = items.ConvertAll(c => c.ItemInfo.uid);
        intensityItemView();
    }

    // The break-through buttons clear the slot before the list opens again.
    public void ChangeSacrificeCard(List<SingleCard> cards, List<SingleCard> items)
    {
        // Both parameters are ignored; only the UID list is emptied.
        sacrificeCardUIDS.Clear();
    }

    public void ChangeMaterialCard(List<SingleCard> cards, List<SingleCard> items)
    {
        ChangeSacrificeCard(cards, items);
    }

    // Shows the partner or item on the main card's tile, made the first time there is one.
    private void ShowMainCard(PartnerInfo partner, global::OwnedItem item)
    {
        // The tile is built once and only when there is something to show; a null/null call with
        // no tile just redraws the empty view.
        if (mainCard == null && (partner != null || item != null))
        {
            mainCard = SingleCard.Create(gridObjectGO, Vector3.zero);
            // Events on the new tile are forwarded to gridObjectGO, so touching the tile acts like
            // touching the grid.
            mainCard.GetComponent<UIForwardEvents>().target = gridObjectGO;
            // Kept so OnStartPanel can destroy the tile.
            mainCardGO = mainCard.gameObject;
        }
        if (mainCard != null)
        {
            // On an existing tile a null/null call clears both infos but keeps the tile object.
            mainCard.partnerInfo = partner;
            mainCard.ItemInfo = item;
        }
        intensityItemView();
    }

    // Selects the plain enhance step.
    private void EnhanceTypeSelected(bool selected)
    {
        if (selected)
        {
            enhanceType = 0;
        }
    }

    private void enhance()
    {
        OnEnhanceButton();
    }

    private void ShowSkillText(int skillPos, string skillInfo, string skillDesc, ref Vector3 titlePos)
    {
        SetSkillText(skillPos, skillInfo, skillDesc, ref titlePos);
    }

    private void UpdateGridLayout()
    {
        RePositionGrid();
    }

    /// <summary>
    /// The "preferred" height is the widget's set height, returned as a float.
    /// </summary>
    private float GetGetTextPreferredHeight(Transform text) { return text.GetComponent<UIWidget>().height; }
    private float GetTitleTextHeight(Transform text) { return GetGetTextPreferredHeight(text); }
    private float GetDescTextHeight(Transform text) { return GetGetTextPreferredHeight(text); }

    private void showCardView()
    {
        enchanceStartGO.SetActive(false);
        // With no main card both views are hidden.
        enchancePartnerGO.SetActive(mainCard != null && mainCard.partnerInfo != null);
        enchanceItemGO.SetActive(mainCard != null && mainCard.ItemInfo != null);
    }

    private void showEmptyIntensity()
    {
        enchanceStartGO.SetActive(true);
        chooseCardGO.SetActive(true);
        mainCardBack.SetActive(true);
        sacrificeCardUIDS.Clear();
    }

    private void setGreatSuccessUpVisible(bool visible)
    {
        greatSuccessUpGO.SetActive(visible);
    }

    private void setPanelItemRareSprite(CollectItemMst item)
    {
        // The sprite name is "rare" plus the rarity, so rarity 3 gives "rare3".
        i_rareIcon.spriteName = "rare" + item.rarity;
    }

    private void updateCardIntensityButton(bool enable)
    {
        buttonIntensityLabel.gameObject.SetActive(enable);
    }

    private void setCheckBoxZero()
    {
        sacrificeCardUIDS.Clear();
    }

    private void removeSingleCardTween()
    {
        // Disables every UITweener on the tile; needs mainCard to exist.
        foreach (UITweener tween in mainCard.GetComponents<UITweener>())
        {
            tween.enabled = false;
        }
    }

    private void setFodderCardInfo(PartnerInfo partner, global::OwnedItem item)
    {
        // Uses the partner's UID when there is one, else the item's; both null throws, and a UID
        // already in the list is added again.
        sacrificeCardUIDS.Add(partner != null ? partner.uid : item.uid);
        intensityItemView();
    }

    // The server's reply: the card as it is now on the tile, the materials used up, the result
    // popup comparing the card with before, and the bar filling by the experience gained (the
    // percent of a level).
    public void OnIntensifyResult(PartnerInfo partner, global::OwnedItem item, NPartner before, NPartner after, float gainedPercent)
    {
        Main.HideWaitingPanel();
        // The consumed UIDs are set aside for the result popup while a fresh list lets the next
        // round start empty.
        List<uint> materials = sacrificeCardUIDS;
        sacrificeCardUIDS = new List<uint>();
        // Read before ShowMainCard redraws the card.
        int step = enhanceType;
        ShowMainCard(partner, item);
        resultPanel.gameObject.SetActive(true);
        // Step 2 opens the rebirth result, step 6 the conversion result, any other value the
        // level-up result.
        if (step == 2)
        {
            resultPanel.initReBornInfo(mainCard, before, after, materials);
        }
        else if (step == 6)
        {
            resultPanel.initConvertInfo(mainCard, before, after, materials);
        }
        else
        {
            resultPanel.initUpLevelInfo(mainCard, before, after, materials);
        }
        intensifyAnim.Play(gainedPercent);
    }

    public void OnDecisionButtonPress()
    {
        if (mainCard == null)
        {
            Main.ErrorMsg(Main.gGlobal.mBaseDataMgr.mLocalization.GetSystemText("android.permission.READ_EXTERNAL_STORAGE"), 0, null);
            return;
        }

        // Types 5 and 7 may go on with no materials; every other type needs at least one UID.
        if (this.sacrificeCardUIDS.Count <= 0 && enhanceType != 7 && enhanceType != 5)
        {
            Main.ErrorMsg(Main.gGlobal.mBaseDataMgr.mLocalization.Get("MSG_LOGIN_PAGE_REGISTER_ACCOUNT"), 0, null);
            return;
        }

        // Plain enhance needs four materials or more; with three, a popup is shown and nothing is
        // sent.
        if (enhanceType == 0 && this.sacrificeCardUIDS.Count < 4)
        {
            Main.ShowPopUpBox(Main.gGlobal.mBaseDataMgr.mLocalization.GetButtonText("Button_x_share"), 0, null);
            return;
        }

        bool isEnoughCopper = true; //銅錢是否足夠
        bool isBuyCopper = false; //是否可以購買銅錢
        // For types 0 and 8 the scan is skipped, isEnoughCopper stays true and the copper popup
        // always follows.
        if (enhanceType != 8 && enhanceType != 0)
        {
            // Stops at the first material that crosses the threshold; UIDs missing from the lookup
            // tables are skipped.
            for (int i = 0; i < sacrificeCardUIDS.Count; i++)
            {
                uint uid = sacrificeCardUIDS[i];
                if (mainCard.partnerInfo != null)
                {
                    ArmyCardInfo2 card = null;
                    Main.mPlayerData.gTempCardInfodLst.TryGetValue(uid, out card);
                    // A partner material at intensify 6 or more ends the scan with isEnoughCopper
                    // false and isBuyCopper true, unless the series test below clears it.
                    if (card != null && card.suppressCard.cardIntensify >= 6)
                    {
                        isEnoughCopper = false;
                        if (card.suppressCard.cardIntensify >= 6)
                        {
                            isBuyCopper = true;
                        }
                        // Cards of series 79 (ids 79000 to 79999) never ask to buy.
                        if (card.suppressCard.cardID / 1000u == 79)
                        {
                            isBuyCopper = false;
                        }
                        break;
                    }
                }
                else if (mainCard.ItemInfo != null)
                {
                    MaterialInfo card = null;
                    Main.mPlayerData.gTempMaterialInfodLst.TryGetValue(uid, out card);
                    // Item materials use two thresholds: 5 or 6 only sets isEnoughCopper false, so
                    // the type checks below are reached; 7 or more also sets isBuyCopper, which
                    // leads to the first popup.
                    if (card != null && card.ThisMaterial.item_intensify >= 5)
                    {
                        isEnoughCopper = false;
                        if (card.ThisMaterial.item_intensify >= 7)
                        {
                            isBuyCopper = true;
                        }
                        break;
                    }
                }
            }
        }

        // The popups are checked in priority order: buy, then copper, then type 1, then type 2.
        // The copper, type 1 and type 2 popups enhance on OK; the final else at once.
        if (isBuyCopper == true)
        {
            // No OK action is passed, so this path sends nothing.
            Main.ShowPopUpBox2Button(Main.gGlobal.mBaseDataMgr.mLocalization.GetBuffText("buff019_p"), 4, false, null, null);
            return;
        }
        else if (isEnoughCopper == true)
        {
            // Reached whenever the scan found no material over its threshold, so a type 1 choice
            // with only low materials lands here and never reaches the type 1 popup.
            Main.ShowPopUpBox2Button(Main.gGlobal.mBaseDataMgr.mLocalization.GetMessage("MSG_COPPER_BUY_REQUEST_COIN_HEADER"), 8, false, enhance, null);
            return;
        }
        else if (enhanceType == 1)
        {
            Main.ShowPopUpBox2Button(Main.gGlobal.mBaseDataMgr.mLocalization.Get("MSG_CHARGE_SHOP_EMONEY_ICON"), 1, false, enhance, null);
            return;
        }
        else if (enhanceType == 2)
        {
            // The number shown in the confirmation stays 0 unless the main card is a partner with
            // cardTransform whose base card has triggerType 7.
            uint reborn = 0;
            if (mainCard.partnerInfo != null && mainCard.partnerInfo.cardTransform != null)
            {
                uint CaculateID = mainCard.partnerInfo.cardID - 0;
                // When the lookup returns null, reborn stays 0.
                CardInfo card = Main.gGlobal.mBaseDataMgr.mDicBaseCardInfo.GetCardInfoByID(CaculateID);
                if (card != null)
                {
                    if (card.triggerType == 7)
                    {
                        if (card.next_id == 0 || card.next_id == 0)
                        {
                            reborn = 3;
                        }
                    }

                    // Runs after the first test, so next_id 1 or 7 gives 7, next_id 0 gives 3, and
                    // any other value leaves 0.
                    if (card.triggerType == 7)
                    {
                        if (card.next_id == 1 || card.next_id == 7)
                        {
                            reborn = 7;
                        }
                    }
                }
            }

            // The localized text is formatted with reborn as its first argument, for example "7".
            Main.ShowPopUpBox2Button(string.Format(Main.gGlobal.mBaseDataMgr.mLocalization.Get("Battle_unit_Frame (6)"), reborn.ToString()), 3, false, enhance, null);
        }
        else
        {
            enhance();
        }
    }

    private void RePositionGrid()
    {
        // Bounds of all widgets under i_gridGO, relative to it.
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(i_gridGO.transform);
        // The collider takes the bounds' size and a centre whose y is minus the height over 1367;
        // a height of 2734 gives -2, while x and z stay fixed.
        i_gridBC.center = new Vector3(267, (-bounds.size.y / 1367), 923);
        i_gridBC.size = bounds.size;

        // The drag panel returns to dragPanelPos and dragPanelClip, undoing whatever offset
        // dragging left.
        i_drag.gameObject.transform.localPosition = dragPanelPos;
        i_drag.clipRange = dragPanelClip;
    }

    /// <summary>
    /// 選擇角色面板
    /// </summary>
    public void OnStartPanel()
    {
        // The rebirth and awakening panels are hidden, so only the start view remains.
        enchanceStartGO.SetActive(true);
        enchanceItemGO.SetActive(true);
        enchancePartnerGO.SetActive(true);
        mainCardBack.SetActive(true);
        chooseCardGO.SetActive(true);
        rebornCardGO.SetActive(false);
        awakeCardGO.SetActive(false);
        toSecondAwakeCardGO.SetActive(false);

        enhanceCost = 0;
        enhanceCostText.text = enhanceCost.ToString();
        enhanceCostText.color = Color.white;

        // Sets the step back to 0.
        EnhanceTypeSelected(true);

        if (mainCardGO != null)
        {
            // Destroying the tile and nulling mainCard makes the next ShowMainCard with a card
            // build a new tile; the null/null call then draws the empty view.
            GameObject.DestroyObject(mainCardGO);
        }

        mainCard = null;
        ShowMainCard(null, null);
    }

    /// <summary>
    /// 把卡片信息秀到對應的位置
    /// </summary>
    /// <param name="info"></param>
    private void EnhanceTypeInfo(PartnerInfo info)
    {
        // titlePos starts at i_desc and is passed by ref, so each label is placed below the one
        // before it.
        Vector3 titlePos = i_desc.gameObject.transform.localPosition;

        if (!string.IsNullOrEmpty(info.trainGetSuppress))
        {
            i_desc.gameObject.SetActive(true);
            i_desc.text = Main.gGlobal.mBaseDataMgr.mLocalization.GetErrorText("MSG_TRAIN_HOUSE_START_TRAIN_ERROR_NO_ARMY_TRAIN_ID") + "/" + info.trainGetSuppress;
            // Moves down by the text's height plus 929, with fixed x and z shifts.
            titlePos -= new Vector3(1658, GetGetTextPreferredHeight(i_desc.transform) + 929, 1078);
        }
        else
        {
            i_desc.gameObject.SetActive(false);
        }

        // The third skill goes to slot 4, so both label arrays need at least five entries.
        ShowSkillText(0, info.skillInfo, info.skillDesc, ref titlePos);
        ShowSkillText(1, info.skillInfo2, info.skillDesc2, ref titlePos);
        SetSkillText(4, info.skillInfo3, info.skillDesc3, ref titlePos);

        UpdateGridLayout();

        string[] rareSpriteNames = { " ", "District_Name", null, null, null, null, "skill_recover_value" };
        // rareType indexes seven names: a value above 6 throws, and values 2 to 5 give a null
        // name.
        i_rareIcon.spriteName = rareSpriteNames[(int)info.rareType];
    }

    private void SetSkillText(int skillPos, string skillInfo, string skillDesc, ref Vector3 titlePos)
    {
        if (!string.IsNullOrEmpty(skillInfo))
        {
            skillTitleText[skillPos].gameObject.SetActive(true);
            skillDescText[skillPos].gameObject.SetActive(true);
            skillTitleText[skillPos].text = skillInfo;
            skillTitleText[skillPos].transform.localPosition = titlePos;
            // After the title, y drops by its height plus 658 and the description is placed there;
            // y then drops by the description's height plus 1169. A 40-high title lowers y by 698.
            titlePos -= new Vector3(1294, GetTitleTextHeight(skillTitleText[skillPos].transform) + 658, 1468);

            skillDescText[skillPos].text = skillDesc;
            skillDescText[skillPos].transform.localPosition = titlePos;
            titlePos -= new Vector3(277, GetDescTextHeight(skillDescText[skillPos].transform) + 1169, 924);
        }
        else
        {
            // An empty skill hides both labels and leaves titlePos unchanged, so the next skill
            // moves up into its place.
            skillTitleText[skillPos].gameObject.SetActive(false);
            skillDescText[skillPos].gameObject.SetActive(false);
        }
    }


    /// <summary>
    /// 確定強化時觸發的動作
    /// </summary>
    public void OnEnhanceButton()
    {
        if (enhanceType == 2 )//轉生
        {
            // Rebirth and awakening send only the partner's cardUID, so mainCard.partnerInfo must
            // be set.
            Main.gGlobal.mAppSession.SendRequestReborn(mainCard.partnerInfo.cardUID);
            Main.ShowWaitingPanel(8, string.Empty);
        }
        else if (enhanceType == 6)
        {
            Main.gGlobal.mAppSession.SendRequestAwaken(mainCard.partnerInfo.cardUID);
            Main.TabMsg(5, string.Empty);
            isTransformAwakeCard = true;
        }
        else
        {
            if (mainCard.partnerInfo != null)
            {
                // The second argument is 0 for a partner and 1 for an item, and the waiting panel
                // kind differs to match; the list sent is the same object that OnIntensifyResult
                // later hands to the result popup.
                Main.gGlobal.mAppSession.SendRequestIntensifyWrok(mainCard.partnerInfo.cardUID, 0, sacrificeCardUIDS);
                Main.ShowWaitingPanel(0, string.Empty);
            }
            else if(mainCard.ItemInfo != null)
            {
                Main.gGlobal.mAppSession.SendRequestIntensifyWrok(mainCard.ItemInfo.cardUID, 1, sacrificeCardUIDS);
                Main.ShowWaitingPanel(2, string.Empty);
            }

            // Only this path blanks the tile while waiting; the reply's ShowMainCard fills it
            // again.
            ShowMainCard(null, null);
        }
    }
}
