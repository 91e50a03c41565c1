/*
 * Builds and updates a guild war popup: shop product boxes go into the productList grids, and
 * honor task rows for a chosen chapter go into a quest grid. Two dictionaries hold the built
 * elements: shopItemBoxes, keyed by product uniqueID, and HonorDetailList, keyed by honorTaskID.
 * RefreshAllItems and ScoreUpdate later walk these dictionaries. Awake builds the products when
 * shop data exists, then shows grid 0 as the default. OpenChapter clears the quest grid and
 * rebuilds it, with buttons gated by chapter and task state.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
    //------------------------------------------
    // 產品
    //------------------------------------------
    public void InitProduct(Dradenia.Network.GWShopData shopData)
    {
        // Records whether the popup is visible before the rebuild, so a previously shown grid is
        // reopened only when the popup was active.
        bool isActive = gameObject.activeSelf;

        // Ends as the highest index whose grid is active in the hierarchy, or -1 if none, in which
        // case every grid is left hidden after the rebuild.
        int panelId = -1;
        for (int i = 0; i < productList.Length; i++)
        {
            if (productList[i].gameObject.activeInHierarchy)
            {
                panelId = i;
            }
        }

        // The box map is emptied before the grids lose their children, so boxes from the previous
        // data are no longer refreshed through it.
        shopItemBoxes.Clear();

        for (int i = 0; i < productList.Length; i++)
        {
            // Timers tied to each grid's transform are removed before its children are detached,
            // so counters stop driving boxes that no longer belong to the grid.
            TimerManager.RemoveAllCounterByTransform(productList[i].transform);
            productList[i].transform.DetachChildren();
        }

        for (int i = 0; i < shopData.GetProductCount(); i++)
        {
            GWGoods aItem = (GWGoods)shopData.GetProduct(i);

            // Only typeID above 5 gets a box, placed in grid typeID - 6: typeID 6 goes to
            // productList[0] and typeID 8 to productList[2].
            if (aItem.typeID > 5)
            {
                // Removing an existing key first keeps the Add below from throwing when a uniqueID
                // repeats; the later product wins the map entry.
                if (shopItemBoxes.ContainsKey(aItem.uniqueID))
                {
                    shopItemBoxes.Remove(aItem.uniqueID);
                }

                CopperShopItemBox2 box = CopperShopItemBox2.InitMenuGW(productList[aItem.typeID - 5 - 1].gameObject);
                box.SetData(aItem);
                shopItemBoxes.Add(aItem.uniqueID, box);
                UpdateCurrentItem(aItem.uniqueID);
            }
        }

        // The first three grids lay out their new boxes and are then hidden; any grid past index 2
        // is neither repositioned nor hidden here.
        for (int i = 0; i < 3; i++)
        {
            productList[i].Reposition();
            productList[i].gameObject.SetActive(false);
        }

        // For example, if grid 1 was showing on an active popup, only grid 1 is shown again after
        // the rebuild.
        if (isActive && panelId != -1)
        {
            productList[panelId].gameObject.SetActive(true);
        }
    }

    //------------------------------------------
    // 產品 End
    //------------------------------------------

    public void HidePanel()
	{
		hideScript.hide();   
    }

    public void ScoreUpdate()
    {
        // Passes the score refresh to each row that OpenChapter placed in HonorDetailList.
        foreach (KeyValuePair<uint, HonorDetail> pair in HonorDetailList)
        {
            pair.Value.ScoreUpdate();
        }
    }

    public void InitData(bool playSound)
	{
		// Starts the slide tween in reverse and the fade tween forward at the same time.
		tweenPanel.GetComponent<TweenPosition>().Play(false);
		blackPanel.GetComponent<TweenAlpha>().Play(true);
	}

	void Awake()
	{
        // Products are built only when shop data is already loaded, but grid 0 is shown and laid
        // out either way.
        if (Main.gGlobal.gWShopData != null)
        {
            InitProduct(Main.gGlobal.gWShopData);
        }

        productList[0].gameObject.SetActive(true);
        productList[0].Reposition();

        // Menu Select State
        selectedGoodsId = 0;
    }

    public void OpenChapter(uint chapter)
	{
        // Chapter 0 returns at once, leaving curChapterID and the current rows as they were.
        if (chapter == 0)
        {
            return;
        }

        curChapterID = chapter;

        // Turning off any spring motion on the detail panel keeps it from moving the list while
        // the rows are replaced.
        SpringPanel springPanel = elementDetailDrag.GetComponent<SpringPanel>();
        if (springPanel != null)
        {
            springPanel.enabled = false;
        }

        // Old rows lose their timers and are detached before the grid is laid out empty and
        // HonorDetailList is cleared.
        TimerManager.RemoveAllCounterByTransform(gridElements_Town_Quest.transform);
        gridElements_Town_Quest.transform.DetachChildren();
        gridElements_Town_Quest.Reposition();

        HonorDetailList.Clear();

        // Set to false when the selected chapter's title fails CanDo(), and this disables the
        // buttons of every row in that chapter.
        bool isProgress = true;

        // Both branches give the same sprites: btn_on for the selected chapter and btn_off for all
        // others. The branch matters only for isProgress.
        for (int i=0; i<honorTitleList.Count; i++)
        {
            OneHonorTitle one = honorTitleList[i];
            if (one.CanDo())
            {
                one.bg.spriteName = "btn_off";
                if (one.chapterID == chapter)
                {
                    one.bg.spriteName = "btn_on";
                }
            }
            else
            {
                one.bg.spriteName = "btn_off";
                if (one.chapterID == chapter)
                {
                    one.bg.spriteName = "btn_on";
                    isProgress = false;
                }
            }
        }

        // Rows are built only when the cache holds a title for this chapter; otherwise the grid
        // stays empty.
        GWHonorTitle release = Main.gGlobal.gConnectMgr.gCacheData.GetHonorTitle(chapter);

        List<GWHonorTask> quests = Main.gGlobal.gConnectMgr.gHonorTaskData.GetHonorTasks(chapter);

        if (release != null)
        {
            for (int i = 0; i < quests.Count; i++)
            {
                GameObject panelElement = null;
                HonorDetail detailElement = null;
                detailElement = HonorDetail.InitMenu(gridElements_Town_Quest.gameObject, new Vector3(0f, 0f, -1f), out panelElement);
                detailElement.SetInfo(quests[i], 0, release);
                detailElement.index = i;

                // Dictionary.Add throws if the task list holds the same honorTaskID twice.
                HonorDetailList.Add(quests[i].honorTaskID, detailElement);

                // A row's buttons are enabled only when the row itself passes CanDo() and the
                // chapter is still in progress.
                if (detailElement.CanDo() && isProgress)
                {
                    detailElement.doMission.isEnabled = true;
                    detailElement.buttonDoQuest.enabled = true;
                    detailElement.doMissionSprite.color = Color.white;
                    detailElement.buttonBlock.SetActive(false);
                }
                else
                {
                    detailElement.doMission.isEnabled = false;
                    detailElement.buttonDoQuest.isEnabled = false;
                    detailElement.doMission.disabledColor = Color.gray;
                    detailElement.buttonBlock.SetActive(true);
                }
            }
        }

        // Lays out the newly added rows after all of them are in place.
        gridElements_Town_Quest.Reposition();
    }

    void InitPanel()
	{
		// Stores the starting positions and clip ranges of both drag panels as they are when the
		// panel is initialised.
		origTitleDragPos = elementTitleDrag.transform.localPosition;
		origTitleDragClippingArea = elementTitleDrag.GetComponent<UIPanel>().clipRange;

		origDetailDragPos = elementDetailDrag.transform.localPosition;
		origDetailDragClippingArea = elementDetailDrag.GetComponent<UIPanel>().clipRange;

		// Tab Text on/off Initialize.....
		Label_Shop_ON.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("ExpProgressUpdate");
		Label_Shop_OFF.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("MSG_COPPER_SHOP_BUY_ERROR_");
		Label_Town_ON.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("Main.gPlayerStatus == PlayerStatusEnum.InConnect2:");
		Label_Town_OFF.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("0");
		Label_Info_ON.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("MSG_TRAIN_HOUSE_SHORTENTRAIN_BTN");
		Label_Info_OFF.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("_walk04");

		// Tab Button Initialize
		tag_Shop.onButtonClick = OnShopTabClick;
		tag_Town.onButtonClick = OnTownTabClick;
		tag_Info.onButtonClick = OnInfoTabClick;

		LabelHCoinNum.text = Main.GoldWarNetGlobal.GWData.SelfGrade.ToString();
		LabelHCoinNum2.text = Main.GoldWarNetGlobal.GWData.SelfGrade.ToString();
		LabelHCoinNum3.text = Main.GoldWarNetGlobal.GWData.SelfGrade.ToString();
		LabelResourceNum.text = Main.GoldWarNetGlobal.CurrencyNum.ToString();
        ExchangeItem exchange;
        // TryGetValue leaves exchange null for an unknown id, so the remaining-exchange label then
        // shows 0.
        Main.GoldWarNetGlobal.Exchange.TryGetValue(exchangeItemId, out exchange);
        uint count = exchange != null ? exchange.ExchangeRemain : 0;
        LabelExchangeNum.text = count.ToString();

		ITEM_PD item_PD = Main.gGlobal.gConnectMgr.Items.getData(exchangeItemId);
		// The exchange cost texture path is built from the item's name, so the item data must
		// exist for exchangeItemId.
		Main.gImgManager.PutTexture(ImageManager.imagePathOnlineItem, item_PD.strName + "MSG_YOU_GOT", ExchangeCostTexture);

		// Label Text
		labelProductTagHeader.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("/");
		labelGW_ItemTagHeader.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("1on1_ani_left");
		labelExchangeTagHeader.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("MSG_FRIEND_DETAIL_LAST_UPDATE_TIME_HEADER");

        label_Button_Info_Message.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("/");
        label_Button_Info_GWMsg.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("Prefab/Effect/CardEffect/BillowEffect");

        Label_Info_Fight_Rank.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("rtpFBLogin");
        Label_Info_Fight_Name.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("MSG_LAST_UPDATE_TIME_2");
        Label_Info_Fight_Score.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("MSG_TRAIN_HOUSE_NO_PARTNER");
        Label_Info_Fight_Up.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("CallFromJS[{0}]");
        Label_Info_Fight_Mid.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("/[00FF00]5[-]");
        Label_Info_Fight_Down.text = Main.gGlobal.gConnectMgr.gCMLang.GetTextStr("Chapter_ID");
    }

	public void HidePopupWindow()
	{
		hideScript.OnHidePopup();
	}

	// Reserved
	public void OpenApostle()
	{
	}

	// Reserved
	public void SetChapterList()
	{
	}

	public void ResetChapterList()
	{
	}

	public void RefreshInfo()
	{
	}
	
	void showPlayerinfo()
	{
	}

	void ClearQuestList()
	{
	}

	#region Tab control
	/// <summary>
	/// When shop data is loaded, the existing product data is refreshed. Grid 1 is then hidden,
	/// grid 0 is laid out, and the goods selection is reset to 0.
	/// </summary>
	void RefreshShopTab()
	{
		if (Main.gGlobal.gWShopData != null)
		{
			RefreshProduct(Main.gGlobal.gWShopData);
		}

		productList[1].gameObject.SetActive(false);

		productList[0].Reposition();

		selectedGoodsId = 0;
	}

    public void RefreshAllItems()
    {
        // Each box registered by InitProduct updates its remaining-count display, and nothing is
        // rebuilt.
        foreach (KeyValuePair<uint, CopperShopItemBox2> pair in shopItemBoxes)
        {
            pair.Value.RefreshRemaining();
        }
    }
    #endregion
}
