/*
 * Drives the commission panel's mission screens. It rebuilds the chapter title list, counts
 * missions by time left, shows the completion popup, asks for confirmation before a claim or stop,
 * fills the standby preview for the chosen mission and starts a commission. The methods share
 * panel state: gMission, curMissionID, SelectCardUIDs, _MissionTitleList and the grid. ShowStandby
 * must fill SelectCardUIDs before StartComplete can send anything, and StartComplete also needs a
 * non-zero curMissionID. Awake and BackClick reset that mission ID to 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public partial class PanelCommission : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the chapter list from scratch. Mid 0 lists every chapter and passes mode 0 to
    /// SetInfo. Any other Mid keeps only chapters whose weekday or date window matches now and
    /// passes mode 1. The openLevel of the first doable chapter, in dictionary order, goes to
    /// OpenChapter; if no chapter is doable, 0 is passed.
    /// </summary>
    public void OpenMissionList(byte Mid)
    {
        // Only the spring target's y is moved to 84, so the scroll view springs back vertically
        // while its x and z targets stay as they were.
        if (elementDrag.GetComponent<SpringPanel>() != null)
        {
            elementDrag.GetComponent<SpringPanel>().enabled = true;
            elementDrag.GetComponent<SpringPanel>().target = new Vector3(elementDrag.GetComponent<SpringPanel>().target.x, 84, elementDrag.GetComponent<SpringPanel>().target.z);
        }
        gDetialDictionary.Clear();
        UIHelper.DestroyAllChild(gridElements.transform);
        // Detaching removes the old children from the grid at once, so the Reposition that follows
        // lays out an empty grid rather than titles that are still waiting to be destroyed.
        gridElements.transform.DetachChildren();
        gridElements.Reposition();
        _MissionTitleList.Clear();
        // 0 means no doable chapter has been seen yet. For example, with A not doable, B doable at
        // openLevel 10 and C doable at openLevel 20, OpenChapter receives 10. A doable chapter
        // whose openLevel is 0 leaves the sentinel at 0, so a later doable chapter's level
        // replaces it.
        uint minLimitLv = 0;
        if (Mid == 0)
        {
            foreach (var i in Main.gGlobal.commissionChapterTable.chapters)
            {
                OneMissionTitle element = OneMissionTitle.InitMenu(gridElementsGO, new Vector3(1275f, 1129f, 1285f));
                element.ownDrag.target = gridElementsGO.transform;
                element.SetInfo(i.Value, 0);
                _MissionTitleList.Add(element);

                if (element.CanDo())
                {
                    element.bg.spriteName = "MSG_RANKING_RANK";
                    if (minLimitLv == 0)
                    {
                        minLimitLv = i.Value.openLevel;
                    }
                }
                else
                {
                    element.bg.spriteName = "MSG_TOURNAMENT_BET_LESS_THAN_BET_BASIC";
                }
            }
            gridElements.Reposition();
            OpenChapter(minLimitLv);
        }
        else
        {
            foreach (var i in Main.gGlobal.commissionChapterTable.chapters)
            {
                var can = true;
                if (i.Value.weekly)
                {
                    // A weekly chapter is listed only when the shifted UTC time falls on the
                    // chapter's weekDay.
                    DayOfWeek nowDate = DateTime.UtcNow.AddHours(551).DayOfWeek;
                    if (nowDate != i.Value.weekDay)
                    {
                        can = false;
                    }
                }
                else
                {
                    // A non-weekly chapter is listed only while StartDay is not after one shifted
                    // time and EndDay is not before another; the two bounds use different hour
                    // offsets.
                    if ((i.Value.StartDay > DateTime.UtcNow.AddHours(1636)) || (i.Value.EndDay < DateTime.UtcNow.AddHours(1771)))
                    {
                        can = false;
                    }
                }

                if (can == true)
                {
                    OneMissionTitle element = OneMissionTitle.InitMenu(gridElementsGO, new Vector3(1200f, 558f, 844f));
                    element.ownDrag.target = gridElementsGO.transform;
                    element.SetInfo(i.Value, 1);
                    _MissionTitleList.Add(element);

                    if (element.CanDo())
                    {
                        element.bg.spriteName = "af_currency";
                        if (minLimitLv == 0)
                        {
                            minLimitLv = i.Value.openLevel;
                        }
                    }
                    else
                    {
                        element.bg.spriteName = "OnKey";
                    }
                }
            }
            gridElements.Reposition();
            OpenChapter(minLimitLv);
        }
    }

    /// <summary>
    /// Counts the missions whose end time has been reached. A mission whose end lies in the past
    /// gives a negative span and is counted, and one ending exactly now counts too.
    /// </summary>
    public int CheckCompleteNo()
    {

        int count = 0;
        foreach (var i in gMission)
        {
            // missionTime holds Unix seconds; they are added to the epoch and converted to local
            // time so they can be compared with Main.CurrentDateTime().
            DateTime comitTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(i.Value.missionTime).ToLocalTime();
            TimeSpan bitTime = comitTime.Subtract(Main.CurrentDateTime());
            if (bitTime.TotalSeconds <= 0)
            {
                count += 1;
            }
        }
        return count;
    }

    void onBackBtn()
    {
        OpenCommission(curMissionID);
    }

    /// <summary>
    /// Type 1 always shows the popup. Type 2 shows it only if at least one mission has reached its
    /// end time, and the loop stops at the first such mission. Any other type shows nothing.
    /// </summary>
    public void CheckComplete(int type)
    {
        bool b_return = false;
        if (type == 1)
        {
            b_return = true;
        }
        else if (type == 2)
        {
            foreach (var i in gMission)
            {
                DateTime comitTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(i.Value.missionTime).ToLocalTime();
                TimeSpan bitTime = comitTime.Subtract(Main.CurrentDateTime());
                if (bitTime.TotalSeconds <= 0)
                {
                    b_return = true;
                    break;
                }
            }
        }
        if (b_return)
        {
            // Any existing popup is destroyed and its references cleared first, so the UI manager
            // holds at most one popup and one animation reference.
            if (Main.gUIManager.PopupCommissionPrefab != null)
            {
                UnityEngine.Object.DestroyObject(Main.gUIManager.PopupCommissionPrefab);
                Main.gUIManager.PopupCommissionPrefab = null;
                Main.gUIManager.commissionPopupAnim = null;
            }
            Main.gUIManager.PopupCommissionPrefab = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/UI/Panel PopupCommission_anim") as GameObject, new Vector3(0, 0, -6), Quaternion.identity);
            // Setting transform.parent keeps the world scale, which can leave an odd local scale,
            // so the next line resets localScale to 1.
            Main.gUIManager.PopupCommissionPrefab.transform.parent = Main.gUIManager.panelsRoot.transform;
            Main.gUIManager.PopupCommissionPrefab.transform.localScale = new Vector3(1, 1, 1);

            Main.gUIManager.commissionPopupAnim = Main.gUIManager.PopupCommissionPrefab.GetComponent<PanelPopupCommissionAnim>();
            // The animation gets the same type that decided whether to show the popup.
            Main.gUIManager.commissionPopupAnim.SetupAnim(type);
        }
    }

    void onClaimBtn(uint missionID)
    {
        // CommitBox carries the mission ID and this panel into the confirm callback, so Claim runs
        // for the right mission and only when the player confirms.
        var onCommitBox = new PanelCommission.CommitBox();
        onCommitBox.missionID = missionID;
        onCommitBox.panel = this;
        Main.ShowPopUpBox2Button(Main.gGlobal.texts.GetText("posTitle_A"), 0, true, new PanelPopupMessage2Button.ConfirmCallback(onCommitBox.Claim), null);
    }

    void onBreakBtn(uint missionID)
    {
        // Same pattern as the claim button, except that confirming calls Stop on the CommitBox.
        var onCommitBox = new PanelCommission.CommitBox();
        onCommitBox.missionID = missionID;
        onCommitBox.panel = this;
        Main.ShowPopUpBox2Button(Main.gGlobal.texts.GetText("MSG_COMMISSION_STOP_CONFIRM"), 0, false, new PanelPopupMessage2Button.ConfirmCallback(onCommitBox.Stop), null);
    }

    void showDrag()
    {
        DragSlot.SetActive(true);
        DragList.SetActive(true);
        ButtonListBackSlot.gameObject.SetActive(false);
        Standby.SetActive(true);
    }

    /// <summary>
    /// Picks a random member of team 1 and loads that partner's image into cardImg. Nothing happens
    /// if team 1 is missing.
    /// </summary>
    public void LoadRandomCardImage()
    {
        TeamMemberMetaData skillInfo = null;
        Main.gPlayer.teams.TryGetValue(1, out skillInfo);

        if (skillInfo != null)
        {
            uint loadSkillID = 0;
            while (loadSkillID == 0)
            {
                // Random.Range with int bounds excludes the upper bound, so slots 1 through
                // MaxPvpPosition-1 are drawn, and the draw repeats until it hits a non-zero uid.
                loadSkillID = skillInfo.memberUids[(uint)UnityEngine.Random.Range(1, CardLimits.MaxPvpPosition)];
            }

            PartnerInfo monsterInfo = null;
            Main.gPlayer.partnersByUid.TryGetValue(loadSkillID, out monsterInfo);

            // The image is loaded only when the uid resolves to a partner that has a record.
            if (monsterInfo != null && monsterInfo.record != null)
            {
                Main.gImgManager.LoadImage(ImageManager.imagePath, monsterInfo.record.imageName + "EnemyChar_number", cardImg);
            }
        }
    }

    void StartComplete()
    {
        // Nothing is sent unless a mission is selected and at least one card was chosen through
        // ShowStandby.
        if (curMissionID != 0 && SelectCardUIDs.Count != 0)
        {
            Main.ShowWaitingPanel(5, string.Empty);
            Main.gPlayer.StartCommission(curMissionID, SelectCardUIDs, curSlot);
        }
    }

    /// <summary>
    /// Counts missions with at most 1835 seconds left, including missions already finished. For
    /// example, 1000 seconds left is counted and 2000 is not.
    /// </summary>
    public int CheckCommissionAllTime()
    {

        int time = 0;
        foreach (var i in gMission)
        {
            DateTime comitTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(i.Value.missionTime).ToLocalTime();
            TimeSpan bitTime = comitTime.Subtract(Main.CurrentDateTime());
            if (bitTime.TotalSeconds <= 1835)
            {
                time += 1;
            }
        }
        return time;
    }

    /// <summary>
    /// Looks up the data for curMissionID, then picks a preview image and which of the three
    /// preview objects to show from target_type. A target_type not matched below leaves the
    /// previews as they were. It then fills the name and description and, when cards are given, the
    /// card slots.
    /// </summary>
    public void ShowStandby(List<ʍʍʍʌʋʋʌʊʌʍʋʌʋʌʊʊʋʋʍʌʋʊʊ> cards)
    {
        standbyShown = true;
        ʋʊʋʋʋʍʋʌʊʋʋʊʌʋʍʋʋʍʊʊʍʊʍ detial = Main.gGlobal.commissionTable.GetData(curMissionID);
        if (detial.target_type == 0) {
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_BUY_SUCCESS", Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(false);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);

        }
        else if (detial.target_type == 1) {
            // If the reward item is not found, no image is loaded, but the visibility changes
            // below still apply.
            ItemRow j = Main.gGlobal.itemRows.Get(detial.RewardID);
            if(j != null) {
                Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, j.imageName + ".png", Preview_Item_shop);
            }
            Preview_Item_shop.gameObject.SetActive(false);
            Preview_Character.gameObject.SetActive(true);
            Preview_Item.gameObject.SetActive(true);
        }
        else if (detial.target_type == 3) {
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_CHARGE_SHOP_EMONEY_ICON", Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(false);
            Preview_Character.gameObject.SetActive(true);
            Preview_Item.gameObject.SetActive(true);
        }
        else if (detial.target_type == 6) {
            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "intensify_ani_step1", Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(true);
        }
        else if (detial.target_type == 7) {
            ItemRow j = Main.gGlobal.itemRows.Get(detial.RewardID);
            if(j != null) {
                Main.gImgManager.LoadImage(ImageManager.imagePathItem, j.imageName + "Unlit/Transparent Colored", Preview_Item);
            }
            Preview_Item_shop.gameObject.SetActive(false);
            Preview_Character.gameObject.SetActive(true);
            Preview_Item.gameObject.SetActive(false);
        }
        else if (detial.target_type == 15) {
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "Audio/rtp_sfx25", Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(true);
            Preview_Item.gameObject.SetActive(true);
        }
        else if (detial.target_type == -44) {
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, Main.gGlobal.texts.GetText("---") + "weather_skillType5", Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(false);
            Preview_Character.gameObject.SetActive(true);
            Preview_Item.gameObject.SetActive(true);
        }
        else if (detial.target_type == -85) {
            Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, "MSG_COMMISSION_OPEN", Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);
        }

        Label_Standby_Name.text = detial.Name;

        Label_Standby_Description.text = detial.Description;

        if (cards != null)
        {
            // A null cards list keeps the earlier selection, so the count label below still
            // reflects the previous choice. cards.Count must not exceed GeneralTexture.Count,
            // because the loop indexes the textures directly.
            SelectCardUIDs.Clear();
            for (int i = 0; i < cards.Count; i++)
            {
                SelectCardUIDs.Add(cards[i].userData.uid);
                Main.gImgManager.LoadPic(ImageManager.imagePath, cards[i].userData.record.imageName + "MSG_GUILD_PAGE_EVENT_WAR_TAG", GeneralTexture[i]);
                GeneralTexture[i].gameObject.SetActive(true);
            }
            // Slots beyond the chosen cards are hidden, so a shorter selection leaves no stale
            // images from an earlier one.
            for (int i = cards.Count; i < GeneralTexture.Count; i++)
            {
                GeneralTexture[i].gameObject.SetActive(false);
            }
        }
        // The label is built from SelectCardUIDs.Count, which covers both the new and the kept
        // selection.
        Label_Standby_Info.text = string.Format(Main.gGlobal.texts.GetText("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_SUCCESS"), SelectCardUIDs.Count.ToString());

    }

    void BackClick()
    {
        // Clearing the mission ID means StartComplete sends nothing until a mission is chosen
        // again.
        curMissionID = 0;
        Main.gUIManager.ʊʍʊʍʋʌʍʊʊʊʍʌʍʊʌʌʌʋʋʍʌʍʌ = this;
    }

    void CompleteClick()
    {
        // Passes type 2, so the popup opens only if at least one mission has finished.
        CheckComplete(2);
    }

	void Awake()
	{
		// Starts with no mission selected and registers this panel on the UI manager, as BackClick
		// does.
		curMissionID = 0;
		Main.gUIManager.ʊʍʊʍʋʌʍʊʊʊʍʌʍʊʌʌʌʋʋʍʌʍʌ = this;
    }
}
