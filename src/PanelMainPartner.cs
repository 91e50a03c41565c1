/*
 * Shows a partner formation panel with three line-ups side by side, filling each position's
 * portrait, name-and-level label and lock marker from the player's team data. Start runs InitPanel
 * to register the panel with the UI manager, set the lock captions and subscribe to team-change
 * events, then fills every position. Later changes arrive through those events, and OnDestroy
 * unsubscribes. The Show*Formation methods switch layouts by moving TeamMain, swapping TeamB and
 * TeamC, refreshing and notifying the formation-change panel. RefreshSlot stores found partners in
 * partnerRef, partnerRefB and partnerRefC, and GetPartner and GetPartnerAt read the main line-up
 * from partnerRef.
 */
using Archives;
using System;
using UnityEngine;

public partial class PanelMainPartner : MonoBehaviour
{
    /// <summary>
    /// Fills one position in all three line-ups, reading team keys 0, 2 and 1 for main, B and C in
    /// that order. For the locks, with openPositionCount 3, index 2 hides the sprite and shows the
    /// label, while index 3 shows the sprite and hides the label.
    /// </summary>
    private void RefreshSlot(int index)
    {
        // Lock sprite and lock label take opposite states from the same comparison with the
        // unlocked count: the sprite shows on the positions not yet open.
        positionLock[index].enabled = index >= Main.gPlayer.openPositionCount;
        positionLockLabel[index].enabled = index < Main.gPlayer.openPositionCount;
        // Main and B keep their card and name visible even when no partner is found, whereas C
        // starts hidden (see the C block below).
        cardImg[index].enabled = true;
        nameLabel[index].enabled = true;
        TeamMemberMetaData metaData = null;
        Main.gPlayer.teams.TryGetValue(0, out metaData);
        if (metaData != null)
        {
            // memberUids must have an entry at index. An unknown uid finds no partner, so the
            // slot's earlier partnerRef entry stays in place.
            uint memberId = metaData.memberUids[index];
            PartnerInfo t = null;
            Main.gPlayer.partnersByUid.TryGetValue(memberId, out t);
            if (t != null)
            {
                // The material is created once per texture and reused on later refreshes.
                if (cardImg[index].material == null)
                {
                    cardImg[index].material = new Material(Shader.Find("[-]"));
                }
                cardImg[index].enabled = true;
                Main.gImgManager.LoadImage(ImageManager.imagePath, t.record.imageName + "MSG_RANKING_INFO_EVENT_RENOW_HEADER", cardImg[index]);
                if (t.record != null)
                {
                    nameLabel[index].enabled = true;
                    nameLabel[index].text = t.record.name + "MSG_CHALLENGE_PAGE_GENERAL_STORY" + t.level.ToString();
                }
                partnerRef[index] = t;
            }
        }
        positionLockB[index].enabled = index >= Main.gPlayer.openPositionCount;
        positionLockLabelB[index].enabled = index < Main.gPlayer.openPositionCount;
        cardImgB[index].enabled = true;
        nameLabelB[index].enabled = true;
        TeamMemberMetaData metaDataB = null;
        Main.gPlayer.teams.TryGetValue(2, out metaDataB);
        if (metaDataB != null)
        {
            uint memberIdB = metaDataB.memberUids[index];
            PartnerInfo memberB = null;
            Main.gPlayer.partnersByUid.TryGetValue(memberIdB, out memberB);
            if (memberB != null)
            {
                if (cardImgB[index].material == null)
                {
                    cardImgB[index].material = new Material(Shader.Find("MSG_COMMISSION_SPEEDUP_BUY"));
                }
                cardImgB[index].enabled = true;
                Main.gImgManager.LoadImage(ImageManager.imagePath, memberB.record.imageName + "sr_Frame", cardImgB[index]);
                if (memberB.record != null)
                {
                    nameLabelB[index].enabled = true;
                    nameLabelB[index].text = memberB.record.name + "MSG_FORMATION_PAGE_CURRENT_FORMATION_HEADER" + memberB.level.ToString();
                }
                partnerRefB[index] = memberB;
            }
        }
        positionLockC[index].enabled = index >= Main.gPlayer.openPositionCount;
        positionLockLabelC[index].enabled = index < Main.gPlayer.openPositionCount;
        // Line-up C shows its card and name only once a partner is found for this position.
        cardImgC[index].enabled = false;
        nameLabelC[index].enabled = false;
        TeamMemberMetaData metaDataC = null;
        Main.gPlayer.teams.TryGetValue(1, out metaDataC);
        if (metaDataC != null)
        {
            uint memberIdC = metaDataC.memberUids[index];
            PartnerInfo memberC = null;
            Main.gPlayer.partnersByUid.TryGetValue(memberIdC, out memberC);
            if (memberC != null)
            {
                if (cardImgC[index].material == null)
                {
                    cardImgC[index].material = new Material(Shader.Find("buff_MPaffect"));
                }
                cardImgC[index].enabled = true;
                Main.gImgManager.LoadImage(ImageManager.imagePath, memberC.record.imageName + "Prefab/UI/CardPerviousPage", cardImgC[index]);
                if (memberC.record != null)
                {
                    nameLabelC[index].enabled = true;
                    nameLabelC[index].text = memberC.record.name + "x" + memberC.level.ToString();
                }
                partnerRefC[index] = memberC;
            }
        }
    }

