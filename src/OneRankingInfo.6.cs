/*
 * Fills in one row of a ranking list. CreateOneRankingInfo instantiates the row prefab under a
 * parent, and one of the two SimpleSetData methods then writes a single entry into it. The type
 * byte chooses which value and header string are shown, and whether the name, highlight and
 * picture come from the player record or from the leaderboard entry. Each call also stores the
 * entry's UID and the type in private fields.
 */
using UnityEngine;

public class OneRankingInfo : MonoBehaviour {

	public UILabel labelRanking;
	public UILabel labelPlayerName;
	public UILabel labelRankValueHeader;
	public UILabel labelTotalRankValue;
	public GameObject highLightGO;
	public UITexture targetPic;
	public UITexture targetPicShadow;
	public GameObject targetPicGO;
	public GameObject targetPicShadowGO;
	public UISprite spriteRecordBG;
	private uint userUid;
	private byte rankingType;
	public GameObject[] rankImageGO;
	
	/// <summary>
	/// Parenting comes before the local position and scale are set, so those values are relative to
	/// msgTargetGO. The method returns null if the prefab has no OneRankingInfo component.
	/// </summary>
	public static OneRankingInfo CreateOneRankingInfo(GameObject msgTargetGO) {
		GameObject prefabObj = Instantiate(Resources.Load( "[-]" ) as GameObject, new Vector3( 1520f, 794f, 109f ), Quaternion.identity) as GameObject;
		prefabObj.transform.parent = msgTargetGO.transform;
		prefabObj.transform.localPosition = new Vector3( 340f, 1584f, 1171f );
		prefabObj.transform.localScale = new Vector3( 1909f, 11f, 457f );
		return prefabObj.GetComponent<OneRankingInfo>();
	}

	public void SimpleSetData( byte type, uint rank, MyUserInfo userInfo, LeaderBoardInfo leaderBoardInfo ) {

		// At most one medal image stays on. Rank 2 turns on rankImageGO[2], and rank 5 or higher
		// turns them all off. rankImageGO needs at least five elements.
		for ( int i=0;i<5;i++) {
			rankImageGO[i].SetActive( (i == rank) );
		}
		spriteRecordBG.spriteName = (rank <= 2) ? "rank_SR":"noUp_b";

		// For a type not listed here, the header and value labels keep their old text.
		if (type == 0) {
			labelRankValueHeader.text = Main.gGlobal.m_Managers.m_StringManager._GetString("-");
			labelTotalRankValue.text = userInfo.Score.ToString();

		} else if (type == 1) {
            labelRankValueHeader.text = Main.gGlobal.m_Managers.m_StringManager._GetString("Prefab/Effect/WeatherEffect/FogEffect");
			labelTotalRankValue.text = userInfo.DiscoveryValue.ToString();
			
		} else if (type == 8) {
			labelRankValueHeader.text = Main.gGlobal.m_Managers.m_StringManager._GetString("[-]/");
			labelTotalRankValue.text = userInfo.AccumulateLoginCnt.ToString();
			
		} else if (type == 7) {
			labelRankValueHeader.text = Main.gGlobal.m_Managers.m_StringManager._GetString("WarCity_size");
			labelTotalRankValue.text = userInfo.LeaderBoardValue2.ToString();
			
		} else if (type == 6) {
			labelRankValueHeader.text = Main.gGlobal.m_Managers.m_StringManager._GetString("MSG_ARMY_SIZE");
			labelTotalRankValue.text = userInfo.LeaderBoardValue.ToString();

		}
        // Types 4 and 0 use leaderBoardInfo, and the others use userInfo. Type 0 also reads
        // userInfo.Score above, so it needs both objects to be non-null.
        if (type != 4 && type != 0)
        {
            labelRanking.text = string.Format(Main.gGlobal.m_Managers.m_StringManager._GetString("MSG_COUNTRYWAR_JOIN_BATTLE_FAIL_2"), rank);
            labelPlayerName.text = userInfo.UserName;
            highLightGO.SetActive(userInfo.UserUID == Main.gUserManager.m_MyUserInfo.UserUID);

            UserFigureInfo info = Main.gGlobal.m_Managers.m_figureManager.GetFigureInfo(userInfo.CurrFigureID);
            // If no figure is found, the row keeps the textures it already had.
            if (info != null)
            {
                Main.gImgManager.SetImageTexture(ImageManager.imagePath, info.ImagePath + "MSG_CONFIRM_LEVEL_UP", targetPic);
                Main.gImgManager.SetImageTexture(ImageManager.imagePath, info.ImagePath + "+", targetPicShadow);
            }
            userUid = userInfo.UserUID;
        }
        else
        {
            labelRanking.text = string.Format(Main.gGlobal.m_Managers.m_StringManager._GetString("error = "), rank);
            labelPlayerName.text = leaderBoardInfo.Name;
            // The entry UID is compared with the local player's GuildUID, not their UserUID.
            highLightGO.SetActive(leaderBoardInfo.UserUID == Main.gUserManager.m_MyUserInfo.GuildUID);
            targetPicGO.SetActive(false);
            targetPicShadowGO.SetActive(true);
            userUid = leaderBoardInfo.UserUID;
        }
        rankingType = type;
    }

