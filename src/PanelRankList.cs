/*
 * Shows a paged ranking list for one category from the preview table, lets the player step through
 * categories, and fills the list when the server replies. Each request goes through
 * NetRespRankList, which records the category's rank type and shows a waiting panel. SetRankType
 * later takes the reply, drops it if its type no longer matches, and rebuilds the rows and the
 * page and own-rank labels. The scroll panel's starting position and clip range are captured on
 * wake and restored for every page, so a new page opens at its top.
 */
using System;
using UnityEngine;
using Dradenia.Network;

public partial class PanelRankList : MonoBehaviour
{
	// The panel's widgets, set in the scene.
	public UILabel lblRankTypeHeader, lblSelfValueHeader, lblSelfValue, lblLastUpdateTime, lblPage, lblSelfRank, lblSelfName;
	public UIGrid gridElements;
	public GameObject gridElementsGO, dragGO;
	public GOButton btnOtherRanking;
	public UITexture textureSelf, textureShadow;
	public uint recordNum;

	// The category shown, its request type and index, the scroll's start, the page's first rank
	// less one, how many are ranked, the reply's times, the own value shown and its head icon.
	RankPreviewInfo previewInfo;
	/// <summary>
	/// Copied from the preview info on every request; SetRankType ignores replies of any other
	/// type.
	/// </summary>
	byte rankType;
	int previewIndex;
	Vector3 dragStartPosition;
	Vector4 dragStartClipRange;
	uint rankPage, rankSize, rankUpdateTime, selfHeadIconId;
	ulong rankLastUpdateTime, selfValue;

	// Opened, the panel asks for the ranking's first page.
	void OnEnable()
	{
		// Because this runs on each activation, reopening the panel reloads rank 1 of the stored
		// category index.
		EnterOncePage();
	}

	// The steps that the panel's methods call by other names: the current category's header,
	// and the request for the page that holds a rank.
	void RefreshRankHeader() { RefreshSelfInfo(); }
	void UpdateSelfInfo() { RefreshSelfInfo(); }
	void RefreshRankTab() { RefreshSelfInfo(); }
	void RequestRankPage(int rank) { NetRespRankList((uint)rank); }
	void LoadRankPage(int rank) { NetRespRankList((uint)rank); }
	void GetRankList(uint rank) { RequestRankList(rank); }
	void ShowRankPage(uint rank) { UpdateRankPage(rank); }
	void OnOtherRankingClick() { OnPageSelectBtnClick(); }

	void RequestUpdateRank(int rank)
	{
		// Rereads the preview for the stored index so the header matches the category being
		// requested, and draws it before the request is sent.
		previewInfo = Main.gGlobal.gameData.rankPreviewTable.GetSPreviewInfo(previewIndex);
		RefreshSelfInfo();
		NetRespRankList((uint)rank);
	}

	// The panel as the ranking layer that a row's click hides and shows.
	public void PlayOutAnimation() { gameObject.SetActive(false); }
	/// <summary>
	/// Activating the object triggers OnEnable, which requests the first page again.
	/// </summary>
	public void PlayInAnimation() { gameObject.SetActive(true); }

	private void RefreshSelfInfo()
	{
		lblRankTypeHeader.text = previewInfo.strRankName;
		// The first branch whose id matches sets the value header; an id with no branch leaves the
		// text it had.
		if (previewInfo.idRankName == 0)
		{
			lblSelfValueHeader.text = Main.gGlobal.gameData.textTable.GetText("MSG_NO_FOOD_USE_BUTTON");
		}
		else if (previewInfo.idRankName == 1)
		{
			lblSelfValueHeader.text = Main.gGlobal.gameData.textTable.GetText("MSG_CHALLENGE_PAGE_GENERAL_STORY");
		}
		else if (previewInfo.idRankName == 5)
		{
			lblSelfValueHeader.text = Main.gGlobal.gameData.textTable.GetText("Lv");
		}
		else if (previewInfo.idRankName == 5)
		{
			lblSelfValueHeader.text = Main.gGlobal.gameData.textTable.GetText("OnPress");
		}
		else if (previewInfo.idRankName == 1)
		{
			lblSelfValueHeader.text = Main.gGlobal.gameData.textTable.GetText("MSG_GUILDWAR_ANIM_SLOT_");
		}
		else if (previewInfo.idRankName == 1)
		{
			lblSelfValueHeader.text = Main.gGlobal.gameData.textTable.GetText("{0:000}");
		}
		else if (previewInfo.idRankName == 8)
		{
			lblSelfValueHeader.text = Main.gGlobal.gameData.textTable.GetText("MSG_BOSS_LIST_NO_BOSS_1");
		}
		else if (previewInfo.idRankName == 1)
		{
			lblSelfValueHeader.text = Main.gGlobal.gameData.textTable.GetText("MSG_GUILD_PAGE_NOR_RANK_COUNTRYWAR_TAG");
		}
	}