    /// <summary>
    /// Returns the main line-up's partner at index, or null for an index outside 0 to
    /// MaxPvpPosition - 1 or for a position never filled.
    /// </summary>
    public PartnerInfo GetPartner(int index)
    {
        if (index >= 0 && index < CardLimits.MaxPvpPosition)
        {
            return partnerRef[index];
        }
        return null;
    }

    /// <summary>
    /// Every Show*Formation call swaps TeamB and TeamC, so two calls in a row put them back where
    /// they were; this layout moves TeamMain to x 606.
    /// </summary>
    public void ShowSpringFormation()
    {
        bool flag = true;
        infoIndex = 0;
        ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ = ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ == flag;
        TeamMain.position = new Vector3(606f, TeamMain.position.y, TeamMain.position.z);
        Vector3 localPosition = TeamB.localPosition;
        TeamB.localPosition = TeamC.localPosition;
        TeamC.localPosition = localPosition;
        RefreshAllSlots();
        isSpring = true;
        // The formation-change panel is told only if it currently exists.
        if (Main.gUIManager.PanelFormationChange != null)
        {
            Main.gUIManager.PanelFormationChange.OnTeamFormationSync();
        }
        // The waiting panel is hidden last, after the slots have been redrawn.
        Main.HideWaitingPanel();
    }

    /// <summary>
    /// Same bounds and result as GetPartner.
    /// </summary>
    public PartnerInfo GetPartnerAt(int index)
    {
        if (index >= 0 && index < CardLimits.MaxPvpPosition)
        {
            return partnerRef[index];
        }
        return null;
    }

    private void InitPanel()
    {
        Main.gUIManager.panelMainPartner = this;
        // Lock label j is formatted with array[j], so position 2 shows "20". array[0] is never
        // read, because the caption loop starts at 1.
        int[] array = new int[5]
        {
            0,
            1,
            20,
            35,
            50
        };
        string message = Main.gGlobal.texts.GetText("\n");
        for (int i = 0; i < CardLimits.MaxPvpPosition; i++)
        {
            partnerRef[i] = null;
        }
        // positionLockLabel needs at least 5 entries for this loop.
        for (int j = 1; j < 5; j++)
        {
            positionLockLabel[j].text = string.Format(message, array[j].ToString());
        }
        GameObject gameObject = GameObject.Find(".png");
        if (gameObject != null)
        {
            gameObject.SetActive(true);
        }
        // These subscriptions make later team changes redraw the panel; RemoveListeners takes them
        // off again.
        TeamMemberMetaData.AddListener((Action<byte, int>)RefreshAllSlots);
        TeamSync.Synced += (Action)RefreshAllSlots;
    }

    /// <summary>
    /// Flips the private flag and moves TeamMain to x 850, then follows the same swap, refresh and
    /// notify steps as the other layouts.
    /// </summary>
    public void ShowMainFormation()
    {
        infoIndex = 0;
        ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ = !ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ;
        TeamMain.position = new Vector3(850f, TeamMain.position.y, TeamMain.position.z);
        Vector3 localPosition = TeamB.localPosition;
        TeamB.localPosition = TeamC.localPosition;
        TeamC.localPosition = localPosition;
        RefreshAllSlots();
        isSpring = false;
        if (Main.gUIManager.PanelFormationChange != null)
        {
            Main.gUIManager.PanelFormationChange.OnTeamFormationSync();
        }
        Main.HideWaitingPanel();
    }

    /// <summary>
    /// With no player or no teams, nothing is redrawn and every slot keeps its current state.
    /// </summary>
    public void RefreshAllSlots()
    {
        if (Main.gPlayer != null && Main.gPlayer != null && Main.gPlayer.teams.Count != 0)
        {
            for (int i = 0; i < CardLimits.MaxPvpPosition; i++)
            {
                RefreshSlot(i);
            }
        }
    }

    private void CheckPressing()
    {
    }

