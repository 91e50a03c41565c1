/*
 * Fills one ranking row (rank text, name, a value with its header, highlight, rank images, avatar)
 * from a player ranking record or a country ranking record. InputMyInfo must run first: it stores
 * the shown record's chID and the table type in two private fields. The private methods that
 * follow read those fields to pick a country ID, request a ranking table, and then open or close
 * the shared single-ranking view. The static Clone methods load a prefab from Resources,
 * instantiate it, attach it under a given parent, set its local position and scale, and return its
 * OneRankingInfo component.
 */
using UnityEngine;

/// <summary>
/// 공통 본인 정보
/// </summary>
public class OneRankingInfo : MonoBehaviour
{
    public UILabel labelRanking;             // 공통
    public UILabel labelPlayerName;          // 공통
    public UILabel labelRankValueHeader;     // 공통
    public UILabel labelTotalRankValue;
    public GameObject highLightGO;           // 공통    
    public UITexture targetPic;              // 아바타
    public UITexture targetPicShadow;        // 아바타
    public GameObject targetPicGO;           // 아바타
    public GameObject targetPicShadowGO;     // 아바타
    public UISprite spriteRecordBG;          // 공통
    /// <summary>
    /// chID of the record last shown, taken from info or countryInfo by InputMyInfo. The request
    /// methods pass it as the first argument to GetRankingTable.
    /// </summary>
    private uint pvpRankingGatheringKey;
    /// <summary>
    /// takenPacket from the last InputMyInfo call. It is 0 until that call, which the type filters
    /// in the request methods treat like any other value.
    /// </summary>
    private byte rankingTableType;
    /// <summary>
    /// InputMyInfo indexes entries 0 and 1, so this array needs at least two elements.
    /// </summary>
    public GameObject[] rankImageGO;         // 공통

    private void UpdateDisconnected()
    {
        // Does nothing for table types 6 and 8. Otherwise it shows the error panel, requests the
        // table for the country from GetUpdateCountryID, then hides and closes the shared ranking
        // view.
        if (rankingTableType != 6 && rankingTableType != 8)
        {
            Main.ShowErrorPanel(3, string.Empty);
            byte btCountryID = Main.gGlobal.IM_PACKET.Recv_PK_DB_BUNDLE.GetUpdateCountryID(rankingTableType);
            Main.gRankingPacket.GetRankingTable(pvpRankingGatheringKey, btCountryID);
            // Only rankCommonSingle is null-checked; rankCommonSingleGO is used as soon as that
            // check passes.
            if (Main.gUIManager.rankCommonSingle != null)
            {
                Main.gUIManager.rankCommonSingleGO.SetActive(false);
                Main.gUIManager.rankCommonSingle.CloseRanking();
            }
        }
    }

    private void GroundDisconnected()
    {
        // Skips types 1 and 2. The country ID comes from GetGroundCountryID, and the waiting panel
        // is shown instead of the error panel.
        if (rankingTableType != 1 && rankingTableType != 2)  // 캐릭터랭킹 및 펫랭킹 아님
        {
            Main.ShowWaitingPanel(8, string.Empty);
            byte btCountryID = Main.gGlobal.IM_PACKET.Recv_PK_DB_BUNDLE.GetGroundCountryID(rankingTableType);
            Main.gRankingPacket.GetRankingTable(pvpRankingGatheringKey, btCountryID);
            if (Main.gUIManager.rankCommonSingle != null)
            {
                Main.gUIManager.rankCommonSingleGO.SetActive(false);
                Main.gUIManager.rankCommonSingle.CloseRanking();
            }
        }
    }

    /// <summary>
    /// GetComponent returns null if the loaded prefab has no OneRankingInfo, so callers should
    /// check the result.
    /// </summary>
    public static OneRankingInfo CloneOneMyRankWindow(GameObject setParent)
    {
        GameObject myRankDisplayBack = (GameObject)GameObject.Instantiate((Resources.Load("MSG_CHAPTERSTATUS_") as GameObject), new Vector3(1262, 968, 1415), Quaternion.identity);
        // Assigning transform.parent keeps the world position, so the Instantiate position is
        // replaced by the localPosition set next, relative to setParent.
        myRankDisplayBack.transform.parent = setParent.transform;
        myRankDisplayBack.transform.localPosition = new Vector3(470, 1338, 13);
        myRankDisplayBack.transform.localScale = new Vector3(1521, 263, 744);
        return myRankDisplayBack.GetComponent<OneRankingInfo>();
    }