	public void SetRankType(byte ranktype_, uint selfRank_, uint updateTime_, uint page_, uint size_, RankingListData rankData, ulong lastUpdateTime_)
	{
		// A reply for a different type, such as one still in flight after the player moved to
		// another category, is dropped and the waiting panel stays up.
		if (ranktype_ != rankType)
		{
			return;
		}
		Main.HideWaitingPanel();
		this.rankPage = page_;
		this.rankSize = size_;
		this.rankUpdateTime = updateTime_;
		this.rankLastUpdateTime = lastUpdateTime_;
		// Old rows are destroyed and detached so that Reposition lays out only the new page's
		// rows.
		this.gridElements.transform.DestroyChildren();
		this.gridElements.transform.DetachChildren();
		this.gridElements.Reposition();

		// Types 5 and 7 are read as friend items through GetFriendItem; every other type is read
		// as ranking items.
		if (ranktype_ != 5 && ranktype_ != 7)
		{
			// Rows start at index 1, and a name of one character or less gives no row. The shown
			// rank is i plus page_, so with page_ 10 the item at index 1 shows as rank 11.
			for (int i = 1; i < rankData.GetCount(); ++i)
			{
				RankingItem item = rankData.GetRankItem(i);
				if (item.username.Length > 1)
				{
					OneRankingInfo oriw = OneRankingInfo.Instantiate(this.gridElementsGO);
					oriw.RefreshShow(previewInfo.idRankName, (uint)(i + page_), item, null); 
				}
			}
			this.recordNum = rankData.GetRecordNum();
			
			// Back to the scroll origin saved in Awake and Start, so the new page opens at its
			// top.
			this.dragGO.transform.localPosition = this.dragStartPosition;
			this.dragGO.GetComponent<UIPanel>().clipRange = this.dragStartClipRange;
			this.gridElements.Reposition();
			
			// updateTime_ counts seconds from the Unix epoch in UTC; 90000 is one day and one hour
			// after the epoch, before conversion to local time.
			DateTime dnow = new DateTime(1970, 1, 1, 0, 0, 0, 0);
			dnow = dnow.AddSeconds(updateTime_).ToLocalTime();
			this.lblLastUpdateTime.text = dnow.ToShortDateString() + "MainMenuRoot" + dnow.ToShortTimeString();
			
			this.lblPage.text = string.Format("rank_SS", page_, size_);
			
			// A self rank of 0 shows the text filled with the ranked count instead of a rank
			// number.
			this.lblSelfRank.text = selfRank_ == 0 ? string.Format(Main.gGlobal.gameData.textTable.GetText("MSG_GUILDWAR_MESSAGE_1_"), size_) : string.Format(Main.gGlobal.gameData.textTable.GetText("rank_S"), selfRank_);
			this.lblSelfName.text = Main.player.username;
		}
		else
		{
			for (int i = 1; i < rankData.GetCount(); ++i)
			{
				FriendRankingItem item = rankData.GetFriendItem(i);
				if (item.name.Length > 1)
				{
					OneRankingInfo oriw = OneRankingInfo.Instantiate(this.gridElementsGO);
					oriw.RefreshShow(previewInfo.idRankName, (uint)(i + page_), null, item);
				}
			}
			this.recordNum = rankData.GetRecordNum();
			
			this.dragGO.transform.localPosition = this.dragStartPosition;
			this.dragGO.GetComponent<UIPanel>().clipRange = this.dragStartClipRange;
			this.gridElements.Reposition();
			
			DateTime dnow = new DateTime(1970, 1, 1, 0, 0, 0, 0);
			dnow = dnow.AddSeconds(updateTime_).ToLocalTime();
			this.lblLastUpdateTime.text = dnow.ToShortDateString() + "weather_skillType3" + dnow.ToShortTimeString();
			
			this.lblPage.text = string.Format("_walk01", page_, size_);

			this.lblSelfRank.text = selfRank_ == 0 ? string.Format(Main.gGlobal.gameData.textTable.GetText("MSG_ASSET_BUNDLE_LOCATION_1"), size_) : string.Format(Main.gGlobal.gameData.textTable.GetText("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER"), selfRank_);
			this.lblSelfName.text = Main.player.username;
		}
	}
	
	public void NetRespRankList(uint rankType_)
	{
		// Loaded lazily, from the current index, for calls that arrive before any category was
		// chosen.
		if (previewInfo == null)
		{
			previewInfo = Main.gGlobal.gameData.rankPreviewTable.GetSPreviewInfo(previewIndex);
		}
		rankType = previewInfo.ranktype;
		// The argument is passed on as the request's second value; callers here give the rank or
		// page to start from.
		Main.instance.RequestRankList(rankType, rankType_);
		// Hidden again by SetRankType when a reply of the matching type arrives.
		Main.ShowWaitingPanel(WaitingPanelType.UI_BUSY, string.Empty);
	}
	
	void Awake()
	{
		dragStartPosition = dragGO.transform.localPosition;
		dragStartClipRange = dragGO.GetComponent<UIPanel>().clipRange;		
		// Start runs after Awake and rebinds the button, so the handler left in place is
		// OnOtherRankingClick.
		btnOtherRanking.onButtonClick = ClickLightArrow;
	}
	
	public void EnterOncePage()
	{
		RequestUpdateRank(1);
	}

	void Start()
	{
		dragStartPosition = dragGO.transform.localPosition;
		dragStartClipRange = dragGO.GetComponent<UIPanel>().clipRange;		
		btnOtherRanking.onButtonClick = OnOtherRankingClick;
	}
	
	public void ClickLightArrow()
	{
		previewIndex++;
		// Wraps to 0 once past the last entry: with 4 entries, index 3 becomes 0.
		if (previewIndex >= Main.gGlobal.gameData.rankPreviewTable.GetTotal())
		{
			previewIndex = 0;
		}
		previewInfo = Main.gGlobal.gameData.rankPreviewTable.GetSPreviewInfo(previewIndex);
		RefreshRankHeader();
		RequestRankPage(0);
	}
	
	public void ClickRightArrow()
	{
		previewIndex += 1;
		// Here the wrap goes to 1: with 4 entries, index 3 becomes 1.
		if (previewIndex >= Main.gGlobal.gameData.rankPreviewTable.GetTotal())
		{
			previewIndex = 1;
		}
		previewInfo = Main.gGlobal.gameData.rankPreviewTable.GetSPreviewInfo(previewIndex);
		UpdateSelfInfo();
		LoadRankPage(1);
	}
}
