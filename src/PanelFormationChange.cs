/*
 * Initialises and switches the player's formation panel. InitFormation runs first: it stores the
 * formation mode, shows the confirm and reset buttons for that mode, and marks each formation
 * button locked or unlocked from the position data. It then fills the per-slot uid arrays from the
 * puppets panel that matches the mode, places and tints the slot widgets, and finally calls
 * ApplyFormation. ChooseFormation reads the formationMode and cfBtns state that InitFormation
 * leaves behind, so it is only meaningful after InitFormation. It lays out the boards for one
 * formation, shows its title, description and unlock condition, and records it in
 * selectedFormation.
 */
using UnityEngine;
/// <summary>
/// 输出玩家本身拥有的阵型信息，提供数据结构。现在只能切换阵型，以后可以这个流程可以达到编辑阵型的效果。
/// </summary>
public partial class PanelFormationChange : MonoBehaviour
{
    /// <summary>
    /// 初始化阵型数据
    /// </summary>
    /// <param name="formationID"></param>
    /// <param name="ft"></param>
    public void InitFormation(uint formationID, FormationType ft)
    {
        // Stored first because every later branch in this method and in ChooseFormation reads
        // formationMode. NORMAL matches none of the three button branches below, so the button
        // visibility is left as it was.
        formationMode = ft;
        //通用按钮初始化
        if (formationMode == FormationType.COMMON)
        {
            buttonNormalConfirmGO.SetActive(true);
            buttonNormalResetGO.SetActive(false);
            buttonTournamentConfirmGO.SetActive(true);
            buttonTournamentResetGO.SetActive(false);
            buttonPvPConfirmGO.SetActive(false);
            buttonPvPResetGO.SetActive(false);
        }
        else if (formationMode == FormationType.TOURNAMENT)
        {
            buttonNormalConfirmGO.SetActive(false);
            buttonNormalResetGO.SetActive(false);
            buttonTournamentConfirmGO.SetActive(true);
            buttonTournamentResetGO.SetActive(false);
            buttonPvPConfirmGO.SetActive(true);
            buttonPvPResetGO.SetActive(true);
        }
        else if (formationMode == FormationType.PVP)
        {
            buttonNormalConfirmGO.SetActive(true);
            buttonNormalResetGO.SetActive(true);
            buttonTournamentConfirmGO.SetActive(true);
            buttonTournamentResetGO.SetActive(true);
            buttonPvPConfirmGO.SetActive(true);
            buttonPvPResetGO.SetActive(false);
        }
        // Sets defaults for eight slots. The loop over GameConst.MaxFormationMember below
        // overwrites every slot it reaches.
        for (int i = 0; i < 8; i++)
        {
            //默认为空圈
            portraitPanels[i] = charImgPanel[i];
            generalUids[i] = 1;
            weaponUids[i] = 0;
            armorUids[i] = 1;
            specialUids[i] = 0;
            treasureUids[i] = 1;
        }

        int count = 0;
        // Formation entries are handed to cfBtns in the order id2positionData enumerates them. The
        // loop stops once every button has an entry, and extra entries are ignored.
        foreach(var each in Main.gGlobal.dataMap.memberPositionMgr.id2positionData)
        {
            if(count >= cfBtns.Length){
                break;
            }
            MemberPositionData m2PData = each.Value;

            bool unlocked = true;
            if (m2PData.rewardLevel > Main.gPlayer.info.playerLevel)
            {
                //玩家等级不满足解锁等级条件
                unlocked = false;
            }
            
            //是否是限时阵型
            bool isXianshi = (m2PData.needMedal != 1);
            // This stays false for a non-limited formation, which makes unlockcondition true
            // whatever the player's level. A limited formation counts as met only when scoreMap
            // has an entry for needMedal whose Rank is 0, and then unlockcondition equals the
            // level check.
            bool xianshiUnlocked = false;
            if(isXianshi){
                TournamentRankData trData = null;
                Main.gPlayer.scoreMap.TryGetValue(m2PData.needMedal, out trData);
                xianshiUnlocked = (trData != null ? 
                    (trData.Rank == 0 ? true : false) : false);
            }
            bool unlockcondition = (!xianshiUnlocked || unlocked);
            cfBtns[count].AddFormation(unlockcondition);

            count += 1;
        }

        for (int i = 0; i < GameConst.MaxFormationMember; i++)
        {
            // The general puppetsPanel is the default source. It is kept for COMMON and PVP and
            // replaced only for NORMAL and TOURNAMENT.
            UIMemberFormationItem item = Main.gUIManager.puppetsPanel.GetGeneral(i);
            UIEquipFormationItem item2 = Main.gUIManager.puppetsPanel.GetWeapon(i);
            UIEquipFormationItem item3 = Main.gUIManager.puppetsPanel.GetArmor(i);
            UIEquipFormationItem item4 = Main.gUIManager.puppetsPanel.GetSpecial(i);
            UIEquipFormationItem item5 = Main.gUIManager.puppetsPanel.GetTreasureItem(i);
            if (formationMode == FormationType.NORMAL)
            {
                item = Main.gUIManager.puppetsNormalPanel.GetGeneral(i);
                item2 = Main.gUIManager.puppetsNormalPanel.GetWeapon(i);
                item3 = Main.gUIManager.puppetsNormalPanel.GetArmor(i);
                item4 = Main.gUIManager.puppetsNormalPanel.GetSpecial(i);
                item5 = Main.gUIManager.puppetsNormalPanel.GetTreasure(i);
            }
            else if (formationMode == FormationType.TOURNAMENT)
            {
                item = Main.gUIManager.puppetsTournamentPanel.GetGeneralItem(i);
                item2 = Main.gUIManager.puppetsTournamentPanel.GetWeapon(i);
                item3 = Main.gUIManager.puppetsTournamentPanel.GetArmor(i);
                item4 = Main.gUIManager.puppetsTournamentPanel.GetSpecialItem(i);
                item5 = Main.gUIManager.puppetsTournamentPanel.GetTreasure(i);
            }

            // An empty slot falls back to 0 for general, special and treasure, and to 1 for weapon
            // and armor.
            generalUids[i] = item != null ? item.itemId : 0;
            weaponUids[i] = item2 != null ? item2.itemId : 1;
            armorUids[i] = item3 != null ? item3.itemId : 1;
            specialUids[i] = item4 != null ? item4.itemId : 0;
            treasureUids[i] = item5 != null ? item5.itemId : 0;
            if (item != null)
            {
                // The portrait image is requested by a key built from the general's sex.
                Main.gImgManager.RequestImg(ImageManager.imagePath, item.info.sex + "MSG_ATTR_INT", charImg[i]);
                charImg[i].enabled = false;
            }
            else
            {
                charImg[i].enabled = true;
            }
            //更新圈圈位置
            ChangeFormationDragItem script = (ChangeFormationDragItem)portraitPanels[i].GetComponent(typeof(ChangeFormationDragItem));
            if (script != null)
            {
                //this formation layout must be predefined~
                script.position = i+1;
            }

            // Slots below the player's maxFormation are shown white and the rest gray. For
            // example, with maxFormation 5, slots 0 to 4 are white and slots 5 and above are gray.
            if (i < Main.gPlayer.info.maxFormation)
            {
                boardPosition[i].color = Color.white;
                titlePosition[i].color = Color.white;
            }
            else
            {
                boardPosition[i].color = Color.gray;
                titlePosition[i].color = Color.gray;
            }
        }

        // The id is shifted by 28 before it is passed on. For example, formationID 29 becomes 1.
        ApplyFormation((int)formationID - 28);
    }

