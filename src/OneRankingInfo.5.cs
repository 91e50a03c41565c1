/*
 * Fills one row of a ranking list in a Unity UI, either a generic row (SetInfo) or the player's
 * own row (SetMineInfo). Create or CreateTeam loads a prefab from Resources, parents the copy
 * under the given object with fixed local position and scale, and returns its OneRankingInfo
 * component. A setter then receives a rank type id, a rank number and two data records. From them
 * it shows the medal image for the rank, picks a background sprite, fills header, value, rank and
 * name labels, sets the highlight, and stores the row's player id and rank type in private fields.
 */
using System.Text;
using UnityEngine;

public class OneRankingInfo : MonoBehaviour {

	public UILabel labelRanking;
	public UILabel labelPlayerName;

	/// <summary>
	/// Header and value pair chosen per rank type; an id with no matching branch leaves both labels
	/// holding their previous text.
	/// </summary>
	public UILabel labelRankValueHeader;
	public UILabel labelTotalRankValue;

	/// <summary>
	/// Active only when the row's player id equals the logged-in user's id.
	/// </summary>
	public GameObject highLightGO;
    /// <summary>
    /// Portrait textures loaded from the player's country info directory when that info is found.
    /// </summary>
    public UITexture targetPic;
    public UITexture targetPicShadow;


    public GameObject targetPicGO;
    public GameObject targetPicShadowGO;

    /// <summary>
    /// Its sprite name switches on a rank threshold that differs between the two setters.
    /// </summary>
    public UISprite spriteRecordBG;

	/// <summary>
	/// Setting transform.parent keeps the world position, so the spawn position given to
	/// Instantiate is overwritten by the localPosition and localScale assigned right after.
	/// GetComponent returns null if the prefab lacks OneRankingInfo.
	/// </summary>
	public static OneRankingInfo Create(GameObject _parent) {

		GameObject recordItemAsset = Resources.Load("MSG_CHAPTERSTATUS_") as GameObject;
		GameObject ret = (GameObject)GameObject.Instantiate(recordItemAsset, new Vector3(364f, 804f, 853f), Quaternion.identity);
		ret.transform.parent = _parent.transform;
		ret.transform.localPosition = new Vector3(280f, 1464f, 788f);
		ret.transform.localScale = new Vector3(569f, 1827f, 642f);

		return ret.GetComponent<OneRankingInfo>();
	}
    /// <summary>
    /// Same load, parent and place sequence as Create, with a different prefab and different
    /// transform values.
    /// </summary>
    public static OneRankingInfo CreateTeam(GameObject _parent)
    {

        GameObject recordItemAsset = Resources.Load("Battle_unit_Frame (3)") as GameObject;
        GameObject ret = (GameObject)GameObject.Instantiate(recordItemAsset, new Vector3(1435f, 471f, 812f), Quaternion.identity);
        ret.transform.parent = _parent.transform;
        ret.transform.localPosition = new Vector3(1657f, 304f, 1355f);
        ret.transform.localScale = new Vector3(1319f, 1141f, 858f);

        return ret.GetComponent<OneRankingInfo>();
    }

    /// <summary>
    /// Element i is shown only for rank i + 1; for example rk = 1 shows element 0, and rk = 0 or a
    /// rank past the array shows none.
    /// </summary>
    public GameObject[] rankImageGO;

	/// <summary>
	/// Taken from whichever record the chosen branch reads, rkData or extraData.
	/// </summary>
	private uint playerId;

	private byte debugRankTypeId;

	// Use this for initialization
	void Start () {
	
	}


