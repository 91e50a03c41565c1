/*
 * Rebuilds the guild war popup's shop grids from equip and part offer packets, switches between
 * the shop and info pages, and fills the own and enemy building grids. It also updates the
 * honor-detail quest buttons and the currency labels. The packet handlers share productList and
 * shopItemBoxes, which is keyed by item ID. Each handler empties shopItemBoxes and detaches grid
 * children before adding new boxes. Page switches toggle Scoreboard, and some also request guild
 * war status.
 */
using System.Collections.Generic;
using UnityEngine;
using Dradenia.Network;

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
	/// <summary>
	/// Builds an item box for each offer from packet index 1 onward whose category is above 5,
	/// placing it in productList[category - 4]. For example, category 6 goes to productList[2]. The
	/// entry at index 0 is never read.
	/// </summary>
	public void CrrShopGuildDoAfterGetEquipList(Packet packet)
	{
		bool actFlag = gameObject.activeSelf;
		int i = -1, j = -1;
		// j ends as the highest index whose grid is active, or -1 if none is, so that grid can be
		// shown again after the rebuild.
		for(i = 0; i < productList.Length; i++){
			if(productList[i].gameObject.activeInHierarchy)
				j = i;
		}
		shopItemBoxes.Clear();
		//---解除之前的child設定。
		for(i = 1; i < productList.Length; i++)
		{
			uiTools.ClearChildren(productList[i].transform);
			productList[i].transform.DetachChildren();
		}
		for(i = 1; i < packet.GetEquipListSize(); i++)
		{
			rsGetOfferList tmpgOffers = (rsGetOfferList) packet.GetEquipListInfo(i);
			if(tmpgOffers.category > 5)
			{
				// Removing first keeps the later Add from throwing on a repeated itemID, so the
				// last offer with that ID wins.
				if(shopItemBoxes.ContainsKey(tmpgOffers.itemID))
					shopItemBoxes.Remove(tmpgOffers.itemID);
				CopperShopItemBox2 tmpItemBox = CopperShopItemBox2.InitMenuGW(productList[tmpgOffers.category-4-0].gameObject);
				tmpItemBox.SetDetail(tmpgOffers);
				shopItemBoxes.Add(tmpgOffers.itemID, tmpItemBox);
				RegisterEquipItem(tmpgOffers.itemID);
			}
		}
		// actFlag was read before the rebuild, so a panel that was hidden at entry does not get a
		// grid reopened.
		if(actFlag && j != -1)
		{
			productList[j].gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Returns the entry's tab, for use as a selector over a string-to-ShopTab dictionary.
	/// </summary>
	private static ShopTab SelectShopTab(KeyValuePair<string, ShopTab> pg)
	{
		return pg.Value;
	}

	/// <summary>
	/// Handles part offers the same way, but only for categories above 8, which go to
	/// productList[category - 3]. For example, category 9 maps to productList[6].
	/// </summary>
	public void CrrShopGuildDoAfterGetPartList(Packet packet)
	{
		bool actFlag = gameObject.activeSelf;
		int i = -1, j = -1;
		for(i = 0; i < productList.Length; i++){
			if(productList[i].gameObject.activeInHierarchy)
				j = i;
		}
		shopItemBoxes.Clear();
		//---解除之前的child設定。
		for(i = 0; i < productList.Length; i++)
		{
			uiTools.CollectChildren(productList[i].transform);
			productList[i].transform.DetachChildren();
		}
		for(i = 1; i < packet.GetPartListSize(); i++)
		{
			rsGetOfferList tmpgOffers = (rsGetOfferList) packet.GetPartListInfo(i);
			if(tmpgOffers.category > 8)
			{
				if(shopItemBoxes.ContainsKey(tmpgOffers.itemID))
					shopItemBoxes.Remove(tmpgOffers.itemID);
				CopperShopItemBox2 tmpItemBox = CopperShopItemBox2.InitPartMenuGW(productList[tmpgOffers.category-2-1].gameObject);
				tmpItemBox.SetPartDetail(tmpgOffers);
				shopItemBoxes.Add(tmpgOffers.itemID, tmpItemBox);
				RegisterPartItem(tmpgOffers.itemID);
			}
		}
		// Repositions grids 1 to 3 and hides them. Only the grid remembered in j is reactivated,
		// and only if the panel was active.
		for(i = 1; i < 4; i++)
		{
			productList[i].Reposition();
			productList[i].gameObject.SetActive(false);
		}
		if(actFlag && j != -1)
		{
			productList[j].gameObject.SetActive(true);
		}
	}

	private static ShopTab SelectShopTabForSort(KeyValuePair<string, ShopTab> pg)
	{
		return pg.Value;
	}
	
	void CrrShopGuildTab1BtnClick()
	{
		OpenPageOFShop(page_Shop_GO);
		Scoreboard.SetActive(true);
	}

	void ResetShopGuildTab1BtnResetUI()
	{
	}
	
	void CrrShopGuildTab2BtnClick()
	{
		OpenPageOFInfo(page_Info_GO);
		// Requests the war status first, then shows the loading panel while the reply is pending.
		Main.gCrrPlayer.ReqGuildWarStatus();
		Main.ShowLoadingPanel(4, string.Empty);
		if(Checkbox_Info_Fight_ourselves.isChecked || Checkbox_Info_Fight_enemy.isChecked)
			Scoreboard.SetActive(true);
	}

	void CrrShopGuildTab3BtnClick()
	{
		// Opens the info page through OpenPageOFShop. The scoreboard is hidden only when a fight
		// checkbox is ticked.
		OpenPageOFShop(page_Info_GO);
		Main.gCrrPlayer.ReqGuildWarStatus();
		Main.ShowWaitingPanel(2, string.Empty);
		if(Checkbox_Info_Fight_ourselves.isChecked || Checkbox_Info_Fight_enemy.isChecked)
			Scoreboard.SetActive(false);
	}

	void ShopSwapPageTab18ForResetPos()
	{
		OpenPageOFShop(page_Shop_GO);
		Scoreboard.SetActive(false);
	}

	/// <summary>
	/// Disables SpringPanel on both drag areas so scroll motion stops while the grids are cleared
	/// and refilled. Only buildings with Status 0 are listed. guildTypes and townLvls are indexed
	/// by the same j as myGuildTypes, so they must be at least as long.
	/// </summary>
	public void DoReceiveWarBuilding(List<uint> myGuildTypes, List<uint> guildTypes, List<int> townLvls)
	{
		SpringPanel springPanel = Drag_Info_Build_ourselves.GetComponent<SpringPanel>();
		if(springPanel != null) springPanel.enabled = false;
		springPanel = Drag_Info_Build_enemy.GetComponent<SpringPanel>();
		if(springPanel != null) springPanel.enabled = false;

		uiTools.ClearChildren(Grid_Info_Build_ourselves.transform);
		Grid_Info_Build_ourselves.transform.DetachChildren();
		Grid_Info_Build_ourselves.Reposition();
		uiTools.RecycleChildren(Grid_Info_Build_enemy.transform);
		Grid_Info_Build_enemy.transform.DetachChildren();
		Grid_Info_Build_enemy.Reposition();

		foreach(var tmpBuild in Main.gGlobal.GuildWarData.WarInfo.BuildingList)
		{
			if(tmpBuild.Value.Status == 0)
			{
				//self
				if(tmpBuild.Value.IsMyGuild == 1)
				{
					// Builds the own-guild town header, then adds one item for each myGuildTypes
					// entry equal to the building's GuildType.
					GuildWarInfoBuildTown tmpTown = GuildWarInfoBuildTown.InitInfoBuildTownGW(Grid_Info_Build_ourselves.gameObject, new Vector3(116f, 1818f, 974f));
					tmpTown.InitInfo(tmpBuild.Value.TownID);
					int i = 0;
					for(int j = 0; j < myGuildTypes.Count; j++)
					{
						if(myGuildTypes[j] == tmpBuild.Value.GuildType)
						{
							GuildWarInfoBuildItem tmpItem = GuildWarInfoBuildItem.InitInfoBuildItemGW(Grid_Info_Build_ourselves.gameObject, new Vector3(1098f, 1901f, 1510f));
							tmpItem.InitInfo(guildTypes[j], townLvls[j]);
							i ++;
							// Stretches the header base to 107 * i - 3 for i items. One item gives
							// 104, and two give 211.
							tmpTown.Base.transform.localScale = new Vector3(tmpTown.Base.transform.localScale.x, 107 * i - 3, tmpTown.Base.transform.localScale.z);
						}
					}
				}
				else if(tmpBuild.Value.IsMyGuild == 0)
				{
					GuildWarInfoBuildTown tmpTown = GuildWarInfoBuildTown.InitInfoBuildTownEnemyGW(Grid_Info_Build_enemy.gameObject, new Vector3(130f, 1422f, 389f));
					tmpTown.InitInfo(tmpBuild.Value.TownID);
					// The enemy counter starts at 1 and matches GuildType + 5. The first match
					// makes i 2, which gives a height of 69 * 2 - 8 = 130.
					int i = 1;
					for(int j = 0; j < myGuildTypes.Count; j++)
					{
						if(myGuildTypes[j] == tmpBuild.Value.GuildType + 5)
						{
							GuildWarInfoBuildItem tmpItem = GuildWarInfoBuildItem.InitInfoBuildItemEnemyGW(Grid_Info_Build_enemy.gameObject, new Vector3(252f, 1543f, 220f));
							tmpItem.SetInfo(guildTypes[j], townLvls[j]);
							i ++;
							tmpTown.Base.transform.localScale = new Vector3(tmpTown.Base.transform.localScale.x, 69 * i - 8, tmpTown.Base.transform.localScale.z);
						}
					}
				}
			}
		}
		// Repositions again so the newly added children are laid out.
		Grid_Info_Build_ourselves.Reposition();
		Grid_Info_Build_enemy.Reposition();
		Scoreboard.SetActive(false);
	}
	
	/// <summary>
	/// Shows the honor coin in three labels, along with guild resource and the exchange quantity
	/// for exchangeItemId. The quantity shows 1 if no exchange item is found.
	/// </summary>
	void Shop_Func_I_Bt_UpgradeClassClick()
	{
		LabelHCoinNum.text = Main.gCrrPlayer.GuildInfo.HonorCoin.ToString();
		LabelHCoinNum2.text = Main.gCrrPlayer.GuildInfo.HonorCoin.ToString();
		LabelHCoinNum3.text = Main.gCrrPlayer.GuildInfo.HonorCoin.ToString();
		LabelResourceNum.text = Main.gCrrPlayer.GuildResource.ToString();
		V3PlayerShopExchangeItem tmpMockVSExI = null;
		Main.gCrrPlayer.gQuestExchangeItem.TryGetValue(exchangeItemId, out tmpMockVSExI);
		uint theOneOfMockVSExISelectGW1Qty = (tmpMockVSExI!=null?tmpMockVSExI.ExSellQty:1);
		LabelExchangeNum.text = theOneOfMockVSExISelectGW1Qty.ToString();
	}

	static int GetShopTabNum(KeyValuePair<string, ShopTab> pg)
	{
		return pg.Value.Num;
	}

	static int GetShopTabNumForSort(KeyValuePair<string, ShopTab> pg)
	{
		return pg.Value.Num;
	}
	
	void Shop_Func_I_Bt_SenderClick()
	{
	}

	void CrrShopGuildTab19BtnClick()
	{
		SwapPage(page_Info_GO);
		Main.gCrrPlayer.ReqGuildWarStatus();
		Main.ShowWaitingPanel(5, string.Empty);
		if(Checkbox_Info_Fight_ourselves.isChecked || Checkbox_Info_Fight_enemy.isChecked)
			Scoreboard.SetActive(true);
	}
	
	/// <summary>
	/// isDoConfigCanDo is never changed here, so each detail's TestAvailableFlag alone picks the
	/// branch.
	/// </summary>
	public void DoUpdateHonorDetailList(){
		bool isDoConfigCanDo = true;
		foreach (var tmpDetail in HonorDetailList)
		{
			//is available
			if(tmpDetail.Value.TestAvailableFlag() && isDoConfigCanDo){
				tmpDetail.Value.doMission.isEnabled = true;
				tmpDetail.Value.buttonDoQuest.enabled = true;
				tmpDetail.Value.doMissionSprite.color = Color.white;
				tmpDetail.Value.buttonBlock.SetActive(false);
			}
			else //e.g. is not available
			{
				// Unavailable entries get a disabled button, a visible block overlay and a reset
				// position.
				tmpDetail.Value.doMission.isEnabled = false;
				tmpDetail.Value.buttonDoQuest.SetPressable(false);
				tmpDetail.Value.doMission.disabledColor = Color.gray;
				tmpDetail.Value.buttonBlock.SetActive(true);
				tmpDetail.Value.ResetPosition();
			}
		}
	}

	/// <summary>
	/// Matches the upgrade-click label refresh, except a missing exchange item shows 0 instead of
	/// 1.
	/// </summary>
	void RefreshCurrencyLabels()
	{
		LabelHCoinNum.text = Main.gCrrPlayer.GuildInfo.HonorCoin.ToString();
		LabelHCoinNum2.text = Main.gCrrPlayer.GuildInfo.HonorCoin.ToString();
		LabelHCoinNum3.text = Main.gCrrPlayer.GuildInfo.HonorCoin.ToString();
		LabelResourceNum.text = Main.gCrrPlayer.GuildResource.ToString();
		V3PlayerShopExchangeItem tmpMockVSExI = null;
		Main.gCrrPlayer.gQuestExchangeItem.TryGetValue(exchangeItemId, out tmpMockVSExI);
		uint theOneOfMockVSExISelectGW1Qty = (tmpMockVSExI!=null?tmpMockVSExI.ExSellQty:0);
		LabelExchangeNum.text = theOneOfMockVSExISelectGW1Qty.ToString();
	}

	static string GetShopTabKey(KeyValuePair<string, ShopTab> pg)
	{
		return pg.Key;
	}
}