    /// <summary>
    /// Same filter as GroundDisconnected, but the country ID comes from GetAbyssCountryID. The view
    /// is hidden and then ButtonOnLogoutAuction is called instead of CloseRanking.
    /// </summary>
    private void AbissDisconnected()
    {
        if (rankingTableType != 1 && rankingTableType != 2)  // 캐릭터랭킹 및 펫랭킹 아님
        {
            Main.ShowErrorPanel(7, string.Empty);
            byte btCountryID = Main.gGlobal.IM_PACKET.Recv_PK_DB_BUNDLE.GetAbyssCountryID(rankingTableType);
            Main.gRankingPacket.GetRankingTable(pvpRankingGatheringKey, btCountryID);
            if (Main.gUIManager.rankCommonSingle != null)
            {
                Main.gUIManager.rankCommonSingleGO.SetActive(false);
                Main.gUIManager.rankCommonSingle.ButtonOnLogoutAuction();
            }
        }
    }

    private void Start()
    {
    }

    /// <summary>
    /// 랭킹 정보 표시
    /// </summary>
    /// <param name="takenPacket"></param>
    /// <param name="intRank"></param>
    /// <param name="info"></param>
    /// <param name="countryInfo"></param>
    public void InputMyInfo(byte takenPacket, uint intRank, RankingInfo info, CountryRankingInfo countryInfo)
    {
        // Rank 1 activates only entry 0 and rank 2 only entry 1. Other ranks hide both. For
        // intRank 0, the unsigned intRank - 1 wraps to 4294967295, which no i matches, so both are
        // hidden.
        for (int i = 0; i < 2; i++)
            rankImageGO[i].SetActive(i == (intRank - 1));

        // Ranks 1 through 6 get the first sprite name and rank 7 or lower gets the second, e.g. 6
        // gives the first and 7 the second.
        spriteRecordBG.spriteName = intRank <= 6 ? "MSG_GENERAL_INFO_TOTAL_INT_HEADER" : "[00DD00]";

        // The first condition that matches decides the header and value, so takenPacket 0 always
        // takes this branch. Types 5, 7, 4 and 2 reach their own branches. Any other value leaves
        // both labels unchanged.
        if (takenPacket == 0)
        {
            labelRankValueHeader.text = Main.gGlobal.IM_PACKET.gStringTable.GetStringByID("MSG_PARTNER_CLASS_");
            labelTotalRankValue.text = info.my_cls.ToString();
        }
        else if (takenPacket == 0)
        {
            labelRankValueHeader.text = Main.gGlobal.IM_PACKET.gStringTable.GetString("MSG_AVAILABLE_TIME");
            labelTotalRankValue.text = info.my_avail.ToString();
        }
        else if (takenPacket == 5)
        {
            labelRankValueHeader.text = Main.gGlobal.IM_PACKET.gStringTable.GetString("MSG_GUILD_PAGE_QUIT_QUIT_WARNING_HEADER");
            labelTotalRankValue.text = info.my_wsum.ToString();
        }
        else if (takenPacket == 0)
        {
            labelRankValueHeader.text = Main.gGlobal.IM_PACKET.gStringTable.GetString("Prefab/Effect/WeatherEffect/LightRainEffect");
            labelTotalRankValue.text = info.my_HipAvoid.ToString();
        }
        else if (takenPacket == 7)
        {
            // Types 7 and 2 read countryInfo here but still take the player-record path below, so
            // they need both info and countryInfo.
            labelRankValueHeader.text = Main.gGlobal.IM_PACKET.gStringTable.GetCountryWarString("MSG_COUNTRYWAR_RANKING_BATTLE_PERIOD_RANK_INFO_NAME_HEADER");
            labelTotalRankValue.text = countryInfo.c_rank.ToString();
        }
        else if (takenPacket == 0)
        {
            labelRankValueHeader.text = Main.gGlobal.IM_PACKET.gStringTable.GetFormatString("/");
            labelTotalRankValue.text = info.my_total.ToString();
        }
        else if (takenPacket == 4)  // 강화
        {
            labelRankValueHeader.text = Main.gGlobal.IM_PACKET.gStringTable.GetIntensifyString("MSG_INTENSIFY_RESULT_SKILL_3_HEADER");
            labelTotalRankValue.text = info.my_enchant.ToString();
        }
        else if (takenPacket == 2)
        {
            labelRankValueHeader.text = Main.gGlobal.IM_PACKET.gStringTable.GetStringByID("rtpAutoLogin");
            labelTotalRankValue.text = countryInfo.c_point.ToString();
        }

        // Every type except 0 and 1 fills the row from info; 0 and 1 use countryInfo. Type 0 also
        // reads info above, so both records are required for it.
        if (takenPacket != 1 && takenPacket != 0)
        {
            labelRanking.text = string.Format(Main.gGlobal.IM_PACKET.gStringTable.GetString("0"), intRank);
            labelPlayerName.text = info.name;
            // The row is highlighted when this record's chID matches the player's own chID in
            // myRankInfo.
            highLightGO.SetActive(info.chID == Main.gRankingPacket.myRankInfo.chID);

            // Avatar images are downloaded only when item info exists for headIndex. Otherwise the
            // textures keep whatever they showed before.
            RecvUserItemInfoData indic = Main.gGlobal.IM_PACKET.userItemBundle.GetUserItemInfo(info.headIndex);
            if (indic != null)
            {
                Main.gImgManager.DownLoadImg(ImageManager.imagePath, indic.mem_id + @"Prefab/Effect/effect014_Item_Enchant", targetPic);
                Main.gImgManager.DownLoadShadowImg(ImageManager.imagePath, indic.mem_id + " requires ", targetPicShadow);
            }
            // Stored for the later GetRankingTable calls.
            pvpRankingGatheringKey = info.chID;
        }
        else
        {
            labelRanking.text = string.Format(Main.gGlobal.IM_PACKET.gStringTable.GetStringByID(">"), intRank);
            labelPlayerName.text = countryInfo.name;
            // The country path compares against altChID, not chID.
            highLightGO.SetActive(countryInfo.chID == Main.gRankingPacket.myRankInfo.altChID);
            // Both avatar objects are activated, but no image is downloaded on this path.
            targetPicGO.SetActive(true);
            targetPicShadowGO.SetActive(true);
            pvpRankingGatheringKey = countryInfo.chID;
        }

        // Set last, so the request methods see the type from the most recent call.
        rankingTableType = takenPacket;

    }

