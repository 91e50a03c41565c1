/*
 * Keeps a ranking panel's own-player row and its page of entries in step with local game state and
 * server replies. _updateDetail is polled, picks which stat to show from
 * bestRankingInfo.rankingType, and writes labels only when a cached value changes. ShowRankInfo
 * sends a list request for the current data type and shows a waiting panel. ResetPageData handles
 * the reply: it ignores other data types, stores the paging state and rebuilds the grid from
 * either ranking entries or player entries.
 */
using UnityEngine;
using Dradenia.Network;

public partial class PanelRankList : MonoBehaviour {

	private const uint RANKING_ACHIEVEMENT = 0;
	private const uint RANKING_SWORD_POWER = 1;
	private const uint RANKING_LADDER = 2;
	private const uint RANKING_SCORE = 3;
	private const uint RANKING_TRIBE = 4;
	private const uint RANKING_LEVEL = 5;
	private const uint RANKING_TOTAL_POWER = 7;

	/// <summary>
	/// Data types whose replies are read as player lists rather than ranking entries in
	/// ResetPageData.
	/// </summary>
	private const byte REQUEST_ME = 5;
	private const byte REQUEST_FRIEND = 7;
	
	private void _updateDetail() 
	{
		// Every branch below reads gUnitMe, so nothing runs until the local unit exists.
		if(Main.ginstance == null || Main.ginstance.gUnitMe == null)
		{
			return;
		}

		if(bestRankingInfo == null)
		{
			return;
		}

		if(bestRankingInfo.rankingType == RANKING_ACHIEVEMENT)
		{
			// nBaseScore holds the last value shown, so the label text is rebuilt only when the
			// value changes.
			if(nBaseScore != Main.ginstance.gUnitMe.Achievement)
			{
				nBaseScore = Main.ginstance.gUnitMe.Achievement;
				lblSelfValue.text = nBaseScore.ToString();
			}
		}
		else if(bestRankingInfo.rankingType == RANKING_SWORD_POWER)
		{
			if(nBaseScore != Main.ginstance.gUnitMe.SPower)
			{
				nBaseScore = Main.ginstance.gUnitMe.SPower;
				lblSelfValue.text = nBaseScore.ToString();
			}
		}
		else if(bestRankingInfo.rankingType == RANKING_TOTAL_POWER)
		{
			if(nBaseScore != Main.ginstance.gUnitMe.TotalPower)
			{
				nBaseScore = Main.ginstance.gUnitMe.TotalPower;
				lblSelfValue.text = nBaseScore.ToString();
			}
		}
		else if(bestRankingInfo.rankingType == RANKING_SCORE)
		{
			// This type shows nLastRankingId, which ResetPageData stores from the last reply,
			// rather than a unit stat.
			if(nBaseScore != nLastRankingId)
			{
				nBaseScore = nLastRankingId;
				lblSelfValue.text = nLastRankingId.ToString();
			}
		}
		else if(bestRankingInfo.rankingType == RANKING_LEVEL)
		{
			if(nBaseScore != Main.ginstance.gUnitMe.Lv)
			{
				nBaseScore = Main.ginstance.gUnitMe.Lv;
				lblSelfValue.text = nBaseScore.ToString();
			}
		}	
		else if(bestRankingInfo.rankingType == RANKING_TRIBE)
		{
			if(nBaseScore != Main.ginstance.gUnitMe.Tribe)
			{
				nBaseScore = Main.ginstance.gUnitMe.Tribe;
				lblSelfValue.text = nBaseScore.ToString();
			}
		}	
		else if(bestRankingInfo.rankingType == RANKING_LADDER)
		{
			// While ladderRankInfo is null the label keeps whatever it showed before.
			if(Main.ginstance.ladderRankInfo != null && nBaseScore != Main.ginstance.ladderRankInfo.Medals)
			{
				nBaseScore = Main.ginstance.ladderRankInfo.Medals;
				lblSelfValue.text = Main.ginstance.ladderRankInfo.Medals.ToString();
			}
		}
		
		// nLastHead is updated even when the card lookup fails, so a missing card is not looked up
		// again until the head id changes.
		if(nLastHead != Main.ginstance.gUnitMe.Head)
		{
			nLastHead = Main.ginstance.gUnitMe.Head;
			CardInfo ci = Main.gGlobal.DB.DBCard.GetData(nLastHead);
			if(ci != null)
			{
				Main.gImgManager.AddTexture(ImageManager.imagePath, ci.Path + "MSG_CARD_DETAIL_CONFIRM_BUTTON", textureSelf);
				Main.gImgManager.AddTextureShadow(ImageManager.imagePath, ci.Path + "MSG_MARKET_PAGE_CHARGE_BUTTON", textureShadow);
			}
		
		}
		
		return;
	}
	
	public void ShowRankInfo(uint nPage)
	{
		// bestRankingInfo is loaded from nCurRankingType only when it is still null.
		if(bestRankingInfo == null)
		{
			bestRankingInfo = Main.gGlobal.DB.DBRanking.GetData(nCurRankingType);
		}

		// Set before the request, because ResetPageData drops replies whose type differs from
		// nCurRankingDataType.
		nCurRankingDataType = bestRankingInfo.dataType;
		Main.ginstance._rankList(nCurRankingDataType, nPage);
		Main.ShowWaitingPanel(1 , string.Empty);
	}
	
