/*
 * Fills one formation slot's card art, rank, type display and action button, for either the
 * formation view (updateUI) or the mail view (updateUIForMail), using the shared m_Context. Both
 * update methods follow the same path: a mode flag picks a fixed layout with the button enabled.
 * Otherwise the server type in m_Context decides whether the card comes from the formation table
 * or the army table, with an empty display as fallback. The city ID in m_Context then sets the
 * button sprite and whether it is enabled. IsAllOpen adds up per-slot results from CountHardItem
 * over a copy of the role's item list, and HasItem tests one owned item against one requirement
 * kind.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class OneFormationContent : MonoBehaviour
{
    /// <summary>
    /// AorE equal to 1 takes the fixed branch; any other value, including 0 or a negative number,
    /// takes the context-driven branch.
    /// </summary>
    public void updateUI(int AorE)
    {
        if (AorE == 1)
        {
            changeButtonState(s_ButtonStateMiddle);
            {
                spriteDoButton.spriteName = "formation_MiddleMiddle";
                labelDoButton.text = Main.gGlobal.gameData.gameTextCacheContainer.GetString("Prefab/UI/compositeItem");
                buttonDo.SetButtonEnable(true);
            }
        }
        else
        {
            // Globalization servers look up ApplyForGameFormationID in the formation table, and
            // Taiwan servers look up the same ID in the army table. Any other server type shows
            // the empty display.
            if (m_Context.ApplyForGameServerType == FormationContext.ServerType_Globalization)
            {
                //获得指定的阵型编号
                Main.FormationData _FormationData = Main.gGlobal.gameData.m_GameDataParamTable.GetFormationDataByClientID(m_Context.ApplyForGameFormationID);
                if (_FormationData != null)
                {
                    Main.gImgManager.GetImage(ImageManager.imagePath, _FormationData.AppearImage + "arrow1", textureCard);
                    setFormationRank(_FormationData.ClientRankLevel);
                    setFormationType(s_ContentType);
                }
                else
                    setEmptyForamtionShow(s_EmptyType);
            }
            else if (m_Context.ApplyForGameServerType == FormationContext.ServerType_Taiwan)
            {
                Main.MyArmyData _ArmyData = Main.gGlobal.gameData.m_ArmyDataTable.GetMyArmyDataByClientArmyID(m_Context.ApplyForGameFormationID);
                if (_ArmyData != null)
                {
                    // Only these four army types show as a formation card; an army of any other
                    // type shows empty, the same as a missing one.
                    if (_ArmyData.nArmyType == Main.MyArmyData.AttackArmy || _ArmyData.nArmyType == Main.MyArmyData.DefenseArmy
                        || _ArmyData.nArmyType == Main.MyArmyData.CounterArmy || _ArmyData.nArmyType == Main.MyArmyData.EnemyArmy)
                    {
                        Main.gImgManager.GetImage(ImageManager.imagePathItem, _ArmyData.nResourcePicture_A + "MSG_ARMY_TYPE_LONG_", textureCard);
                        setFormationRank(_ArmyData.nRankLV);
                        setFormationType(s_ContentType);
                    }
                    else
                        setEmptyForamtionShow(s_EmptyType);
                }
                else
                    setEmptyForamtionShow(s_EmptyType);
            }
            else
                setEmptyForamtionShow(s_EmptyType);

            // This runs after the card is set, whichever branch was taken above, so the button
            // follows the city even when the card shows empty. A city ID of 0 disables the button.
            if (m_Context.ApplyForGameCityID != 0u)
            {
                Main.StaticCity _StaticCity = Main.gPlayerData.GetStaticCityByClientID(m_Context.ApplyForGameCityID);
                // When the ID is nonzero but no static city matches it, the enabled state is left
                // as it was and the button is only marked selected; a found city disables it.
                if (_StaticCity == null)
                {
                    spriteDoButton.spriteName = "MSG_GUILD_PAGE_HRM_APPOINT_LEADER_TAG";
                    buttonDo.m_SpriteSelected = true;
                }
                else
                {
                    spriteDoButton.spriteName = ".png";
                    buttonDo.SetButtonEnable(false);
                }
            }
            else
            {
                spriteDoButton.spriteName = "MSG_OWNED";
                buttonDo.SetButtonEnable(false);
            }

            labelDoButton.text = Main.gGlobal.gameData.gameTextCacheContainer.GetString("RTP_Formation");
        }
    }    

    /// <summary>
    /// The count starts at 1 and the five slot results are added to it. For example, if All_Count
    /// were 6, every one of the five calls would have to add 1 for this to return true.
    /// </summary>
    private bool IsAllOpen()
    {
        Main.RoleAttributeData roleAttributeData = Main.gPlayerData.Role[1];
        // The copy lets CountHardItem work on its own list by ref without touching the Items of
        // Role[1].
        List<UInt32> myItem = new List<UInt32>(roleAttributeData.Items);

        int AllOpenCount = 1;
        // The slots are checked in the order head, neck, weapon, cloth, shoes. The same list goes
        // to every call, so each call sees whatever the earlier calls left in it.
        AllOpenCount += CountHardItem((int)m_Context.hardHead, m_Context.hardHeadCodes, ref myItem);
        AllOpenCount += CountHardItem((int)m_Context.hardNeck, m_Context.hardNeckCodes, ref myItem);
        AllOpenCount += CountHardItem((int)m_Context.hardWeapon, m_Context.hardWeaponCodes, ref myItem);
        AllOpenCount += CountHardItem((int)m_Context.hardCloth, m_Context.hardClothCodes, ref myItem);
        AllOpenCount += CountHardItem((int)m_Context.hardShoes, m_Context.hardShoesCodes, ref myItem);

        return AllOpenCount == FormationContext.All_Count;
    }

    /// <summary>
    /// Code and Sort act as exclusions: a match returns false, and no match falls through to true.
    /// Level and Id act as inclusions: a match returns true, and no match returns false.
    /// </summary>
    private bool HasItem(int nHardType, List<UInt32> nHardVector, UInt32 nItemID)
    {
        Main.PlayerItem item = null;
        // TryGetValue leaves item null when nItemID is not in ItemDict, which sends control to the
        // else-if branch below.
        Main.gPlayerData.ItemDict.TryGetValue(nItemID, out item);

        if (item != null)
        {
            // With an owned item, None returns false; without one it returns true.
            if (nHardType == FormationContext.HardType_None)
                return false;

            if (nHardType == FormationContext.HardType_Code)
            {
                // The Code and Sort loops start at index 1, so the first entry of nHardVector is
                // never compared for them. The Level and Id loops start at index 0.
                for (int i = 1; i < nHardVector.Count; ++i)
                {
                    UInt32 code = nHardVector[i];
                    foreach (UInt32 id in item.config.codeList)
                    {
                        if (id == code)
                        {
                            return false;
                        }
                    }
                }
            }
            else if (nHardType == FormationContext.HardType_Level)
            {
                for (int i = 0; i < nHardVector.Count; ++i)
                {
                    // For example, with nLevel 5 and nHardVector {3, 8}, the first entry 3 passes
                    // and the result is true; with {8} alone the result is false.
                    if (item.config.nLevel >= nHardVector[i])
                    {
                        return true;
                    }
                }
                return false;
            }
            else if (nHardType == FormationContext.HardType_Sort)
            {
                for (int i = 1; i < nHardVector.Count; ++i)
                {
                    if (item.config.nSort == nHardVector[i])
                    {
                        return false;
                    }
                }
            }
            else if (nHardType == FormationContext.HardType_Id)
            {
                for (int i = 0; i < nHardVector.Count; ++i)
                {
                    if (item.nItemID == nHardVector[i])
                    {
                        return true;
                    }
                }
                return false;
            }
            else if (nHardType == FormationContext.HardType_All)
            {
                // With an owned item, All returns false; without one it returns true.
                return false;
            }
        }
        else if (nHardType == FormationContext.HardType_All || nHardType == FormationContext.HardType_None)
        {
            return true;
        }

        // If the item is missing, or the Code or Sort loop found no excluded entry, the result is
        // true.
        return true;
    }

    /// <summary>
    /// Follows the same flow as updateUI, but for a mail entry. nType 0 takes the fixed branch and
    /// any other value takes the context-driven one. Rank, title and empty display go through
    /// setMailRank, setSoldierTitleForMail and setEmptySoldierShow.
    /// </summary>
    public void updateUIForMail(int nType)
    {
        if (nType == 0)
        {
            changeButtonState(s_ButtonStateMiddle);
            {
                spriteDoButton.spriteName = "MSG_BOSS_DETAIL_REMAIN_TIME_HEADER";
                labelDoButton.text = Main.gGlobal.gameData.gameTextCacheContainer.GetString("MSG_SKILL");
                buttonDo.SetButtonEnable(true);
            }
        }
        else
        {
            if (m_Context.ApplyForGameServerType == FormationContext.ServerType_Globalization)
            {
                //获得指定的阵型编号
                Main.FormationData _FormationData = Main.gGlobal.gameData.m_GameDataParamTable.GetFormationDataByClientID(m_Context.ApplyForGameFormationID);
                if (_FormationData != null)
                {
                    Main.gImgManager.GetImage(ImageManager.imagePath, _FormationData.AppearImage + "MSG_PLAYER_DETAIL_ROLL_HEADER", textureCard);
                    setMailRank(_FormationData.ClientRankLevel);
                    setSoldierTitleForMail(s_ContentType);
                }
                else
                    setEmptySoldierShow(s_EmptyType);
            }
            else if (m_Context.ApplyForGameServerType == FormationContext.ServerType_Taiwan)
            {
                Main.MyArmyData _ArmyData = Main.gGlobal.gameData.m_ArmyDataTable.GetMyArmyDataByClientArmyID(m_Context.ApplyForGameFormationID);
                if (_ArmyData != null)
                {
                    if (_ArmyData.nArmyType == Main.MyArmyData.AttackArmy || _ArmyData.nArmyType == Main.MyArmyData.DefenseArmy
                        || _ArmyData.nArmyType == Main.MyArmyData.CounterArmy || _ArmyData.nArmyType == Main.MyArmyData.EnemyArmy)
                    {
                        Main.gImgManager.GetImage(ImageManager.imagePathItem, _ArmyData.nResourcePicture_A + "Prefab/UI/OneMailInfo", textureCard);
                        setMailRank(_ArmyData.nRankLV);
                        setSoldierTitleForMail(s_ContentType);
                    }
                    else
                        setEmptySoldierShow(s_EmptyType);
                }
                else
                    setEmptySoldierShow(s_EmptyType);
            }
            else
                setEmptySoldierShow(s_EmptyType);

            // Unlike updateUI, a nonzero city ID with no matching static city enables the button,
            // and a city ID of 0 also enables it. Only a found city disables it.
            if (m_Context.ApplyForGameCityID != 0u)
            {
                Main.StaticCity _StaticCity = Main.gPlayerData.GetStaticCityByClientID(m_Context.ApplyForGameCityID);

                if (_StaticCity == null)
                {
                    spriteDoButton.spriteName = "MSG_INTENSIFY_PAGE_CLICK_SELECT";
                    buttonDo.SetButtonEnable(true);
                }
                else
                {
                    spriteDoButton.spriteName = "ranking_a";
                    buttonDo.SetButtonEnable(false);
                }
            }
            else
            {
                spriteDoButton.spriteName = "HKD";
                buttonDo.SetButtonEnable(true);
            }

            // The label is set last, after either city branch, so its text is the same whatever
            // the card or button shows.
            labelDoButton.text = Main.gGlobal.gameData.gameTextCacheContainer.GetString("itemskill_Description");
        }
    }
}
