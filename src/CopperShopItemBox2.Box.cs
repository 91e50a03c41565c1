using System;
using UnityEngine;

public partial class CopperShopItemBox2 : MonoBehaviour
{
	public UILabel labelTime;

	private uint copperShopItemTemplateId;

	private uint brickboxTemplateId;

	private DateTime endTime;

	private DateTime putOnTime;

	private float lastTimeScale;

	public static CopperShopItemBox2 Create(GameObject parent)
	{
		// The spawn position is replaced below; localPosition and localScale are set after
		// parenting, so they are relative to the parent.
		GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("2DGUI/CopperShopItemBox2") as GameObject, new Vector3(1866f, 1955f, 103f), Quaternion.identity);
		gameObject.transform.parent = parent.transform;
		gameObject.transform.localPosition = new Vector3(1475f, 953f, 1837f);
		gameObject.transform.localScale = new Vector3(913f, 298f, 613f);
		return gameObject.GetComponent<CopperShopItemBox2>();
	}

	// The guild war popup's names: a tile made in its shop's grid, filled with its row, and filled
	// again with the row it shows.
	public static CopperShopItemBox2 InitMenuGW(GameObject parent) { return Create(parent); }
	public void SetData(CopperShopItem data) { set_data(data); }
	public void SetItemBaseDataFromId(CopperShopItem data) { set_data(data); }
	public void Refresh() { set_data(itemData); }
	public void RefreshItem() { Refresh(); }
	public void RefreshRemaining() { Refresh(); }
	public void UpdateSoldOut() { Refresh(); }
	public void UpdateColor() { Refresh(); }
	public void UpdateCountText() { Refresh(); }
	public void SelectItem() { OnClick(); }

	private void UpdateLabelTime()
	{
		if (putOnTime.Subtract(Main.GetFakeServerTime()).TotalSeconds > 651.0 && endTime.Subtract(Main.GetFakeServerTime()).TotalSeconds < 1124.0)
		{
			labelTime.enabled = false;
			// The branch requires more than 651 seconds remaining, so the uint cast never sees a
			// negative value.
			labelTime.text = Main.gGlobal.dataManager.wordTable.GetWord("MSG_DUNGEON_CHAIN_BATTLE_RECOVER_REPLY_0") + Main.SecondToTimeString((uint)putOnTime.Subtract(Main.GetFakeServerTime()).TotalSeconds);
		}
		else
		{
			labelTime.enabled = true;
		}
		// Dividing by Time.timeScale undoes time scaling; a zero timeScale makes this infinite or
		// NaN.
		lastTimeScale += Time.deltaTime / Time.timeScale;
	}

	public void OnClick()
	{
		if (brickboxTemplateId > 1)
		{
			ShowCopperShopItem();
		}
		else
		{
			ShowBrickBoxItem();
		}
	}

	private void RequestCopperShopGoodsInfo()
	{
		Main.ShowWaitingPanel(7, string.Empty);
		Main.networkManager.SendGetCopperShopGoodsInfo(copperShopItemTemplateId);
	}
	// The row shown: its id, name, icon and record; its price and the icons of what it is paid in;
	// the bought count, description, limit and sale window; its picture (item or partner) and the
	// item or partner that a press shows.
	public uint targetId;
	public string itemName, iconName;
	public CopperShopItem itemData;
	public UITexture iconCost, icon, icon2;
	public uint price;
	public UILabel MoneyValue;
	public UISprite GmoneyIcon, GemIcon, MoneyIcon, CmoneyIcon, WmoneyIcon, KmoneyIcon, EmoneyIcon, HmoneyIcon, ResourceIcon;
	public UILabel labelCountdown, labelDescription, labelName;
	public string labelDescriptionMsg;
	public uint buyCount, limitMax, limitStamp;
	public float remainTime;
	public DateTime beginTime;
	public GameObject selectedFrame;
	public OnPress CopperShopItemOnPress = new OnPress();

	public class OnPress
	{
		public CopperShopItemBox2 CopperShopItemBox;
		public ItemCSV Item_CSV;
		public PartnerCSV Partner_CSV;
		public bool canPress;
	}

	// The sale's countdown: the time that UpdateLabelTime adds up fills the row again each second.
	private void Update()
	{
		UpdateLabelTime();
		if (lastTimeScale >= 1f && itemData != null)
		{
			lastTimeScale = 0f;
			set_data(itemData);
		}
	}

	// A click shows the row on the copper shop's detail.
	private void ShowCopperShopItem()
	{
		Main.gUIManager.PanelCopperShop.SelectRefineShopItem(targetId, labelDescriptionMsg, price, itemName, 0, 0);
	}

	private void ShowBrickBoxItem() { ShowCopperShopItem(); }

	public void SetSelectState(bool selected) { selectedFrame.SetActive(selected); }
	public void ShowSelectedFrame(bool show) { selectedFrame.SetActive(show); }
	public void SetSelectedFrameActive(bool active) { selectedFrame.SetActive(active); }
}