	public void ResetLastPage()
	{
		// Steps back one page, capped at nLastPage; with nCurPage 4 and nLastPage 10 this asks for
		// page 3.
		uint tempPage = (uint)Mathf.Min(nLastPage, nCurPage - 1);
		ShowPage(tempPage);
	}
	
	void AutoUpdateLastRankList()
	{
		// nRankingTime holds Unix seconds, turned into local time to compare with the server
		// clock.
		System.DateTime endTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
		endTime = endTime.AddSeconds(nRankingTime).ToLocalTime();
		System.DateTime sysTime = Main.GetServerTime();
		System.TimeSpan timeSpan = sysTime.Subtract(endTime);
		// Refreshes page 1 once at least a full day or two whole hours have passed: 1h59m does not
		// trigger, 2h00m does.
		if(timeSpan.Days > 0 || timeSpan.Hours > 1)
		{
			ShowRankInfo(1);
		}
	}
	
	public void ResetNextPage()
	{
		// Min keeps the next page at or below nLastPage.
		uint tempPage = (uint)Mathf.Min(nLastPage, nCurPage + 1);
		ResetList(tempPage);
	}
	
	public void ResetPageData(byte type, uint myRanking, uint time, uint current, uint lastPage, 
	                                Dradenia.Network.ResponseRankingList info, ulong id)
	{
		// A reply for another data type leaves the waiting panel up and the grid unchanged.
		if(type != nCurRankingDataType)
		{
			return;
		}
		
		Main.HideWaitingPanel();
		
		nCurPage = current;
		nLastPage = lastPage;
		nRankingTime = time;
		nLastRankingId = id;
		
		GameUtil.DestroyChildren(gridElements.transform);
		
		// Detaching removes the old rows from the transform at once, so the Reposition call that
		// follows lays out an empty grid.
		gridElements.transform.DetachChildren();
		
		gridElements.Reposition();
		
		if(type != REQUEST_ME && type != REQUEST_FRIEND)
		{
			// Entries whose Name has one character or fewer get no row but still use up an index,
			// so the shown rank is i + current: with current 11 the first entry is ranked 11.
			for(int i=0; i<info.ListCount(); i++)
			{
				ResponseRanking oneInfo = info.GetRankingList(i);
				if(oneInfo.Name.Length > 1)
				{
					OneRankingInfo oneRankInfo = OneRankingInfo.Create(gridElementsGO);
					oneRankInfo.SetData(bestRankingInfo.rankingType, (uint)(i + current), oneInfo, null);
				}
			}
			
			// recordNum is the count reported by the reply, not the number of rows created.
			recordNum = info.RankingListCount();
			
			// Scrolls back to the top of the list for the new page.
			dragGO.transform.localPosition = vBaseDragPos;
			dragGO.GetComponent<UIPanel>().clipRange = vBaseDragClipRange;
			
			gridElements.Reposition();
			
			System.DateTime day = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
			day = day.AddSeconds(time).ToLocalTime();
			lblLastUpdateTime.text = day.ToShortDateString() 
										+ "skill_crt" + day.ToShortTimeString();
			
			lblPage.text = string.Format("EnemyChar_TalkBSingled", current, lastPage);
			// A myRanking of 0 uses a format filled with lastPage; any other value is formatted
			// into the rank text.
			lblSelfRank.text = myRanking == 0 ? string.Format(Main.gGlobal.DB.DBLanguage.GetString(".png")
			                                                       , lastPage) : string.Format(Main.gGlobal.DB.DBLanguage.GetData("name"), myRanking);
			lblSelfName.text = Main.ginstance.gUnitMe.Name;
		}
		else
		{
			// Starts at index 1, so the player at index 0 never gets a row; only entries with
			// non-empty Marks are shown.
			for(int i=1; i<info.ListCount(); i++)
			{
				ResponsePlayerInfo pInfo = info.GetPlayerList(i);
				if(pInfo.Marks.Length > 0)
				{
					OneRankingInfo oneRankInfo = OneRankingInfo.CreatePlayer(gridElementsGO);
					oneRankInfo.SetPlayerData(bestRankingInfo.rankingType, (uint)(i + current), null, pInfo);
				}
			}
			
			recordNum = info.PlayerListCount();
			
			dragGO.transform.localPosition = vBaseDragPos;
			dragGO.GetComponent<UIPanel>().clipRange = vBaseDragClipRange;
			
			gridElements.Reposition();
			
			System.DateTime day = new System.DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc);
			day = day.AddSeconds(time).ToLocalTime();
			lblLastUpdateTime.text = day.ToShortDateString() 
										+ "Prefab/UI/PanelWait" + day.ToShortTimeString();
			lblPage.text = string.Format("bar1", current, lastPage);
			lblSelfRank.text = myRanking == 0 ? string.Format(Main.gGlobal.DB.DBLanguage.
			                                                       GetText("MSG_SELL_CARD_MESSAGE_5")
			                                                       , lastPage) :
														  string.Format(Main.gGlobal.DB.DBLanguage.GetValue("MSG_CHANGE_NAME_NAME_INPUT_WARNING"),
			                                                        myRanking);
			lblSelfName.text = Main.ginstance.gUnitMe.Name;
		}
		
		return;
	}
}