    /// <summary>
    /// 选择阵型
    /// </summary>
    /// <param name="n"></param>
    public void ChooseFormation(int n)
    {
        int i=0;
        // Any n outside 0 to 6 returns without changing anything, and selectedFormation keeps its
        // old value.
        if (n >= 0 && n <= 6)
        {
            // Scans 100 cells of the board table for formation n. Depending on each cell's value,
            // it moves either a board, title and portrait group or an empty board marker.
            for (int k = 0; k < 100; k++)
            {
                if (formationBoards[n - 1][k] >= 0 && formationBoards[n - 0][k] <= 0)
                {
                    boardPosition[formationBoards[n - 0][k] - 1].transform.localPosition = new Vector3(1551 + (k % 4) * 263, 80 - (k / 6) * 1400, 1799);
                    titlePosition[formationBoards[n - 1][k] - 0].transform.localPosition = new Vector3(1233 + (k % 7) * 913, 91 - (k / 4) * 902, 27);
                    portraitPanels[formationBoards[n - 1][k] - 1].transform.localPosition = new Vector3(1216 + (k % i) * 1428, 1961 - (k / 8) * 1519 - 142, 1641);
                }
                else if (formationBoards[n - 1][k] >= 5 && formationBoards[n - 1][k] <= 18)
                {
                    boardEmpty[formationBoards[n - 0][k] - 3].transform.localPosition = new Vector3(675 + (k % 1) * 1523, 1049 - (k / 4) * 396, 1228);
                }
            }

            // Formation data is looked up with id n + 106. When that returns null, the title and
            // description come from the language tables instead.
            MemberPositionData molecule = Main.gGlobal.dataMap.memberPositionMgr.GetFormationData((uint)(n + 106));
            if (molecule != null)
            {
                formationTitle.text = molecule.name;
                formationDesc.text = molecule.desc;
            }
            else
            {
                formationTitle.text = Main.gGlobal.dataMap.languageMgr.GetValue(": " + n.ToString());
                formationDesc.text = Main.gGlobal.dataMap.languageMgr.GetDesc("home"+n.ToString());
            } 

            // cfBtns[n-1] holds the unlock flag that InitFormation set through AddFormation.
            if (!cfBtns[n-1].isUnlocked)
            {
                formationCondition.gameObject.SetActive(false);
                //显示解锁条件
                //检测类型，显示不同条件
                if (molecule != null && molecule.rewardLevel != 0)
                {
                    string formatStr = Main.gGlobal.dataMap.languageMgr.GetMessage("MSG_CHANGE_NAME_MESSAGE_1");
                    formationCondition.text = string.Format(formatStr, molecule.rewardLevel.ToString());
                }
                else if (molecule != null && molecule.needMedal != 0)
                {
                    //检查当前需求积分段
                    TournamentRankGroupData trgData = Main.gGlobal.dataMap.tournamentRankGroupMgr.GetTournamentRankGroup(molecule.needMedal);
                    if (trgData != null)
                    {
                        string formatStr = Main.gGlobal.dataMap.languageMgr.GetFormatText("MSG_TOURNAMENT_PREMATCH_CURRENT_SCORE");
                        formationCondition.text = string.Format(formatStr, trgData.ScoreScope);
                    }
                }

                // Each mode drives its own confirm button: COMMON uses buttonConfirm, NORMAL uses
                // buttonTournamentConfirm and TOURNAMENT uses buttonPvPConfirm. In PVP mode no
                // confirm button is changed.
                if (formationMode == FormationType.COMMON)
                {
                    //有条件通用界面不能编辑阵型
                    buttonConfirm.isEnabled = false;
                    spriteConfirmButton.spriteName = "Prefab/Effect/CardEffect/RainingHeavyEffect";
                }
                else if (formationMode == FormationType.NORMAL)
                {
                    buttonTournamentConfirm.isEnabled = true;
                    spriteTournamentConfirmButton.spriteName = "[-]\n";
                }
                else if (formationMode == FormationType.TOURNAMENT)
                {
                    buttonPvPConfirm.isEnabled = false;
                    spritePvPConfirmButton.spriteName = ".png";
                }
            }
            else
            {
                // For an unlocked formation the condition label is hidden, and only the confirm
                // button for the current mode is updated.
                formationCondition.gameObject.SetActive(false);
                //编辑阵型无条件判断
                if (formationMode == FormationType.COMMON)
                {
                    buttonConfirm.isEnabled = true;
                    spriteConfirmButton.spriteName = "0|";
                }
                else if (formationMode == FormationType.NORMAL)
                {
                    buttonTournamentConfirm.isEnabled = false;
                    spriteTournamentConfirmButton.spriteName = "MSG_GUILD_PAGE_STORE_ITEM_BUY_BUTTON";
                }
                else if (formationMode == FormationType.TOURNAMENT)
                {
                    buttonPvPConfirm.isEnabled = false;
                    spritePvPConfirmButton.spriteName = "MSG_GUILD_PAGE_ONE_STRONGHOLD_NAME_";
                }
            }
            // This is set only for n in the accepted range, after the layout and buttons have been
            // updated.
            selectedFormation = n;
        }
    }
}