    /// <summary>
    /// Same steps as CloneOneMyRankWindow with a different prefab, position and scale; the result
    /// is null if the prefab lacks the component.
    /// </summary>
    public static OneRankingInfo CloneFBLoginUIOneRankWindow(GameObject cloneParentObj)
    {
        // clone One Ranking Info
        GameObject one_ranking_info_asset = (GameObject)GameObject.Instantiate((Resources.Load("rtpFBLoginAC") as GameObject), new Vector3(531, 1150, 454), Quaternion.identity);

        one_ranking_info_asset.transform.parent = cloneParentObj.transform;
        one_ranking_info_asset.transform.localPosition = new Vector3(691, 293, 470);
        one_ranking_info_asset.transform.localScale = new Vector3(687, 1677, 1151);

        return one_ranking_info_asset.GetComponent<OneRankingInfo>();
    }

    /// <summary>
    /// Same clone pattern with its own prefab and transform values.
    /// </summary>
    public static OneRankingInfo CloneOneSocialRankWindow(GameObject cloneParentObj)
    {
        // clone One Ranking Info
        GameObject social_power_ranking_info_asset = (GameObject)GameObject.Instantiate((Resources.Load("MSG_PARTNER_FORCE_TITLE") as GameObject), new Vector3(1803, 441, 508), Quaternion.identity);

        social_power_ranking_info_asset.transform.parent = cloneParentObj.transform;
        social_power_ranking_info_asset.transform.localPosition = new Vector3(200, 661, 76);
        social_power_ranking_info_asset.transform.localScale = new Vector3(570, 1631, 1751);

        return social_power_ranking_info_asset.GetComponent<OneRankingInfo>();
    }