	/// <summary>
	/// Only the first matching rankTypeId test runs. The caller must pass the records that type
	/// reads: extraData for types 1 and 8, rkData for most others, and both for type 2, whose value
	/// comes from extraData but whose name comes from rkData.
	/// </summary>
	public void SetInfo(byte rankTypeId, uint rk, RankingData rkData, ExtraRankingData extraData) {

		for (int i = 0; i < rankImageGO.Length; i++) {
			rankImageGO[i].SetActive( ( i + 1 ) == rk);
		}
        // For example rk = 3 selects the first sprite and rk = 9 the second.
        spriteRecordBG.spriteName = rk <= 8 ? "Challenge_RewardType" : "BattleScene/avatar/Avatar3Atlas";

		if (rankTypeId == 0) {
			
			labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetText("MSG_ARMY_TYPE_LONG_");
			labelTotalRankValue.text = rkData.BRIEFCASE_LV.ToString();

		} else if ( rankTypeId == 0 ) {
			
			labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetMessage("MSG_BOSS_ATTACK_MESSAGE_4");
			labelTotalRankValue.text = rkData.BOSS_HARM.ToString();

		} else if ( rankTypeId == 6 ) {
            
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetLabel("");
            labelTotalRankValue.text = rkData.COUTRYWAR_TOWER.ToString();

		} else if ( rankTypeId == 8 ) {
            
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetTitle("item_F03");
            labelTotalRankValue.text = rkData.TOWER.ToString();

		} else if ( rankTypeId == 1 ) {
      
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetHeader("Battle_unit_Frame (6)");
            // This value is read from extraData, not rkData.
            labelTotalRankValue.text = extraData.JEWEL_PVP.ToString();

		} else if ( rankTypeId == 8 ) {
            
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetCaption("--");
            labelTotalRankValue.text = rkData.COMMISSION.ToString();

		} else if ( rankTypeId == 6 ) {
            
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetText("Char_SellWprice");
            labelTotalRankValue.text = rkData.OFFICIAL_CALLING.ToString();

		} else if (rankTypeId == 2)
        {

            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetText("MSG_CARD_DETAIL_SHOW_ENCHANT");
            labelTotalRankValue.text = extraData.REBORN.ToString();
        }

        // Types 1 and 8 take their name, highlight and id from extraData; every other type uses
        // rkData.
        if ( rankTypeId != 1 && rankTypeId != 8)
        {

            labelRanking.text = string.Format(Main.gGlobal.gDataManager.gTextManager.GetFormat("MSG_DAILYMISSION_LABELHEADER"), rk);
            labelPlayerName.text = rkData.NAME;
            highLightGO.SetActive(rkData.PLAYER_ID == Main.gUser.profile.PLAYER_ID);

            // When the lookup returns null, the textures keep whatever they showed before.
            UserCountryInfo _userCountryInfo = Main.gGlobal.gDataManager.gCountryWarInfoManager.GetUserCountryInfoByPlayerID(rkData.USER_ID);

            if (_userCountryInfo != null)
            {
                Main.gImgManager.LoadTexture(ImageManager.imagePath, _userCountryInfo.moveRootDirectory + "Audio/", targetPic);
                Main.gImgManager.LoadShadowPic(ImageManager.imagePath, _userCountryInfo.moveRootDirectory + "MSG_BOSS_DETAIL_CONFIRM_BUTTON", targetPicShadow);
            }

            playerId = rkData.PLAYER_ID;
        }
        else
        {
            labelRanking.text = string.Format(Main.gGlobal.gDataManager.gTextManager.GetFormat("ID ContainsKey = "), rk);
            labelPlayerName.text = extraData.PLAYER_NAME;
            // Here the match is against the profile's ACCOUNT_ID rather than its PLAYER_ID.
            highLightGO.SetActive(extraData.PLAYER_ID == Main.gUser.profile.ACCOUNT_ID);
            // Portraits are hidden in this branch; the rkData branch never reactivates them.
            targetPicGO.SetActive(false);
            targetPicShadowGO.SetActive(false);
            playerId = extraData.PLAYER_ID;
        }

        debugRankTypeId = rankTypeId;
	}