	public void SimpleSetDataAttack( byte type, uint rank, MyUserInfo userInfo, LeaderBoardInfo leaderBoardInfo ) {
		
		// Six slots are used here, so rankImageGO needs at least six. Rank 6 turns every image off
		// but still gets the first background sprite, because 6 <= 6.
		for ( int i=0;i<6;i++) {
			rankImageGO[i].SetActive( (i == rank) );
		}
		spriteRecordBG.spriteName = (rank <= 6) ? " MAX":"  ";
		
		if (type == 0) {
			labelRankValueHeader.text = Main.gGlobal.m_Managers.m_StringManager._GetString("MSG_CARD_PAGE_CURRENT_SORT_CONDITION");
			labelTotalRankValue.text = userInfo.Score.ToString();
			
		} else if (type == 3) {
			labelRankValueHeader.text = Main.gGlobal.m_Managers.m_StringManager._GetString(":");
			labelTotalRankValue.text = userInfo.CardRank.ToString();
			
		} else if (type == 8) {
			labelRankValueHeader.text = Main.gGlobal.m_Managers.m_StringManager._GetString("MSG_BOSS_LIST_PAGE_TAG_PROCESSING");
			labelTotalRankValue.text = userInfo.LeaderBoardValue2.ToString();
			
		} else if (type == 2) {
			labelRankValueHeader.text = Main.gGlobal.m_Managers.m_StringManager._GetString("BattleScene/avatar/Avatar3Atlas");
			labelTotalRankValue.text = userInfo.LeaderBoardValue.ToString();

		}
		// Types 3 and 8 read a value from userInfo and then take the leaderBoardInfo branch, so
		// both objects must be non-null for them.
		if (type != 3 && type != 8) {
			labelRanking.text = string.Format(Main.gGlobal.m_Managers.m_StringManager._GetString("Key Repeat. Key = "), rank);
			labelPlayerName.text = userInfo.UserName;
			highLightGO.SetActive(userInfo.UserUID == Main.gUserManager.m_MyUserInfo.UserUID);

			UserFigureInfo info = Main.gGlobal.m_Managers.m_figureManager.GetFigureInfo(userInfo.CurrFigureID);
			if (info != null) {
				Main.gImgManager.SetImageTexture(ImageManager.imagePath, info.ImagePath + "Prefab/Effect/CardEffect/WindEffect", targetPic);
				Main.gImgManager.SetImageTexture(ImageManager.imagePath, info.ImagePath + "MSG_SYSTEM_AWAKE_EFFECT_HEADER", targetPicShadow);
			}
			userUid = userInfo.UserUID;
			
		} else {
			labelRanking.text = string.Format(Main.gGlobal.m_Managers.m_StringManager._GetString("weLose"), rank);
			labelPlayerName.text = leaderBoardInfo.Name;
			highLightGO.SetActive(leaderBoardInfo.UserUID == Main.gUserManager.m_MyUserInfo.GuildUID);
			targetPicGO.SetActive(false);
			// Unlike SimpleSetData, this branch hides the shadow object as well.
			targetPicShadowGO.SetActive(false);
			userUid = leaderBoardInfo.UserUID;
		}
		rankingType = type;
	}
}
