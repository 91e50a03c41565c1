/*
 * Builds the guild war popup's chapter list, per-chapter quest rows and shop grids from global
 * config, the guild war panel's state and timers, and server goods packets. RefreshHonorTitles
 * fills honorTitleList, which ShowChapterDetails and ShowChapterQuests then walk to restyle each
 * title before they rebuild the quest grid. Both quest builders refill HonorDetailList keyed by
 * mission id, and SetCDTimeAll later pushes one countdown into every row in it. FillShop rebuilds
 * shopItemBoxes, which RefreshShopItems then refreshes in place.
 */
using System;
using System.Collections.Generic;
using Dradenia.Network;
using UnityEngine;

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
	/// <summary>
	/// Selector that returns only the value of a string-keyed config entry.
	/// </summary>
	private static ʊʊʌʍʋʋʋʌʋʊʋʊʋʍʊʍʋʍʍʋʌʊʍ GetEntryValue(KeyValuePair<string, ʊʊʌʍʋʋʋʌʋʊʋʊʋʍʊʍʋʍʍʋʌʊʍ> entry)
	{
		return entry.Value;
	}

	/// <summary>
	/// Tears down and rebuilds the chapter title grid, passes the first usable chapter to
	/// OpenChapter, then sets the info tab widgets and guild name labels for the current war state.
	/// </summary>
	public void RefreshHonorTitles()
	{
		SpringPanel springPanel = elementDetailDrag.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = true;
		}
		springPanel = elementTitleDrag.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = false;
		}
		UIHelper.DestroyAllChild(gridElements_Town_Chapter.transform);
		gridElements_Town_Chapter.transform.DetachChildren();
		gridElements_Town_Chapter.Reposition();
		honorTitleList.Clear();
		// NextStatusTime is read as Unix seconds and converted to local time, so timeSpan is the
		// time left until the next status change.
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gUIManager.panelGuildWar.NextStatusTime).ToLocalTime();
		TimeSpan timeSpan = dateTime.Subtract(Main.CurrentDateTime());
		// Stays 0 when no created title passes CheckShowButton, and in that case 0 is what reaches
		// OpenChapter.
		uint firstChapterId = 0u;
		foreach (KeyValuePair<uint, ʌʋʊʍʊʍʍʌʋʌʌʌʍʋʋʌʌʋʊʊʊʍʊ> item in Main.gGlobal.GuildWarConfigPage.mDataByID)
		{
			// FIGHT is matched here, so the else-if branch is reached only in IDLE.
			if(Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_END
				|| Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY
				|| Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_FIGHT)
			{
				// Chapter type 0 is listed only while more than 1413 seconds remain; with 1500
				// seconds left it appears, with 1400 it does not.
				if (timeSpan.TotalSeconds > 1413.0 && item.Value.ChapterType == 0)
				{
					OneHonorTitle oneHonorTitle = OneHonorTitle.Create(gridElements_Town_Chapter.gameObject, new Vector3(741f, 226f, 214f));
					oneHonorTitle.ownDrag.target = gridElements_Town_Chapter.gameObject.transform;
					oneHonorTitle.SetData(item.Value, (byte)item.Value.TabType, 1u);
					honorTitleList.Add(oneHonorTitle);
					if (oneHonorTitle.CheckShowButton())
					{
						oneHonorTitle.bg.spriteName = "item_SellCprice";
						if (firstChapterId == 0)
						{
							firstChapterId = item.Value.ID;
						}
					}
					else
					{
						oneHonorTitle.bg.spriteName = "MSG_DUNGEON_REWARD_LIST";
					}
					// Cell height and grid position are set again for each added title, so the
					// last matching chapter's values are the ones in effect at Reposition.
					gridElements_Town_Chapter.cellHeight = 47f;
					gridElements_Town_Chapter.transform.localPosition = new Vector3(gridElements_Town_Chapter.transform.localPosition.x, 1469f, gridElements_Town_Chapter.transform.localPosition.z);
				}
			}
			else if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE 
					|| Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_FIGHT)
			{
				// With 1500 seconds left no type-1 chapter is listed here, because 1500 is not
				// above 1549.
				if (timeSpan.TotalSeconds > 1549.0 && item.Value.ChapterType == 1)
				{
					DateTime dateTime2 = new DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gUIManager.panelGuildWar.NextUpdateTime).ToLocalTime();
					TimeSpan timeSpan2 = dateTime2.Subtract(Main.CurrentDateTime());
					OneHonorTitle oneHonorTitle2 = OneHonorTitle.Create(gridElements_Town_Chapter.gameObject, new Vector3(957f, 1665f, 403f));
					oneHonorTitle2.ownDrag.target = gridElements_Town_Chapter.gameObject.transform;
					// Unlike the first branch, the third argument is the number of seconds until
					// NextUpdateTime rather than a constant 1.
					oneHonorTitle2.SetData(item.Value, (byte)item.Value.TabType, (uint)timeSpan2.TotalSeconds);
					honorTitleList.Add(oneHonorTitle2);
					if (oneHonorTitle2.CheckShowButton())
					{
						oneHonorTitle2.bg.spriteName = "TW";
						if (firstChapterId == 0)
						{
							firstChapterId = item.Value.ID;
						}
					}
					gridElements_Town_Chapter.cellHeight = 545f;
					gridElements_Town_Chapter.transform.localPosition = new Vector3(gridElements_Town_Chapter.transform.localPosition.x, 1701f, gridElements_Town_Chapter.transform.localPosition.z);
				}
			}
		}
		gridElements_Town_Chapter.Reposition();
		OpenChapter(firstChapterId);
		
		// States matched by neither branch, such as READY and FIGHT, leave these tab widgets as
		// they were.
		if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE || 
			Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_BUILD)
		{
			BuildingTag.SetActive(false);
			FightingTag.SetActive(false);
			Button_Info_Build_ourselves.SetActive(false);
			Button_Info_Build_enemy.SetActive(false);
			Button_Info_Fight_ourselves.SetActive(true);
			Button_Info_Fight_enemy.SetActive(true);
			Scoreboard.SetActive(false);
			Drag_Info_Fight_ourselves.SetActive(false);
			Drag_Info_Fight_enemy.SetActive(false);
			Drag_Info_Build_ourselves.SetActive(true);
			Checkbox_Info_Build_ourselves.isChecked = false;
			Checkbox_Info_Fight_ourselves.isChecked = false;
		}
		else if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_END || 
				Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_REST)
		{
			BuildingTag.SetActive(false);
			FightingTag.SetActive(false);
			Button_Info_Build_ourselves.SetActive(true);
			Button_Info_Build_enemy.SetActive(false);
			Button_Info_Fight_ourselves.SetActive(true);
			Button_Info_Fight_enemy.SetActive(false);
			Scoreboard.SetActive(true);
			Drag_Info_Build_ourselves.SetActive(false);
			Drag_Info_Build_enemy.SetActive(false);
			Drag_Info_Fight_ourselves.SetActive(false);
			Checkbox_Info_Build_ourselves.isChecked = false;
			Checkbox_Info_Fight_ourselves.isChecked = false;
			WaypointUpdate();
		}
		// All three pages are hidden first, so only the shop page remains for SwapPage and its
		// checkbox is ticked to match.
		page_Shop_GO.SetActive(false);
		page_Town_GO.SetActive(false);
		page_Info_GO.SetActive(false);
		Checkbox_Shop.isChecked = true;
		SwapPage(page_Shop_GO);
		Label_Name_self.text = Main.gPlayer.GuildName;
		Label_Name_Enemy.text = Main.gUIManager.panelGuildWar.EnemyGuildName;
		label_Button_Info_Build_ourselves.text = Main.gPlayer.GuildName;
		label_Button_Info_Build_enemy.text = Main.gUIManager.panelGuildWar.EnemyGuildName;
		label_Button_Info_Fight_ourselves.text = Main.gPlayer.GuildName;
		label_Button_Info_Fight_enemy.text = Main.gUIManager.panelGuildWar.EnemyGuildName;
	}

	public void SetData()
	{
	}

	/// <summary>
	/// Selector that returns only the key of a string-keyed config entry.
	/// </summary>
	private static string GetEntryKey(KeyValuePair<string, ʊʊʌʍʋʋʋʌʋʊʋʊʋʍʊʍʋʍʍʋʌʊʍ> entry)
	{
		return entry.Key;
	}

	/// <summary>
	/// HonorDetail is a reference type, so writing through the local copy updates the row stored in
	/// the list.
	/// </summary>
	public void SetCDTimeAll(uint countDownTime)
	{
		foreach (KeyValuePair<uint, HonorDetail> item in HonorDetailList)
		{
			HonorDetail value = item.Value;
			value.countDownTime = countDownTime;
		}
	}

	/// <summary>
	/// Drives the slide and the backdrop fade together, in the direction given by show.
	/// </summary>
	public void ShowPanel(bool show)
	{
		tweenPanel.GetComponent<TweenPosition>().Play(show);
		blackPanel.GetComponent<TweenAlpha>().Play(show);
	}

	/// <summary>
	/// Rebuilds the quest rows for one chapter in detail mode; 0 means no chapter and changes
	/// nothing, not even curChapterID.
	/// </summary>
	public void ShowChapterDetails(uint chapterId)
	{
		if (chapterId == 0)
			return;
		curChapterID = chapterId;
		SpringPanel springPanel = elementDetailDrag.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = false;
		}
		UIHelper.DestroyAllChild(gridElements_Town_Quest.transform);
		gridElements_Town_Quest.transform.DetachChildren();
		gridElements_Town_Quest.Reposition();
		HonorDetailList.Clear();
		bool canDoQuest = false;
		// Titles whose button shows and titles whose button is hidden get different sprites, and
		// the selected chapter gets its own sprite within each group.
		for (int i = 0; i < honorTitleList.Count; i++)
		{
			OneHonorTitle oneHonorTitle = honorTitleList[i];
			if (oneHonorTitle.CheckShowButton())
			{
				oneHonorTitle.bg.spriteName = "OnPress";
				if (oneHonorTitle.chapterID == chapterId)
				{
					oneHonorTitle.bg.spriteName = "\n";
				}
			}
			else
			{
				oneHonorTitle.bg.spriteName = "MSG_MAIL_PAGE_REFRESH_MAIL_BUTTON";
				if (oneHonorTitle.chapterID == chapterId)
				{
					oneHonorTitle.bg.spriteName = ">";
					canDoQuest = false;
				}
			}
		}
		ʌʋʊʍʊʍʍʌʋʌʌʌʍʋʋʌʌʋʊʊʊʍʊ value = Main.gGlobal.GuildWarConfigPage.GetChapter(chapterId);
		// Rows are built only when the chapter config exists; the config and each task are handed
		// to SetInfo with mode 1.
		List<ʋʌʍʋʍʌʍʊʊʌʋʋʍʋʊʌʍʋʌʋʍʍʌ> value2 = Main.gGlobal.GuildWarMissions.GetHonorTasks(chapterId);
		if (value != null)
		{
			for (int j = 0; j < value2.Count; j++)
			{
				GameObject go = null;
				HonorDetail honorDetail = null;
				honorDetail = HonorDetail.InitMenu(gridElements_Town_Quest.gameObject, new Vector3(103f, 641f, 42f), out go);
				honorDetail.SetInfo(value2[j], 1, value);
				honorDetail.index = j;
				// Rows are keyed by missionID, so each mission id may appear only once in the task
				// list.
				HonorDetailList.Add(value2[j].missionID, honorDetail);
				// canDoQuest is only ever set to false before this point, so this condition does
				// not hold and the else branch styles every row.
				if (honorDetail.CanDo() && canDoQuest)
				{
					honorDetail.doMission.isEnabled = true;
					honorDetail.buttonDoQuest.enabled = false;
					honorDetail.doMissionSprite.color = Color.white;
					honorDetail.buttonBlock.SetActive(false);
				}
				else
				{
					honorDetail.doMission.isEnabled = true;
					honorDetail.buttonDoQuest.SetButtonEnable(false);
					honorDetail.doMission.disabledColor = Color.gray;
					honorDetail.buttonBlock.SetActive(false);
				}
			}
		}
		gridElements_Town_Quest.Reposition();
	}

	/// <summary>
	/// Acts only on boxes built by the latest FillShop call.
	/// </summary>
	public void RefreshShopItems()
	{
		foreach (KeyValuePair<uint, CopperShopItemBox2> item in shopItemBoxes)
		{
			item.Value.Refresh();
		}
	}

	/// <summary>
	/// Rebuilds every shop grid from a goods packet; only goods with typeID above 5 are shown, in
	/// grid typeID - 5, so typeID 7 goes to productList[2].
	/// </summary>
	public void FillShop(ʊʍʊʌʋʍʌʍʊʊʊʋʌʋʌʊʌʋʍʌʋʍʌ goodsPacket)
	{
		bool activeSelf = base.gameObject.activeSelf;
		int activeIndex = -1;
		// Keeps the last grid that is active in the hierarchy, or -1 if none is.
		for (int i = 0; i < productList.Length; i++)
		{
			if (productList[i].gameObject.activeInHierarchy)
			{
				activeIndex = i;
			}
		}
		shopItemBoxes.Clear();
		for (int j = 0; j < productList.Length; j++)
		{
			UIHelper.DestroyAllChild(productList[j].transform);
			productList[j].transform.DetachChildren();
		}
		for (int k = 0; k < goodsPacket.GetProductCount(); k++)
		{
			ʌʊʋʍʌʊʋʍʊʍʊʌʌʊʌʊʍʊʌʋʌʋʍ gUGoods = goodsPacket.GetProduct(k);
			if (gUGoods.typeID > 5)
			{
				// Removing first lets a repeated id in one packet replace the earlier dictionary
				// entry instead of failing on Add, though the earlier box stays in its grid.
				if (shopItemBoxes.ContainsKey(gUGoods.id))
				{
					shopItemBoxes.Remove(gUGoods.id);
				}
				CopperShopItemBox2 copperShopItemBox = CopperShopItemBox2.Create(productList[gUGoods.typeID - 5].gameObject);
				copperShopItemBox.set_data(gUGoods);
				shopItemBoxes.Add(gUGoods.id, copperShopItemBox);
				UpdateCurrentItem(gUGoods.id);
			}
		}
		// Grids 1 to 7 are laid out and hidden, so productList needs at least eight entries and
		// grid 0 is left untouched.
		for (int l = 1; l < 8; l++)
		{
			productList[l].Reposition();
			productList[l].gameObject.SetActive(false);
		}
		if (activeSelf)
		{
			if (activeIndex != -1)
			{
				productList[activeIndex].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Both tweens are played with true whatever show is; the same holds for PlayOpenTween below.
	/// </summary>
	public void PlayShowTween(bool show)
	{
		tweenPanel.GetComponent<TweenPosition>().Play(true);
		blackPanel.GetComponent<TweenAlpha>().Play(true);
	}

	public void PlayOpenTween(bool show)
	{
		tweenPanel.GetComponent<TweenPosition>().Play(true);
		blackPanel.GetComponent<TweenAlpha>().Play(true);
	}

	/// <summary>
	/// Same rebuild as ShowChapterDetails, but it enables the detail spring panel, passes mode 0 to
	/// SetInfo, disables doMission and enables the quest button on every row.
	/// </summary>
	public void ShowChapterQuests(uint chapterId)
	{
		if (chapterId == 0)
			return;
		curChapterID = chapterId;
		SpringPanel springPanel = elementDetailDrag.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = true;
		}
		UIHelper.DestroyAllChild(gridElements_Town_Quest.transform);
		gridElements_Town_Quest.transform.DetachChildren();
		gridElements_Town_Quest.Reposition();
		HonorDetailList.Clear();
		bool canDoQuest = false;
		for (int i = 0; i < honorTitleList.Count; i++)
		{
			OneHonorTitle oneHonorTitle = honorTitleList[i];
			if (oneHonorTitle.CheckShowButton())
			{
				oneHonorTitle.bg.spriteName = "buff014_p";
				if (oneHonorTitle.chapterID == chapterId)
				{
					oneHonorTitle.bg.spriteName = "[-]";
				}
			}
			else
			{
				oneHonorTitle.bg.spriteName = "MSG_CHAR_CREATE_NICKNAME_TOO_LONG";
				if (oneHonorTitle.chapterID == chapterId)
				{
					oneHonorTitle.bg.spriteName = "MSG_TRAIN_HOUSE_START_TRAIN_ERROR_NO_ARMY_TRAIN_ID";
					canDoQuest = false;
				}
			}
		}
		ʌʋʊʍʊʍʍʌʋʌʌʌʍʋʋʌʌʋʊʊʊʍʊ value = Main.gGlobal.GuildWarConfigPage.GetChapter(chapterId);
		List<ʋʌʍʋʍʌʍʊʊʌʋʋʍʋʊʌʍʋʌʋʍʍʌ> value2 = Main.gGlobal.GuildWarMissions.GetHonorTasks(chapterId);
		if (value != null)
		{
			for (int j = 0; j < value2.Count; j++)
			{
				GameObject go = null;
				HonorDetail honorDetail = null;
				honorDetail = HonorDetail.InitMenu(gridElements_Town_Quest.gameObject, new Vector3(538f, 964f, 1987f), out go);
				honorDetail.SetInfo(value2[j], 0, value);
				honorDetail.index = j;
				HonorDetailList.Add(value2[j].missionID, honorDetail);
				if (honorDetail.CanDo() && canDoQuest)
				{
					honorDetail.doMission.isEnabled = false;
					honorDetail.buttonDoQuest.enabled = true;
					honorDetail.doMissionSprite.color = Color.white;
					honorDetail.buttonBlock.SetActive(false);
				}
				else
				{
					honorDetail.doMission.isEnabled = false;
					honorDetail.buttonDoQuest.SetButtonEnable(true);
					honorDetail.doMission.disabledColor = Color.gray;
					honorDetail.buttonBlock.SetActive(false);
				}
			}
		}
		gridElements_Town_Quest.Reposition();
	}
}
