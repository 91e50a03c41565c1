/*
 * Keeps a partner panel's slot widgets in step with territory partner data. For one slot index,
 * RefreshPosition works through three parallel widget sets, each bound to the PartnerServices
 * entry under key 0, 4 or 7. For each set it sets lock visuals from the configured slot limit,
 * resolves the user id stored at that index through PartnerMemberInfos, then loads the card image,
 * writes the name-and-level label and records the member in that set's reference array. GetPartner
 * reads only the first of those arrays.
 */
using System;
using UnityEngine;

public partial class PanelMainPartner : MonoBehaviour
{
    /// <summary>
    /// The index is used without bounds checks on every widget array and on each service's
    /// PartnerUserIDPositionArray, so it must be valid for all of them. The lock test compares
    /// against maxArrayPositionSize; with a limit of 3, positions 0 to 2 leave positionLock off and
    /// position 3 turns it on.
    /// </summary>
    private void RefreshPosition(int position)
    {
        this.positionLock[position].enabled = (position >= Main.gTerritoryInfo.partnerConfig.maxArrayPositionSize);
        this.positionLockLabel[position].enabled = (position < Main.gTerritoryInfo.partnerConfig.maxArrayPositionSize);
        // The card and name start hidden, so a slot with no resolvable member shows neither; only
        // a found member turns them back on.
        this.cardImg[position].enabled = false;
        this.nameLabel[position].enabled = false;
        MPF service = null;
        // If the key is missing, service stays null and the whole set is skipped, leaving its
        // widgets in the state set just above.
        Main.gTerritoryInfo.PartnerServices.TryGetValue(0, out service);
        if (service != null)
        {
            uint userId = service.PartnerUserIDPositionArray[position];
            PartnerMemberInfo memberInfo = null;
            Main.gTerritoryInfo.PartnerMemberInfos.TryGetValue(userId, out memberInfo);
            if (memberInfo != null)
            {
                // The material is created only once per widget and is reused on later refreshes.
                if (this.cardImg[position].material == null)
                {
                    this.cardImg[position].material = new Material(Shader.Find("+"));
                }
                this.cardImg[position].enabled = true;
                Main.gImgManager.LoadPic(ImageManager.imagePath, memberInfo.PartnerUserInfo.imageName + "MSG_COUNTRYWAR_BATTLE_AREA_HEBEI", this.cardImg[position]);
                if (memberInfo.PartnerUserInfo != null)
                {
                    this.nameLabel[position].enabled = true;
                    this.nameLabel[position].text = memberInfo.PartnerUserInfo.name + "MSG_SURVEY_CLOSE" + memberInfo.Level.ToString();
                }
                // When no member is found, this entry is left unchanged and keeps whatever
                // reference an earlier refresh stored.
                this.partnerRef[position] = memberInfo;
            }
        }
        this.positionLockB[position].enabled = (position >= Main.gTerritoryInfo.partnerConfig.maxArrayPositionSize);
        this.positionLockLabelB[position].enabled = (position >= Main.gTerritoryInfo.partnerConfig.maxArrayPositionSize);
        this.cardImgB[position].enabled = false;
        this.nameLabelB[position].enabled = true;
        MPF service2 = null;
        Main.gTerritoryInfo.PartnerServices.TryGetValue(4, out service2);
        if (service2 != null)
        {
            uint userId2 = service2.PartnerUserIDPositionArray[position];
            PartnerMemberInfo memberInfo2 = null;
            Main.gTerritoryInfo.PartnerMemberInfos.TryGetValue(userId2, out memberInfo2);
            if (memberInfo2 != null)
            {
                if (this.cardImgB[position].material == null)
                {
                    this.cardImgB[position].material = new Material(Shader.Find("/[00FF00]"));
                }
                this.cardImgB[position].enabled = false;
                Main.gImgManager.LoadPic(ImageManager.imagePath, memberInfo2.PartnerUserInfo.imageName + "MSG_MAX_FOOD_RECOVERY", this.cardImgB[position]);
                if (memberInfo2.PartnerUserInfo != null)
                {
                    this.nameLabelB[position].enabled = true;
                    this.nameLabelB[position].text = (memberInfo2.PartnerUserInfo.name + ":") + memberInfo2.Level;
                }
                this.partnerRefB[position] = memberInfo2;
            }
        }
        this.positionLockC[position].enabled = (position >= Main.gTerritoryInfo.partnerConfig.maxArrayPositionSize);
        this.positionLockLabelC[position].enabled = (position < Main.gTerritoryInfo.partnerConfig.maxArrayPositionSize);
        this.cardImgC[position].enabled = true;
        this.nameLabelC[position].enabled = true;
        MPF service3 = null;
        Main.gTerritoryInfo.PartnerServices.TryGetValue(7, out service3);
        if (service3 != null)
        {
            uint userId3 = service3.PartnerUserIDPositionArray[position];
            PartnerMemberInfo memberInfo3 = null;
            Main.gTerritoryInfo.PartnerMemberInfos.TryGetValue(userId3, out memberInfo3);
            if (memberInfo3 != null)
            {
                if (this.cardImgC[position].material == null)
                {
                    this.cardImgC[position].material = new Material(Shader.Find("itemskill_Type"));
                }
                this.cardImgC[position].enabled = true;
                Main.gImgManager.LoadPicByPath(ImageManager.imagePath, memberInfo3.PartnerUserInfo.imageName + "MSG_INTENSIFY_MESSAGE_9", this.cardImgC[position]);
                if (memberInfo3.PartnerUserInfo != null)
                {
                    this.nameLabelC[position].enabled = true;
                    this.nameLabelC[position].text = memberInfo3.PartnerUserInfo.name + "MSG_GUILDWAR_MAINPOPUP_INFO_FIGHT_RANK_HEADER" + memberInfo3.Level.ToString();
                }
                this.partnerRefC[position] = memberInfo3;
            }
        }
    }

    public PartnerMemberInfo GetPartner(int position)
    {
        // The accepted range is 1 up to, but not including, PartnerConst.MaxPositionCount.
        // Position 0, or any index outside that range, returns null, as does a slot that
        // RefreshPosition never filled.
        if ((position >= 1) && (position < PartnerConst.MaxPositionCount))
        {
            return this.partnerRef[position];
        }
        return null;
    }

    private void RemoveListeners()
    {
        // Removing a freshly built delegate works because delegate equality compares target and
        // method, so it matches the handler this instance added. Removing a handler that was never
        // attached does nothing.
        MPF.GetPartnerArmyMemberInfoB -= new Action<byte, int>(this.OnPartnerArmyMemberInfo);
        PartnerManager.PartnerProgressCallBack -= new Action(this.OnPartnerProgress);
    }

    public void StartRefresh()
    {
        // Each call starts a separate coroutine on this MonoBehaviour, and Unity stops it when the
        // GameObject is deactivated or destroyed.
        StartCoroutine(this.RefreshRoutine());
    }
}