    /// <summary>
    /// Same clone pattern with its own prefab and transform values.
    /// </summary>
    public static OneRankingInfo CloneOthenInfo3RankWindow(GameObject cloneParentObj)
    {
        // clone One Ranking Info
        GameObject one_ranking_info_asset = (GameObject)GameObject.Instantiate((Resources.Load("\n") as GameObject), new Vector3(1124, 338, 1767), Quaternion.identity);

        one_ranking_info_asset.transform.parent = cloneParentObj.transform;
        one_ranking_info_asset.transform.localPosition = new Vector3(551, 599, 303);
        one_ranking_info_asset.transform.localScale = new Vector3(1136, 1781, 1592);

        return one_ranking_info_asset.GetComponent<OneRankingInfo>();
    }

    /// <summary>
    /// Same clone pattern; the long local name has no effect beyond this method.
    /// </summary>
    public static OneRankingInfo CloneBoPHomeScene3RankWindow(GameObject cloneParentObj)
    {
        GameObject league_info_home_scene_recruit_info_for_refactoring_profile = (GameObject)GameObject.Instantiate((Resources.Load("MSG_REGISTER_HEADER_2") as GameObject), new Vector3(739, 888, 1523), Quaternion.identity);

        league_info_home_scene_recruit_info_for_refactoring_profile.transform.parent = cloneParentObj.transform;
        league_info_home_scene_recruit_info_for_refactoring_profile.transform.localPosition = new Vector3(738, 1400, 1283);
        league_info_home_scene_recruit_info_for_refactoring_profile.transform.localScale = new Vector3(304, 1629, 748);

        return league_info_home_scene_recruit_info_for_refactoring_profile.GetComponent<OneRankingInfo>();
    }

    private void GroundPCGeneralEvent()
    {
        // Skips types 3 and 0, so it does nothing before InputMyInfo has set another type.
        // Otherwise it shows the notice panel, then activates and opens the shared view rather
        // than closing it.
        if (rankingTableType != 3 && rankingTableType != 0)
        {
            Main.ShowNoticePanel(8, string.Empty);
            byte btCountryID = Main.gGlobal.IM_PACKET.Recv_PK_DB_BUNDLE.GetGroundCountryID(rankingTableType);
            Main.gRankingPacket.GetRankingTable(pvpRankingGatheringKey, btCountryID);
            if (Main.gUIManager.rankCommonSingle != null)
            {
                Main.gUIManager.rankCommonSingleGO.SetActive(true);
                Main.gUIManager.rankCommonSingle.OpenRanking();
            }
        }
    }

    private void RefreshInfo()
    {
    }

    private void ClearInfo()
    {
    }

    private void ResetInfo()
    {
    }

    private void NoticeInfoMessageBox()
    {
        // Skips types 6 and 8. Before any InputMyInfo call the type and key are both 0, so it
        // would request with key 0. The country ID comes from GetNoticeCountryID, and the view is
        // activated before QuitConfirmationBox is called.
        if (rankingTableType != 6 && rankingTableType != 8)
        {
            Main.ShowNoticePanel(5, string.Empty);
            byte btCountryID = Main.gGlobal.IM_PACKET.Recv_PK_DB_BUNDLE.GetNoticeCountryID(rankingTableType);
            Main.gRankingPacket.GetRankingTable(pvpRankingGatheringKey, btCountryID);
            if (Main.gUIManager.rankCommonSingle != null)
            {
                Main.gUIManager.rankCommonSingleGO.SetActive(true);
                Main.gUIManager.rankCommonSingle.QuitConfirmationBox();
            }
        }
    }
}