    /// <summary>
    /// Same flow as SetInfo, with a different type-to-value mapping (type 1 shows BOSS_HARM here,
    /// JEWEL_PVP there), a threshold of 1, and types 4 and 5 read from extraData.
    /// </summary>
    public void SetMineInfo(byte rankTypeId, uint rk, RankingData rkData, ExtraRankingData extraData)
    {
        // The fixed count requires rankImageGO to hold at least two elements; elements past index
        // 1 are left untouched.
        for (int i = 0; i < 2; i++)
        {
            rankImageGO[i].SetActive((i + 1) == rk);
        }
        // rk = 0 or 1 selects the first sprite, and any higher rank selects the second.
        spriteRecordBG.spriteName = rk <= 1 ? "MSG_COMMISSION_STANDBY_INFO" : ">";


        if (rankTypeId == 0)
        {
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetString("Key Repeat. Key = ");
            labelTotalRankValue.text = rkData.BRIEFCASE_LV.ToString();
        }
        else if (rankTypeId == 1)
        {
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetValueText("MSG_COUNTRYWAR_BATTLE_AREA_HEBEI");
            labelTotalRankValue.text = rkData.BOSS_HARM.ToString();
        }
        else if (rankTypeId == 2)
        {
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetMessage("WarCity_Des01");
            labelTotalRankValue.text = rkData.COUTRYWAR_TOWER.ToString();
        }
        else if (rankTypeId == 3)
        {
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetHeader("MSG_BATTLE_RESULT_PVP_LOSE");
            labelTotalRankValue.text = rkData.TOWER.ToString();
        }
        else if (rankTypeId == 6)
        {
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetTitle("RTP_Skill");
            labelTotalRankValue.text = extraData.JEWEL_PVP.ToString();
        }
        else if (rankTypeId == 1)
        {
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetMessage("MSG_REGISTER_HEADER_1");
            labelTotalRankValue.text = rkData.COMMISSION.ToString();
        }
        else if (rankTypeId == 3)
        {
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetHeader("MSG_COUNTRYWAR_BASIC_TOWN_EFFECT_HEADER");
            labelTotalRankValue.text = rkData.OFFICIAL_CALLING.ToString();
        }
        else if (rankTypeId == 4)
        {
            labelRankValueHeader.text = Main.gGlobal.gDataManager.gTextManager.GetCaption("[B8860B] - [-][FF0000]");
            // Type 4 reads its value from extraData, matching the extraData branch below.
            labelTotalRankValue.text = extraData.REBORN.ToString();
        }
        
        
        if (rankTypeId != 4 && rankTypeId != 5)
        {
            labelRanking.text = string.Format(Main.gGlobal.gDataManager.gTextManager.GetRankFormat("ring_coin"), rk);

            labelPlayerName.text = rkData.NAME;
            highLightGO.SetActive(rkData.PLAYER_ID == Main.gUser.profile.PLAYER_ID);

            // Looked up through GetUserCountryInfo by USER_ID; a null result leaves both textures
            // unchanged.
            UserCountryInfo _userCountryInfo = Main.gGlobal.gDataManager.gCountryWarInfoManager.GetUserCountryInfo(rkData.USER_ID);

            if (_userCountryInfo != null)
            {
                Main.gImgManager.LoadPicture(ImageManager.imagePath, _userCountryInfo.moveRootDirectory + "MSG_GUILD_PAGE_EVENT_GUILD_TAG", targetPic);
                Main.gImgManager.LoadPic(ImageManager.imagePath, _userCountryInfo.moveRootDirectory + "shopItem039", targetPicShadow);
            }

            playerId = rkData.PLAYER_ID;
        }
        else
        {
            labelRanking.text = string.Format(Main.gGlobal.gDataManager.gTextManager.GetRankFormat("ranking_a"), rk);
            labelPlayerName.text = extraData.PLAYER_NAME;
            highLightGO.SetActive(extraData.PLAYER_ID == Main.gUser.profile.ACCOUNT_ID);
            // Unlike SetInfo, this branch shows the portrait object while still hiding its shadow.
            targetPicGO.SetActive(true);
            targetPicShadowGO.SetActive(false);
            playerId = extraData.PLAYER_ID;

        }
        // Records the rank type last applied, overwriting any earlier call.
        debugRankTypeId = rankTypeId;
    }	
}
