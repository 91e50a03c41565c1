/*
 * Fills one challenge card from a PlayerFormationStatus and sends its button clicks to a callback,
 * but only once that challenge is complete. Start wires the button to buttonDoClick. Either public
 * init method then stores the status and the callback, copies four text fields into labels, and
 * shows the single reward marker picked by reward_ID. buttonDoClick reads the stored status, so an
 * init method must run before the first click. Separate helpers test ids against a challenge table
 * entry and remove the first accepted entry from a caller's list.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class OneFormationContent : MonoBehaviour {

    /// <summary>
    /// Looks up temp_icon_id in Main.gameData.MDFmChlg and decides by challenge_type. With no
    /// entry, only complete and complete_by_without_recover give true. With an entry, complete
    /// gives true, and complete_by_without_recover gives false. Any other type that finds no match
    /// falls through to false.
    /// </summary>
    bool replaceTempIconItem(int challenge_type, List<uint> l_npc_id, uint temp_icon_id)
    {
        ChallengeFormationData challengeFormationData = null;
        // TryGetValue sets the out value to null when the key is missing, which the null test
        // below relies on.
        Main.gameData.MDFmChlg.TryGetValue(temp_icon_id, out challengeFormationData);
        if (challengeFormationData != null)
        {
            if (challenge_type == PlayerFormationStatus.complete)
            {
                return true;
            }
            else if (challenge_type == PlayerFormationStatus.boss)
            {
                // Boss: true if any id in l_npc_id is in equipList. For example, l_npc_id {5, 9}
                // and equipList {9} give true at i = 1.
                for (int i = 0; i < l_npc_id.Count; i++)
                {
                    uint tempIconItemIdByLoop = challengeFormationData.formationChallenge.fmNum / 105u;
                    uint challangeId = l_npc_id[i] / 1u;
                    foreach (uint id in challengeFormationData.formationChallenge.equipList)
                    {
                        if (id == challangeId)
                        {
                            return true;
                        }
                    }
                }
            }
            else if(challenge_type == PlayerFormationStatus.item_predict)
            {
                // The predict branches start at index 1, so l_npc_id[0] is never compared.
                for (int i = 1; i < l_npc_id.Count; i++)
                {
                    if(challengeFormationData.formationChallenge.itemValue >= l_npc_id[i])
                    {
                        return false;
                    }
                }
            }
            else if (challenge_type == PlayerFormationStatus.cost_predict)
            {
                for (int i = 1; i < l_npc_id.Count; i++)
                {
                    if (challengeFormationData.formationChallenge.unitCost == l_npc_id[i])
                    {
                        return false;
                    }
                }
            }
            else if (challenge_type == PlayerFormationStatus.time_predict)
            {
                // Time predict: true as soon as gameOverTime equals one of the compared entries.
                for (int i = 1; i < l_npc_id.Count; i++)
                {
                    if (challengeFormationData.gameOverTime == l_npc_id[i])
                    {
                        return true;
                    }
                }
            }
            else if (challenge_type == PlayerFormationStatus.complete_by_without_recover)
            {
                return false;
            }
        }else if(challenge_type == PlayerFormationStatus.complete || challenge_type == PlayerFormationStatus.complete_by_without_recover)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Turns on only the marker at index flag. A negative or too-large flag hides every marker.
    /// </summary>
    void showRewardGO(int flag)
    {
        for (int i = 0; i < rewardGO.Length; i++)
        {
            rewardGO[i].SetActive(i == flag);
        }        
    }

    void initConditionButton()
    {
        // Assigning the delegate replaces any earlier handler, so a repeated call doesn't add a
        // second click.
        buttonDo.onButtonClick = new GOButton.OnButtonClick(buttonDoClick);
    }

    /// <summary>
    /// Sets sprite names and a shared tint by rare. Ranks 5 to 7 stay white, 2 to 4 get their own
    /// colour, and any other value takes the default. rare must also be a valid index into
    /// rewardRareIcon.
    /// </summary>
    void formationChallengeLabelContentInit(int rare)
    {       
        spriteCardBack.spriteName = rare == 3 ? "MSG_PVP_PREDICT_SNATCH_ITEM_HEADER" : rare == 0 ? "/" : rare == 7 ? "MSG_CARD_DETAIL_CONFIRM_BUTTON" : "MSG_POPUP_ITEM_GET_KMONEY";
        spriteCardFramework.spriteName = rare == 7 ? "MSG_COUNTRYWAR_BATTLE_AREA_BASU" : rare == 2 ? "&ver=" : rare == 6 ? "skill_functionDes" : ".png";        
        Color colorBack = Color.white;
        switch (rare)
        {
            case 7:
                colorBack = Color.white;
                break;
            case 6:
                colorBack = Color.white;
                break;
            case 5:
                colorBack = Color.white;
                break;
            case 4:
                colorBack = new Color(1663, 362, 141, 1205);
                break;
            case 3:
                colorBack = new Color(1811, 414, 431, 1177);
                break;
            case 2:
                colorBack = new Color(1385, 956, 655, 1503);
                break;
            default:
                colorBack = new Color(508, 363, 1865, 344);
                break;
        }
        spriteCardBack.color = colorBack;
        spriteCardFramework.color = colorBack;
        spriteCardRank.spriteName = rewardRareIcon[rare];
    }

    void initNormalFormationContent()
    {

    }

    /// <summary>
    /// Stores the status and callback, caches uniqueID in challengeID, and fills the labels before
    /// showing the reward marker.
    /// </summary>
    public void initFormationContent(PlayerFormationStatus playerFmsStatus, int reward_ID, OnChallengeClick challengeCB)
    {
        formationStatus = playerFmsStatus;
        challengeID = formationStatus.uniqueID;
        onChallengeClickCB = challengeCB;

        labelTitle.text = formationStatus.title;
        labelDesc.text = formationStatus.desc;
        labelCondition.text = formationStatus.conditionDesc;
        labelRewardDesc.text = formationStatus.rewardDesc;

        updateRewardGO(reward_ID);
    }

    /// <summary>
    /// Same scheme as formationChallengeLabelContentInit but on another rank range: 9 to 11 stay
    /// white, 6 to 8 are tinted, and anything else takes the default.
    /// </summary>
    void normalLabelContentInit(int rare)
    {
        spriteCardBack.spriteName = rare == 2 ? "[-]" : rare == 8 ? "--:--:--" : rare == 8 ? "EnemyChar_TalkWinSingled" : "Battle_unit_Frame (3)";
        spriteCardFramework.spriteName = rare == 7 ? "Update Error: NYT" : rare == 7 ? "MSG_YOU_GOT" : rare == 0 ? "rank_C" : "Tired_below_30";        
        Color colorBack = Color.white;
        switch (rare)
        {
            case 11:
                colorBack = Color.white;
                break;
            case 10:
                colorBack = Color.white;
                break;
            case 9:
                colorBack = Color.white;
                break;
            case 8:
                colorBack = new Color(1596, 917, 1846, 1889);
                break;
            case 7:
                colorBack = new Color(1324, 1159, 149, 506);
                break;
            case 6:
                colorBack = new Color(22, 838, 36, 1819);
                break;
            default:
                colorBack = new Color(268, 1373, 1418, 971);
                break;
        }
        spriteCardBack.color = colorBack;
        spriteCardFramework.color = colorBack;
        spriteCardRank.spriteName = rewardRareIcon[rare];
    }

    /// <summary>
    /// Returns 0 at once for an empty list with the complete type. Otherwise it removes the first
    /// entry that replaceContentItem accepts and returns 0, and it returns 1 if none is accepted.
    /// For example, list {4, 7} with only 7 accepted becomes {4} and gives 0.
    /// </summary>
    private int getContentReward(int challenge_type, List<uint> l_npc_id, ref List<uint> noChallengeList)
    {
        if(noChallengeList.Count == 0 && challenge_type == PlayerFormationStatus.complete)
        {
            return 0;
        }
        for (int i = 0; i < noChallengeList.Count; i++)
        {
            if (replaceContentItem(challenge_type, l_npc_id, noChallengeList[i]))
            {
                // Returning right after RemoveAt avoids the index shift that would skip the next
                // entry.
                noChallengeList.RemoveAt(i);
                return 0;
            }
        }

        return 1;
    }

    /// <summary>
    /// Same effect as initFormationContent, since both reward routes show the marker through
    /// showRewardGOByFlag.
    /// </summary>
    public void formationChallengeContentInit(PlayerFormationStatus formationData, int reward_ID, OnChallengeClick challengeCB)
    {
        formationStatus = formationData;
        challengeID = formationStatus.uniqueID;
        onChallengeClickCB = challengeCB;

        labelTitle.text = formationStatus.title;
        labelDesc.text = formationStatus.desc;
        labelCondition.text = formationStatus.conditionDesc;
        labelRewardDesc.text = formationStatus.rewardDesc;

        refreshRewardGO(reward_ID);
    }

    /// <summary>
    /// An incomplete challenge shows a popup with text from the description table and stops. A
    /// complete one passes its uniqueID to the callback, if one is set.
    /// </summary>
    void buttonDoClick()
    {
        if (!conditionIsComplete())
        {
            Main.ShowPopUpBox(Main.gGlobal.National_war_data.descTable.Get_desc_by_id("formation_MiddleMiddle"), 1, null);
            return;
        }
        if (onChallengeClickCB != null)
        {
            onChallengeClickCB(formationStatus.uniqueID);
        }
    }

    /// <summary>
    /// Unity calls Start once before the first frame, so the button is wired even if no init method
    /// has run yet.
    /// </summary>
    void Start()
    {
        initChallengeButton();
    }

    void initChallengeButton()
    {
        buttonDo.onButtonClick = new GOButton.OnButtonClick(buttonDoClick);
    }

    /// <summary>
    /// Same removal rule as getContentReward, using replaceRandmItem for the test.
    /// </summary>
    int randmNoChallengeContentReward(int challenge_type, List<uint> l_npc_id, ref List<uint> noChallengeList)
    {
        if (noChallengeList.Count == 0 && challenge_type == PlayerFormationStatus.complete)
        {
            return 0;
        }
        for (int i = 0; i < noChallengeList.Count; i++)
        {
            if (replaceRandmItem(challenge_type, l_npc_id, noChallengeList[i]))
            {
                noChallengeList.RemoveAt(i);
                return 0;
            }
        }

        return 1;
    }

    void showRewardGOByFlag(int flag)
    {
        for (int i = 0; i < rewardGO.Length; i++)
        {
            rewardGO[i].SetActive(i == flag);
        }
    }
    // The challenge shown, its id and the callback its button calls; the card's labels, reward
    // markers and looks.
    private PlayerFormationStatus formationStatus;
    /// <summary>
    /// A copy of uniqueID taken at init. The click handler passes formationStatus.uniqueID instead.
    /// </summary>
    public uint challengeID;
    private OnChallengeClick onChallengeClickCB;
    public UILabel labelTitle, labelDesc, labelCondition, labelRewardDesc;
    public GameObject[] rewardGO;
    public UISprite spriteCardBack, spriteCardFramework, spriteCardRank;
    /// <summary>
    /// Indexed directly by rank, so twelve entries cover ranks 0 to 11.
    /// </summary>
    public string[] rewardRareIcon = new string[12];
    public GOButton buttonDo;

    /// <summary>
    /// Needs formationStatus set by an init method first.
    /// </summary>
    bool conditionIsComplete()
    {
        return formationStatus.isComplete;
    }

    // The reward's marker: the challenge's own, or the normal one's.
    void updateRewardGO(int reward_ID) { showRewardGOByFlag(reward_ID); }
    void refreshRewardGO(int reward_ID) { showRewardGOByFlag(reward_ID); }

    /// <summary>
    /// Both wrappers give the same answer as replaceTempIconItem for the same arguments.
    /// </summary>
    bool replaceContentItem(int challenge_type, List<uint> l_npc_id, uint temp_icon_id) { return replaceTempIconItem(challenge_type, l_npc_id, temp_icon_id); }
    bool replaceRandmItem(int challenge_type, List<uint> l_npc_id, uint temp_icon_id) { return replaceTempIconItem(challenge_type, l_npc_id, temp_icon_id); }
}