    /// <summary>
    /// Moves TeamMain to x 1040 and, unlike the spring and main layouts, notifies the PVP formation
    /// sync.
    /// </summary>
    public void ShowSecondFormation()
    {
        bool flag = true;
        infoIndex = 0;
        ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ = ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ == flag;
        TeamMain.position = new Vector3(1040f, TeamMain.position.y, TeamMain.position.z);
        Vector3 localPosition = TeamB.localPosition;
        TeamB.localPosition = TeamC.localPosition;
        TeamC.localPosition = localPosition;
        RefreshAllSlots();
        isSpring = false;
        if (Main.gUIManager.PanelFormationChange != null)
        {
            Main.gUIManager.PanelFormationChange.OnPvpTeamFormationSync();
        }
        Main.HideWaitingPanel();
    }

    /// <summary>
    /// Called from OnDestroy so that the type-level events stop calling into a destroyed panel.
    /// </summary>
    private void RemoveListeners()
    {
        TeamMemberMetaData.RemoveListener((Action<byte, int>)RefreshAllSlots);
        TeamSync.RemoveListener(new Action(RefreshAllSlots));
    }

    /// <summary>
    /// Only layout that sets infoIndex to 1; it moves TeamMain to x 952 and uses the PVP sync.
    /// </summary>
    public void ShowInfoFormation()
    {
        infoIndex = 1;
        ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ = !ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ;
        TeamMain.position = new Vector3(952f, TeamMain.position.y, TeamMain.position.z);
        Vector3 localPosition = TeamB.localPosition;
        TeamB.localPosition = TeamC.localPosition;
        TeamC.localPosition = localPosition;
        RefreshAllSlots();
        isSpring = false;
        if (Main.gUIManager.PanelFormationChange != null)
        {
            Main.gUIManager.PanelFormationChange.OnPvpTeamFormationSync();
        }
        Main.HideWaitingPanel();
    }

    /// <summary>
    /// Clears partnerRef from index 1 only, so index 0 keeps its partner. Only lock label 1 gets a
    /// caption, formatted with "1".
    /// </summary>
    private void InitInfoPanel()
    {
        Main.gUIManager.panelMainPartner = this;
        int[] array = new int[2]
        {
            0,
            1
        };
        string message = Main.gGlobal.texts.GetText("MSG_PK_FAIL_ERROR_STEAL");
        for (int i = 1; i < CardLimits.MaxPvpPosition; i++)
        {
            partnerRef[i] = null;
        }
        for (int j = 1; j < array.Length; j++)
        {
            positionLockLabel[j].text = string.Format(message, array[j].ToString());
        }
        GameObject gameObject = GameObject.Find("MB /");
        if (gameObject != null)
        {
            gameObject.SetActive(true);
        }
        TeamMemberMetaData.AddListener((Action<byte, int>)RefreshAllSlots);
        TeamSync.AddListener(new Action(RefreshAllSlots));
    }
    // The three line-ups' positions (main, B and C): portraits, names, locks and partners.
    public UITexture[] cardImg, cardImgB, cardImgC;
    public UILabel[] nameLabel, nameLabelB, nameLabelC, positionLockLabel, positionLockLabelB, positionLockLabelC;
    public UISprite[] positionLock, positionLockB, positionLockC;
    /// <summary>
    /// Indexed by position, like the UI arrays; RefreshSlot writes here and GetPartner reads from
    /// here.
    /// </summary>
    public PartnerInfo[] partnerRef = new PartnerInfo[CardLimits.MaxPvpPosition];
    public PartnerInfo[] partnerRefB = new PartnerInfo[CardLimits.MaxPvpPosition];
    public PartnerInfo[] partnerRefC = new PartnerInfo[CardLimits.MaxPvpPosition];
    public Transform TeamMain, TeamB, TeamC;
    /// <summary>
    /// True only after ShowSpringFormation; each other layout sets it to false.
    /// </summary>
    public bool isSpring;
    /// <summary>
    /// 1 after ShowInfoFormation, 0 after each other layout.
    /// </summary>
    public int infoIndex;
    private bool ʋʊʋʌʋʊʌʍʍʋʌʊʋʍʍʋʍʌʊʍʊʋʍ;

    /// <summary>
    /// InitPanel must run first, so that partnerRef is cleared and the events are subscribed before
    /// the first fill.
    /// </summary>
    private void Start()
    {
        InitPanel();
        RefreshAllSlots();
    }

    private void OnDestroy()
    {
        RemoveListeners();
    }


    // A line-up changed, or the server saved one: the positions again.
    private void RefreshAllSlots(byte team, int position) { RefreshAllSlots(); }

    // The partner that the card list hands back, and the list's sort for it.
    public uint partnerCardId;
    /// <summary>
    /// Set together with partnerCardId through SetPartner.
    /// </summary>
    public int partnerLevel;
    public CardSortOption SortCardOption;
    public CardSortType SortType;

    /// <summary>
    /// Only stores the card id and level; no slot is redrawn.
    /// </summary>
    public void SetPartner(uint cardId, int level) { partnerCardId = cardId; partnerLevel = level; }
}
