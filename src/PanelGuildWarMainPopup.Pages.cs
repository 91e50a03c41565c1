/*
 * Keeps the pages of a guild-war popup up to date. It refreshes the currency and exchange-item
 * counters from the user info, rebuilds the honor-title grid and the info widgets for the current
 * guild-war state, and rebuilds the shop item boxes from a server message list. ShowMainPage
 * refills honorTitleList and passes the id of the first selectable or active title to
 * SelectHonorTitle. RefreshShop fills shopItemBoxes, keyed by item id, which RefreshShopItem later
 * reads, so a box can only be refreshed after RefreshShop has built it. Static selectors return a
 * name-to-score entry's score, key or value.
 */
using System;
using System.Collections.Generic;
using Dradenia.Network;
using UnityEngine;

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
	/// <summary>
	/// Title widgets built by ShowMainPage, which clears and refills this list on every call.
	/// </summary>
	public List<OneHonorTitle> honorTitleList = new List<OneHonorTitle>();

	/// <summary>
	/// Detail widgets keyed by id; RefreshHonorDetailButtons walks them in dictionary enumeration
	/// order.
	/// </summary>
	public Dictionary<uint, HonorDetail> HonorDetailList = new Dictionary<uint, HonorDetail>();

	/// <summary>
	/// RefreshShop puts an item of category c under index c - 3, so categories 3, 4 and 5 land in
	/// grids 0, 1 and 2.
	/// </summary>
	public UIGrid[] productList = new UIGrid[3];

	/// <summary>
	/// Filled by RefreshShop so RefreshShopItem can reach one box by id without searching the
	/// grids.
	/// </summary>
	private Dictionary<uint, CopperShopItemBox2> shopItemBoxes = new Dictionary<uint, CopperShopItemBox2>();

	/// <summary>
	/// GuildItems key whose count RefreshResource shows in LabelExchangeNum.
	/// </summary>
	private uint exchangeItemId = 2301800u;

	public void RefreshResource()
	{
		LabelHCoinNum.text = Main.UserInfo.HCoins.ToString();
		LabelHCoinNum2.text = Main.UserInfo.HCoins.ToString();
		LabelHCoinNum3.text = Main.UserInfo.HCoins.ToString();
		LabelResourceNum.text = Main.UserInfo.Resource.ToString();
		GuildItem guildItem = null;
		Main.UserInfo.GuildItems.TryGetValue(exchangeItemId, out guildItem);
		// A missing entry shows 0 instead of dereferencing null.
		uint num = ((guildItem != null) ? guildItem.Count : 0);
		LabelExchangeNum.text = num.ToString();
	}

	/// <summary>
	/// Gives the integer score of a name-to-score entry.
	/// </summary>
	private static int ScoreSelector1(KeyValuePair<string, GuildScore> entry)
	{
		return entry.Value.Score;
	}

	private static int ScoreSelector2(KeyValuePair<string, GuildScore> entry)
	{
		return entry.Value.Score;
	}

	private static int ScoreSelector3(KeyValuePair<string, GuildScore> entry)
	{
		return entry.Value.Score;
	}

	public void ShowMainPage()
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
		UIUtil.DestroyChildren(gridElements_Town_Chapter.transform);
		gridElements_Town_Chapter.transform.DetachChildren();
		gridElements_Town_Chapter.Reposition();
		honorTitleList.Clear();
		// NextStatusTime is counted in seconds from 1970. ToLocalTime treats this unspecified-kind
		// value as UTC, so timeSpan is the time left until the next status change.
		DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(Main.gUIManager.panelGuildWar.NextStatusTime).ToLocalTime();
		TimeSpan timeSpan = dateTime.Subtract(Main.CurrentDateTime());
		// Holds the id of the first selectable or active title. It stays 0 when none qualifies,
		// and SelectHonorTitle then receives 0.
		uint num = 0u;
		foreach (KeyValuePair<uint, HonorTitleData> item in Main.gGlobal.GameData.HonorTitles.Items)
		{
			// In the signup, ready and match states, a title is listed only if its Status is 0 and
			// more than 737 seconds remain; with 700 seconds left, no title is added.
			if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_SIGNUP || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_MATCH)
			{
				if (!(timeSpan.TotalSeconds > 737.0) || item.Value.Status != 0)
				{
					continue;
				}
				OneHonorTitle oneHonorTitle = OneHonorTitle.CreateReady(gridElements_Town_Chapter.gameObject, new Vector3(1011f, 2f, 1505f));
				oneHonorTitle.ownDrag.target = gridElements_Town_Chapter.gameObject.transform;
				oneHonorTitle.Init(item.Value, (byte)item.Value.Level, 1u);
				honorTitleList.Add(oneHonorTitle);
				// Selectable titles get a distinct sprite, and the first one becomes the default
				// selection.
				if (oneHonorTitle.IsSelectable())
				{
					oneHonorTitle.bg.spriteName = "ChainTeamEnemy_Name";
					if (num == 0)
					{
						num = item.Value.Id;
					}
				}
				else
				{
					oneHonorTitle.bg.spriteName = "id";
				}
				// The same cell height and offset are written for every listed title, so they take
				// effect once at least one title is added.
				gridElements_Town_Chapter.cellHeight = 662f;
				gridElements_Town_Chapter.transform.localPosition = new Vector3(gridElements_Town_Chapter.transform.localPosition.x, 1196f, gridElements_Town_Chapter.transform.localPosition.z);
				continue;
			}
			// In the other states, only END or FIGHT with more than 971 seconds remaining and
			// Status 0 adds a fight-style title. Any other state adds nothing.
			if ((Main.gUIManager.panelGuildWar.GuildWarState != PanelGuildWar.GW_STATE.GW_STATE_END && Main.gUIManager.panelGuildWar.GuildWarState != PanelGuildWar.GW_STATE.GW_STATE_FIGHT) || !(timeSpan.TotalSeconds > 971.0) || item.Value.Status != 0)
			{
				continue;
			}
			// NextUpdateTime is added as seconds to a fixed base. The result is compared with now
			// to get the countdown passed to each title.
			DateTime dateTime2 = new DateTime(150, 1, 1, 0, 1, 1, 1).AddSeconds(Main.gUIManager.panelGuildWar.NextUpdateTime).ToLocalTime();
			TimeSpan timeSpan2 = dateTime2.Subtract(Main.CurrentDateTime());
			OneHonorTitle oneHonorTitle2 = OneHonorTitle.CreateFight(gridElements_Town_Chapter.gameObject, new Vector3(1256f, 1479f, 1473f));
			oneHonorTitle2.ownDrag.target = gridElements_Town_Chapter.gameObject.transform;
			// The cast drops the fractional part, so 12.9 seconds left becomes 12.
			oneHonorTitle2.InitWithTime(item.Value, (byte)item.Value.Level, (uint)timeSpan2.TotalSeconds);
			honorTitleList.Add(oneHonorTitle2);
			if (oneHonorTitle2.IsActive())
			{
				oneHonorTitle2.bg.spriteName = "MSG_COPPER_BUY_CONFIRM_BUTTON";
				if (num == 0)
				{
					num = item.Value.Id;
				}
			}
			gridElements_Town_Chapter.cellHeight = 1929f;
			gridElements_Town_Chapter.transform.localPosition = new Vector3(gridElements_Town_Chapter.transform.localPosition.x, 56f, gridElements_Town_Chapter.transform.localPosition.z);
		}
		// Repositioning after the loop lays the grid out with its final children and cell height.
		gridElements_Town_Chapter.Reposition();
		SelectHonorTitle(num);
		// IDLE or READY shows the fighting tag and the own-guild fight view, with the fight
		// checkbox ticked. Any state other than IDLE, READY or FIGHT leaves these widgets
		// unchanged.
		if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_READY)
		{
			BuildingTag.SetActive(value: false);
			FightingTag.SetActive(value: true);
			Button_Info_Build_ourselves.SetActive(value: true);
			Button_Info_Build_enemy.SetActive(value: false);
			Button_Info_Fight_ourselves.SetActive(value: false);
			Button_Info_Fight_enemy.SetActive(value: true);
			Scoreboard.SetActive(value: true);
			Drag_Info_Fight_ourselves.SetActive(value: true);
			Drag_Info_Fight_enemy.SetActive(value: false);
			Drag_Info_Build_ourselves.SetActive(value: false);
			Checkbox_Info_Build_ourselves.isChecked = false;
			Checkbox_Info_Fight_ourselves.isChecked = true;
		}
		else if (Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_FIGHT || Main.gUIManager.panelGuildWar.GuildWarState == PanelGuildWar.GW_STATE.GW_STATE_IDLE)
		{
			BuildingTag.SetActive(value: false);
			FightingTag.SetActive(value: false);
			Button_Info_Build_ourselves.SetActive(value: false);
			Button_Info_Build_enemy.SetActive(value: false);
			Button_Info_Fight_ourselves.SetActive(value: true);
			Button_Info_Fight_enemy.SetActive(value: true);
			Scoreboard.SetActive(value: true);
			Drag_Info_Build_ourselves.SetActive(value: true);
			Drag_Info_Build_enemy.SetActive(value: true);
			Drag_Info_Fight_ourselves.SetActive(value: true);
			Checkbox_Info_Build_ourselves.isChecked = true;
			Checkbox_Info_Fight_ourselves.isChecked = false;
			// Build info is refreshed only in this branch, after its drag panels are enabled.
			RefreshBuildInfo();
		}
		// Whatever the state, the shop page ends up active and selected.
		page_Shop_GO.SetActive(value: true);
		page_Town_GO.SetActive(value: false);
		page_Info_GO.SetActive(value: true);
		Checkbox_Shop.isChecked = true;
		SelectPage(page_Shop_GO);
		Label_Name_self.text = Main.UserInfo.GuildInfo.Name;
		Label_Name_Enemy.text = Main.gUIManager.panelGuildWar.EnemyGuildName;
		label_Button_Info_Build_ourselves.text = Main.UserInfo.GuildInfo.Name;
		label_Button_Info_Build_enemy.text = Main.gUIManager.panelGuildWar.EnemyGuildName;
		label_Button_Info_Fight_ourselves.text = Main.UserInfo.GuildInfo.Name;
		label_Button_Info_Fight_enemy.text = Main.gUIManager.panelGuildWar.EnemyGuildName;
	}

	private static string KeySelector1(KeyValuePair<string, GuildScore> entry)
	{
		return entry.Key;
	}

	private void ShowShopPage()
	{
		// Hides the scoreboard that ShowMainPage turns on.
		SwapPage(page_Shop_GO);
		Scoreboard.SetActive(value: false);
	}

	public void RefreshHonorDetailButtons()
	{
		// Nothing in the loop sets flag to false, so each detail is judged by CanDo() alone.
		bool flag = true;
		foreach (KeyValuePair<uint, HonorDetail> item in HonorDetailList)
		{
			if (item.Value.CanDo() && flag)
			{
				item.Value.doMission.isEnabled = true;
				item.Value.buttonDoQuest.enabled = false;
				item.Value.doMissionSprite.color = Color.white;
				item.Value.buttonBlock.SetActive(value: false);
				continue;
			}
			// A detail that cannot be done gets its block overlay, a disabled quest button and the
			// execute background.
			item.Value.doMission.isEnabled = true;
			item.Value.buttonDoQuest.SetEnabled(value: false);
			item.Value.doMission.disabledColor = Color.gray;
			item.Value.buttonBlock.SetActive(value: true);
			item.Value.setExecuteBG();
		}
	}

	private static GuildScore ValueSelector(KeyValuePair<string, GuildScore> entry)
	{
		return entry.Value;
	}

	public void RefreshShop(MessageList shopItems)
	{
		// Records whether the popup is active and which grid is visible; the last active grid
		// wins. These are used to restore the view after the rebuild.
		bool activeSelf = base.gameObject.activeSelf;
		int num = -1;
		for (int i = 0; i < productList.Length; i++)
		{
			if (productList[i].gameObject.activeInHierarchy)
			{
				num = i;
			}
		}
		// The map is emptied together with the grids so it holds no boxes from the destroyed
		// children.
		shopItemBoxes.Clear();
		int num2 = 0;
		while (num2 < productList.Length)
		{
			UIUtil.ClearChildren(productList[num2].transform);
			productList[num2].transform.DetachChildren();
			num2++;
		}
		for (int j = 0; j < shopItems.Count(); j++)
		{
			ShopItemInfo oneQuest = (ShopItemInfo)shopItems.Get(j);
			// Categories 0 to 2 have no grid here and are skipped.
			if (oneQuest.Category <= 2)
			{
				continue;
			}
			// With a duplicate item id, the later box replaces the earlier one in the map, but the
			// earlier box's object stays in its grid.
			if (shopItemBoxes.ContainsKey(oneQuest.ItemId))
			{
				shopItemBoxes.Remove(oneQuest.ItemId);
			}
			// Category 4 gives index 4 - 2 - 1 = 1. A category above 5 gives an index past the
			// three grids and throws.
			CopperShopItemBox2 copperShopItemBox = CopperShopItemBox2.Create(productList[(int)(oneQuest.Category - 2 - 1)].gameObject);
			copperShopItemBox.SetData(oneQuest);
			shopItemBoxes.Add(oneQuest.ItemId, copperShopItemBox);
			// This has an effect only when the item is the currently selected goods.
			RefreshShopItem(oneQuest.ItemId);
		}
		for (int k = 0; k < productList.Length; k++)
		{
			productList[k].Reposition();
			// Every grid is hidden after layout. Only the grid recorded at the start may be shown
			// again.
			productList[k].gameObject.SetActive(value: false);
		}
		// If the popup was inactive, or no grid was visible, all grids stay hidden.
		if (activeSelf && num != -1)
		{
			productList[num].gameObject.SetActive(value: true);
		}
	}

	private void ClearSelection()
	{
	}

	public void RefreshShopItem(uint itemId)
	{
		// Only the selected goods is refreshed; any other id returns at once.
		if (selectedGoodsId != itemId)
		{
			return;
		}
		shopItemBoxes.TryGetValue(itemId, out var value);
		// An id with no box leaves value null, and nothing is refreshed.
		if (value != null)
		{
			value.Refresh();
		}
	}

	private static string KeySelector2(KeyValuePair<string, GuildScore> entry)
	{
		return entry.Key;
	}
}
