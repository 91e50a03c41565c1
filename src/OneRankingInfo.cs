/*
 * Fills one row of a ranking list and opens the ranked target's info when the row is clicked or
 * double-clicked. InitData, called directly or through RefreshShow, writes the rank, name, guild
 * highlight and a category-specific value into the labels, then stores the target id and category.
 * OnClick and OnDoubleClick read that stored pair, so InitData must run before the row can be
 * clicked. Create, CreateForBoss and Instantiate build a row from a prefab under a parent and
 * return its component.
 */
using UnityEngine;

// rank info
public class OneRankingInfo : MonoBehaviour
{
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
	
	/// <summary>
	/// Holds a player uid for most categories and a guild id for the other branch of InitData; it
	/// stays zero until InitData runs.
	/// </summary>
	uint sTargetId;
	byte sRankCategory;
		
	/// <summary>
	/// Only elements 1 and 2 are touched, so the array needs at least three entries.
	/// </summary>
	public GameObject[] rankImageGO;

	/// <summary>
	/// The targetId argument is the displayed rank number, not the id kept in sTargetId.
	/// </summary>
	public void InitData(byte rankCategory,uint targetId,RankingUserInfo rankUserInfo,AbyssRankingInfo abyssRankInfo)
	{
		// Shows a rank image only for its own rank, so rank 1 lights element 1, rank 2 lights
		// element 2, and any other rank hides both.
		for(int i = 1;i<=2;i++)
		{
			rankImageGO[i].SetActive(i == targetId);
		}
		
		// Ranks 1 to 5 get the first background and every lower rank the second, so rank 5 still
		// takes the first and rank 6 the second.
		spriteRecordBG.spriteName = (targetId <= 5) ? ".png" : "MSG_GUILD_QUIT_ERROR";

		// Categories without a case here leave the header and value labels as they already were.
		switch(rankCategory)
		{
			case (byte)CharRankingType.CHAR_DUNGEON_RECORD:
				labelRankValueHeader.text = Main.gGlobal.dataManager.keywordTable.ChangeKeyWord("MSG_CONFIRM_LEVEL_UP");
			
				labelTotalRankValue.text = rankUserInfo.playerTotalMarkPoint.ToString();
			break;
			
			case (byte)CharRankingType.CHAR_COMMISSION_CLEAR_COUNT:
				labelRankValueHeader.text = Main.gGlobal.dataManager.keywordTable.ChangeKeyWord("MSG_COMMISSION_SPEEDUP");
			
				labelTotalRankValue.text = rankUserInfo.playerMaxLoveLevel.ToString();
			break;
			
			case (byte)CharRankingType.CHAR_TOTAL_DATE:
				labelRankValueHeader.text = Main.gGlobal.dataManager.keywordTable.ChangeHeaderKeyWord("MSG_ADD_FRIEND_INFO_LAST_UPDATE_TIME_HEADER");
			
				labelTotalRankValue.text = rankUserInfo.playerTotalDateCount.ToString();
			break;
		
			case (byte)CharRankingType.CHAR_GVG_ACHIEVEMENT:
				labelRankValueHeader.text = Main.gGlobal.dataManager.keywordTable.ChangeUnitKeyWord("/");
			
				labelTotalRankValue.text = rankUserInfo.playerMaxCharBaseStat.ToString();
			break;
			
			case (byte)CharRankingType.CHAR_GRAND_OPEN_SCORE:
				labelRankValueHeader.text = Main.gGlobal.dataManager.keywordTable.ChangeHeaderKeyWord("MSG_COUNTRYWAR_BATTLE_HELP_HEADER");
			
				labelTotalRankValue.text = rankUserInfo.guildLv.ToString();
			break;
		}
		
		// Every category except these two is drawn from rankUserInfo; these two read only
		// abyssRankInfo, which must then be non-null.
		if (rankCategory != (byte)CharRankingType.CHAR_DUNGEON && rankCategory != (byte)CharRankingType.CHAR_ELITEKILL)
		{
			labelRanking.text = string.Format(Main.gGlobal.dataManager.keywordTable.ChangeKeyWord("MSG_CHAPTERSTATUS_"),targetId);
			labelPlayerName.text = rankUserInfo.playerName;
			
			// 랭킹리스트에서 내가 속한 길드일 경우 강조 표시.
			highLightGO.SetActive((rankUserInfo.guildId == Main.gUser.userInfo.guildId));
			
			// 팬 사진 표시. 유저 정보 표시.
			UserPeerInfo peerInfo = Main.gGlobal.dataManager.peerInfoArray.GetPeerInfo(rankUserInfo.userUid);
			// Without cached peer info the pictures are left as they were.
			if(peerInfo != null)
			{
				Main.gImgManager.SetTexture(ImageManager.imagePath,peerInfo.thumbnailImageUrl + ".png",targetPic);
				Main.gImgManager.SetShadowTexture(ImageManager.imagePath,peerInfo.thumbnailImageUrl + "MSG_GUILD_POP_JOIN_REQUEST_DIALOG_HEADER",targetPicShadow);
			}
			
			// The stored target is the player; the click handlers pass it to ShowTargetInfo.
			sTargetId = rankUserInfo.userUid;
		}
		else
		{
			labelRanking.text = string.Format(Main.gGlobal.dataManager.keywordTable.ChangeRankKeyWord("Prefab/UI/OneRankingInfo"),targetId);
			labelPlayerName.text = abyssRankInfo.CTNM;
			
			// 랭킹리스트에서 내가 속한 길드일 경우 강조 표시.
			highLightGO.SetActive((abyssRankInfo.guildId == Main.gUser.userInfo.repgid));
			
			// This branch shows the picture objects without setting a texture on them.
			targetPicGO.SetActive(true);
			targetPicShadowGO.SetActive(true);
			
			sTargetId = abyssRankInfo.guildId;
		}
		
		// The category is stored last, after every label is set, and the click handlers read it
		// back.
		sRankCategory = rankCategory;
	}
	
