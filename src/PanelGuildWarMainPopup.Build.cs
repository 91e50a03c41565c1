/*
 * Builds and refreshes the guild war popup's contents: the build-phase building lists for both
 * guilds, the chapter list and page tabs, and the currency labels. SetInfo_Build clears the two
 * build grids. It then goes through the GuildWarConfigPage rows with ChapterType 0, adding a town
 * header to our grid or the enemy grid by Team, and adding one item under it for each matching map
 * object. Reset rebuilds gridElements_Town_Chapter and honorTitleList from the config rows that
 * suit the current GuildWarState, and opens the first chapter whose tile can be done. It then
 * shows the tags, buttons and drag areas for that state and finishes on the shop page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
	public void SetInfo_Build(List<uint> mapObjIndexList, List<uint> hpList, List<int> teamOwnerList)
	{
		// Disables any SpringPanel on the two build scroll areas first, so an unfinished scroll
		// animation is stopped before the grids are rebuilt.
		SpringPanel drag_Info_Build_ourselves_springPanel = Drag_Info_Build_ourselves.GetComponent<SpringPanel>();
		if (drag_Info_Build_ourselves_springPanel != null)
		{
			drag_Info_Build_ourselves_springPanel.enabled = false;
		}

		drag_Info_Build_ourselves_springPanel = Drag_Info_Build_enemy.GetComponent<SpringPanel>();
		if (drag_Info_Build_ourselves_springPanel != null)
		{
			drag_Info_Build_ourselves_springPanel.enabled = false;
		}

		// DetachChildren after the delete call takes the old rows out of the grid's hierarchy at
		// once, so the Reposition below lays out an empty grid.
		WidgetUtil.DeleteChild(Grid_Info_Build_ourselves.transform);
		Grid_Info_Build_ourselves.transform.DetachChildren();
		Grid_Info_Build_ourselves.Reposition();

		WidgetUtil.DeleteChild(Grid_Info_Build_enemy.transform);
		Grid_Info_Build_enemy.transform.DetachChildren();
		Grid_Info_Build_enemy.Reposition();

		foreach (var item in Main.gGlobal.GameTables.GuildWarConfigPage.mDataByID)
		{
			if (item.Value.ChapterType == 0)
			{
				if (item.Value.Team == 1)
				{
					GuildWarInfoBuildTown building_Us = GuildWarInfoBuildTown.InitMenu(Grid_Info_Build_ourselves.gameObject, new Vector3(0, 0, -1));
					building_Us.SetInfo(item.Value.ID);

					// index counts the header plus each matched item. The header's Y scale becomes
					// index * 100 - 5, so two matching objects give index 3 and a scale of 295. A
					// town with no match keeps its original scale.
					int index = 1;
					
					// The three lists are read in parallel, so entry i of hpList and teamOwnerList
					// must belong to mapObjIndexList[i]. Each list must be at least as long as
					// mapObjIndexList.
					for (int i = 0 ; i < mapObjIndexList.Count; i++)
					{
						if(mapObjIndexList[i] == item.Value.MapID)
						{
							GuildWarInfoBuildItem building_item = GuildWarInfoBuildItem.InitMenu(Grid_Info_Build_ourselves.gameObject, new UnityEngine.Vector3(0, 0, -1));
							building_item.SetInfo(hpList[i], teamOwnerList[i]);

							index += 1;

							building_Us.Base.transform.localScale = new Vector3(building_Us.Base.transform.localScale.x, index * 100 - 5, building_Us.Base.transform.localScale.z);
						}
					}

				}
				else if (item.Value.Team == 0)
				{
					GuildWarInfoBuildTown building_enemy = GuildWarInfoBuildTown.InitMenu(Grid_Info_Build_enemy.gameObject, new Vector3(0, 0, -1));
					building_enemy.SetInfo(item.Value.ID);
					int index = 1;
					for (int i = 0; i < mapObjIndexList.Count; i++)
					{
						// Enemy towns match map objects whose index is the row's MapID plus 4,
						// while our towns above match MapID itself.
						if (mapObjIndexList[i] == item.Value.MapID + 4)
						{
							GuildWarInfoBuildItem building_item = GuildWarInfoBuildItem.InitMenu(Grid_Info_Build_enemy.gameObject, new UnityEngine.Vector3(0, 0, -1));
							building_item.SetInfo(hpList[i], teamOwnerList[i]);

							index += 1;
							building_enemy.Base.transform.localScale = new Vector3(building_enemy.Base.transform.localScale.x, index * 100 - 5, building_enemy.Base.transform.localScale.z);
						}
					}
				}
			}
		}

		// Repositions only once, after every header and item has been added.
		Grid_Info_Build_ourselves.Reposition();
		Grid_Info_Build_enemy.Reposition();
		Scoreboard.SetActive(false);
	}

	public void Reset()
	{
		SpringPanel springPanel = elementDetailDrag.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = false;
		}

		springPanel = elementTitleDrag.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = false;
		}


		WidgetUtil.DeleteChild(gridElements_Town_Chapter.transform);
		gridElements_Town_Chapter.transform.DetachChildren();
		gridElements_Town_Chapter.Reposition();
		honorTitleList.Clear();



		// NextStatusTime is read as seconds since the Unix epoch. The epoch DateTime has an
		// unspecified kind, so ToLocalTime treats it as UTC. TimeOffset stays positive while that
		// moment is still ahead of Main.CurrentDateTime().
		System.DateTime dt = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gUIManager.GuildWarUnityDataContainer.NextStatusTime).ToLocalTime();

		TimeSpan TimeOffset = dt.Subtract(Main.CurrentDateTime());
		// Zero means nothing is chosen yet. The first row in dictionary enumeration order whose
		// tile reports CanDo wins. If none qualifies, OpenChapter receives 0.
		uint selectIndex = 0;

		foreach (var item in Main.gGlobal.GameTables.GuildWarConfigPage.mDataByID)
		{
			
			if (Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_BUILD
				|| Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY
				|| Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_REST)
			{
				// Tiles are added only while TimeOffset is positive. Once the next status time has
				// passed, the chapter grid stays empty in every state.
				if (TimeOffset.TotalSeconds > 0.0f && item.Value.ChapterType == 0)
				{

					OneHonorTitle honorTile = OneHonorTitle.InitMenu(gridElements_Town_Chapter.gameObject, new Vector3(0, 0, -1));
					honorTile.ownDrag.target	= gridElements_Town_Chapter.gameObject.transform;

					honorTile.SetInfo(item.Value,(byte) item.Value.TabType,0);

					honorTitleList.Add(honorTile);

					if (honorTile.CanDo())
					{
						honorTile.bg.spriteName = "btn_off";
						if (selectIndex == 0)
						{
							selectIndex = item.Value.ID;
						}
					}
					else
					{
						honorTile.bg.spriteName = "bar_bg";
					}


					// Set on every added tile with the same values. Build-type states use 60-high
					// cells starting at Y 150, and fight-type states use 120-high cells starting
					// at Y 100.
					gridElements_Town_Chapter.cellHeight = 60.0f;
					gridElements_Town_Chapter.transform.localPosition = new Vector3(gridElements_Town_Chapter.transform.localPosition.x, 150.0f, gridElements_Town_Chapter.transform.localPosition.z);
				}
			}
			else if (Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_FIGHT
				|| Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_END)
			{

				if (TimeOffset.TotalSeconds > 0.0f && item.Value.ChapterType == 1)
				{
					System.DateTime dtRc = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(Main.gUIManager.GuildWarUnityDataContainer.NextUpdateTime).ToLocalTime();
					TimeSpan Restoffset = dtRc.Subtract(Main.CurrentDateTime());


					OneHonorTitle honorTile = OneHonorTitle.InitMenu(gridElements_Town_Chapter.gameObject, new Vector3(0, 0, -1));
					honorTile.ownDrag.target = gridElements_Town_Chapter.gameObject.transform;
					// Passes the whole seconds left until NextUpdateTime, so 90.7 seconds becomes
					// 90. Build-type tiles receive 0 instead.
					honorTile.SetInfo(item.Value,(byte)item.Value.TabType, (uint)Restoffset.TotalSeconds);

					honorTitleList.Add(honorTile);

					if (honorTile.CanDo())
					{
						honorTile.bg.spriteName = "btn_off";
						if (selectIndex == 0)
						{
							selectIndex = item.Value.ID;
						}
					}

					gridElements_Town_Chapter.cellHeight = 120.0f;
					gridElements_Town_Chapter.transform.localPosition = new Vector3(gridElements_Town_Chapter.transform.localPosition.x, 100.0f, gridElements_Town_Chapter.transform.localPosition.z);
				}
			}
		}

		gridElements_Town_Chapter.Reposition();
		OpenChapter(selectIndex);








		// A GuildWarState outside these five values leaves all tags, buttons and drag areas as
		// they already were.
		if (Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_BUILD
			|| Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY
			|| Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_REST)
		{
			BuildingTag.SetActive(true);
			FightingTag.SetActive(false);

			Button_Info_Build_ourselves.SetActive(true);
			Button_Info_Build_enemy.SetActive(true);
			Button_Info_Fight_ourselves.SetActive(false);
			Button_Info_Fight_enemy.SetActive(false);

			Scoreboard.SetActive(false);

			Drag_Info_Fight_ourselves.SetActive(false);
			Drag_Info_Fight_enemy.SetActive(false);

			Drag_Info_Build_ourselves.SetActive(true);


			Checkbox_Info_Build_ourselves.isChecked = true;
			Checkbox_Info_Fight_ourselves.isChecked = false;

		}
		else if(Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_FIGHT
			|| Main.gUIManager.GuildWarUnityDataContainer.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_END)
		{
			BuildingTag.SetActive(false);
			FightingTag.SetActive(true);

			Button_Info_Build_ourselves.SetActive(false);
			Button_Info_Build_enemy.SetActive(false);
			Button_Info_Fight_ourselves.SetActive(true);
			Button_Info_Fight_enemy.SetActive(true);

			Scoreboard.SetActive(true);
			Drag_Info_Build_ourselves.SetActive(false);

			Drag_Info_Build_enemy.SetActive(false);

			Drag_Info_Fight_ourselves.SetActive(true);


			Checkbox_Info_Build_ourselves.isChecked = false;
			Checkbox_Info_Fight_ourselves.isChecked = true;

			WaypointUpdate();

		}

		// Whatever the state, Reset always ends with the shop page shown and its checkbox ticked.
		page_Shop_GO.SetActive(true);
		page_Town_GO.SetActive(false);
		page_Info_GO.SetActive(false);


		Checkbox_Shop.isChecked = true;
		SwapPage(page_Shop_GO);

		// Our guild name and the enemy guild name are written to the page title and to the
		// matching build and fight buttons.
		Label_Name_self.text = Main.EGameCustomerData.ESelfGuildData.strGuildName;

		Label_Name_Enemy.text = Main.gUIManager.GuildWarUnityDataContainer.EnemyGuildName;

		label_Button_Info_Build_ourselves.text = Main.EGameCustomerData.ESelfGuildData.strGuildName;
		label_Button_Info_Build_enemy.text = Main.gUIManager.GuildWarUnityDataContainer.EnemyGuildName;

		label_Button_Info_Fight_ourselves.text = Main.EGameCustomerData.ESelfGuildData.strGuildName;
		label_Button_Info_Fight_enemy.text = Main.gUIManager.GuildWarUnityDataContainer.EnemyGuildName;
	}

	private void UpdateResourceInfo()
	{
		// The same HCoin amount is shown on three separate labels.
		LabelHCoinNum.text = Main.EGameCustomerData.m_CurrencyInfo.HCoin.ToString();

		LabelHCoinNum2.text = Main.EGameCustomerData.m_CurrencyInfo.HCoin.ToString();

		LabelHCoinNum3.text = Main.EGameCustomerData.m_CurrencyInfo.HCoin.ToString();

		LabelResourceNum.text = Main.EGameCustomerData.m_Resource.ToString();

		ECustomerSecretItem myCoinToken = null;
		// An honor coin item missing from m_SecretItemList leaves myCoinToken null, so the label
		// shows 0.
		Main.EGameCustomerData.m_SecretItemList.TryGetValue(guildHonorCoinsItemID, out myCoinToken);

		uint myHonoureCoin = myCoinToken != null ? myCoinToken.m_CurrentValue : 0;

		LabelExchangeNum.text = myHonoureCoin.ToString();
	}

	public void ResetCountDownTime(uint new_countDownTime)
	{
		// Gives every HonorDetail the same countdown value.
		foreach (var item in HonorDetailList)
		{
			HonorDetail honorDetail		= item.Value;
			honorDetail.countDownTime	= new_countDownTime;
		}
	}

	public void MissionEnd(uint missionID)
	{
		// The entry is looked up by curMissionID, and missionID is only passed on to it.
		HonorDetailList[curMissionID].Sead_Mission_End(missionID);
	}
	public void Okay_Shop()
	{
		// Closing the shop goes through hideScript rather than deactivating a page here.
		hideScript.CloseScript();
	}
}