	void LateUpdate()
	{
	}
	
	void OnClick()
	{
		if(sRankCategory != (byte)CharRankingType.CHAR_RAID_BOSS_KILL_NUMBER && sRankCategory != (byte)CharRankingType.CHAR_RAID_BOSS_KILL_NUMBER)
		{
			Main.SetTutorialAchievement(TutorialCondition.OpenRank,string.Empty);
			
			// Single click maps the category to a popup type and hides the ranking layer
			// afterwards.
			byte popupType = Main.gGlobal.dataManager.popupEmpeedArray.GetPopupType(sRankCategory);
			
			Main.gUser.ShowTargetInfo(sTargetId,popupType);
			
			if(Main.gUIManager.RankingInfoLayer != null)
			{
				Main.gUIManager.RankingInfoLayerGO.SetActive(false);
				Main.gUIManager.RankingInfoLayer.PlayOutAnimation();
			}
		}
	}

	// A row made under the list's grid, and filled from a ranking row or a friend's row.
	static public new OneRankingInfo Instantiate(GameObject parentGO)
	{
		// Hides Object.Instantiate, so callers using this class name get a row built by Create.
		return Create(parentGO);
	}

	public void RefreshShow(byte rankCategory, uint rank, RankingItem item, FriendRankingItem friend)
	{
		// A ranking item is preferred; the friend row is used only when item is null.
		InitData(rankCategory, rank, item != null ? item : (RankingUserInfo)friend, null);
	}

	static public OneRankingInfo Create(GameObject parentGO)
	{
		// The world position given here is overwritten once the row is parented, so only the local
		// values below take effect.
		GameObject oneRankInfoGO = GameObject.Instantiate(Resources.Load("eva") as GameObject,new Vector3(1701f,727f,1150f),Quaternion.identity) as GameObject;
		oneRankInfoGO.transform.parent = parentGO.transform;
		oneRankInfoGO.transform.localPosition = new Vector3(114f,1468f,261f);
		oneRankInfoGO.transform.localScale = new Vector3(85f,1599f,643f);
		
		// Returns null if the loaded prefab carries no OneRankingInfo component.
		return oneRankInfoGO.GetComponent<OneRankingInfo>();
	}
	
	void OnDoubleClick()
	{
		if(sRankCategory != (byte)CharRankingType.CHAR_GVG_ACHIEVEMENT && sRankCategory != (byte)CharRankingType.CHAR_TOTAL_DATE)
		{
			Main.SetTutorialAchievement(TutorialCondition.ViewRank,string.Empty);
			
			// Double-click uses the popup subtype and shows the ranking layer, the reverse of
			// OnClick.
			byte popupType = Main.gGlobal.dataManager.popupEmpeedArray.GetPopupSubType(sRankCategory);
			
			Main.gUser.ShowTargetInfo(sTargetId,popupType);
			
			if(Main.gUIManager.RankingInfoLayer != null)
			{
				Main.gUIManager.RankingInfoLayerGO.SetActive(true);
				Main.gUIManager.RankingInfoLayer.PlayInAnimation();
			}
		}
	}

	static public OneRankingInfo CreateForBoss(GameObject parentGO)
	{
		// Builds a row the same way as Create, but from its own prefab with its own local
		// placement and scale.
		GameObject oneRankInfoGO = GameObject.Instantiate(Resources.Load("MSG_CHAR_CREATE_NICKNAME_REPEAT") as GameObject,new Vector3(252f,1286f,196f),Quaternion.identity) as GameObject;
		oneRankInfoGO.transform.parent = parentGO.transform;
		oneRankInfoGO.transform.localPosition = new Vector3(1772f,528f,450f);
		oneRankInfoGO.transform.localScale = new Vector3(375f,1113f,1722f);
		
		return oneRankInfoGO.GetComponent<OneRankingInfo>();
	}
	
}
