/*
 * Builds and drives a shop panel of item boxes, grouped into up to five grids by display type and
 * stored in a dictionary keyed by product id. InitProduct and ReloadProduct rebuild that
 * dictionary from server shop info. SetData shows one product's details and enables its box.
 * UpdateData and UpdateCash refresh the cooldown and currency labels. The page-click handlers
 * switch the visible grid and set selectedGoodsId, which UpdateCurrentItem, RefreshButton and
 * OnPageClickAdd read. The item refresh only fires when an id matches that selection, so the
 * selection should be set before a rebuild for its box to refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PanelCopperShop : MonoBehaviour 
{
	public void SetData(uint iProductID,
	                     	string iDescription,
	                     	uint iPrice,
	                     	string iName,
	                     	uint iCoolDownTime,
	                     	uint iPayType)
	{
		// Every box is disabled first so that, after the lookup at the end, only the box for
		// iProductID ends up enabled, and none is if that id has no box.
		foreach(KeyValuePair<uint, CopperShopItemBox2> kvp in ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ)
		{
			CopperShopItemBox2 item = kvp.Value;
			item.SetEnable(false);
		}

		// The selection is stored before anything else because UpdateCurrentItem, RefreshButton,
		// UpdateData and OnPageClickAdd all read it later.
		selectedGoodsId = iProductID;
		
		DataNpcSellCopper copperShopTable = null;

		MainDataManager.instance.gCopperShopDataSetDictionary.TryGetValue(iProductID, out copperShopTable);

		m_itemName.gameObject.SetActive(true);
		priceGO.SetActive(false);

		m_itemName.text = iName;
		m_itemPrice.text = iPrice.ToString();

		LabelButtonBuy.SetActive(false);
		LabelCoolDownTime.SetActive(false);

		ʋʍʋʍʋʍʊʊʍʍʌʍʌʍʋʋʋʌʌʌʋʊʊ = 1;

		MainDataManager.instance.m_kDicNpcShopData.TryGetValue(selectedGoodsId, out ʋʍʋʍʋʍʊʊʍʍʌʍʌʍʋʋʋʌʌʌʋʊʊ);
		m_itemDescription.text = iDescription;
		m_itemCoolDownTime.text = Main.GetStringTime(iCoolDownTime);

		uint costID = 1;
		MainDataManager.instance.m_kDicNpcShopId.TryGetValue(selectedGoodsId, out costID);

		// For example, reward_step 2 gives "rank_E", and reward_step 1 with pay_type 1 gives
		// "rtpfb". With neither, or with no table row, the sprite keeps whatever an earlier call
		// set.
		if(copperShopTable != null && copperShopTable.reward_step > 1)
		{
			m_itemCoinSprite.spriteName = "rank_E";
		}
		else if(copperShopTable != null && copperShopTable.pay_type > 0)
		{
			m_itemCoinSprite.spriteName = "rtpfb";
		}

		buttonBuyGO.SetActive(true);
		coolDownTimeGO.SetActive(true);
		buttonSellGO.SetActive(false);

		// Pay type 0 uses the buy layout with buy button and cooldown. Any other value switches to
		// the sell button and puts iPayType, not iPrice, in the price label.
		if(iPayType == 0)
		{	
			string tStr = Main.gGlobal.mTableManager.mGlobalTable.GetData("EnemyChar_skill1ID");
			// The quantity picks the language key suffix: reward_step 0 or a missing row gives
			// "...HEADER3", and any reward_step of 1 or more gives "...HEADER0".
			int quantity = (copperShopTable != null && copperShopTable.reward_step > 0) ? 0 : 3;
			labelChat.text = string.Format(tStr, iName, Main.gGlobal.mTableManager.mGlobalTable.GetModelLanguageData("MSG_SORT_CARD_TAG_PARTNER_HEADER" + quantity), iPrice.ToString());

			// A positive category_limit appends a second formatted line carrying costID, read from
			// m_kDicNpcShopId above.
			if(copperShopTable != null && copperShopTable.category_limit > 0)
			{
				tStr = Main.gGlobal.mTableManager.mGlobalTable.GetPathData("/RTOCardMainMenu/Scene");
				labelChat.text += string.Format(tStr, costID.ToString());
			}

			labelChat.text += Main.gGlobal.mTableManager.mGlobalTable.GetData("MSG_PARTNER_CLASS_");
		}
		else
		{	
			m_itemPrice.text = iPayType.ToString();

			string tStr = Main.gGlobal.mTableManager.mGlobalTable.GetSystemData("/");
			labelChat.text = string.Format(tStr, iName, iPayType.ToString());

			buttonBuyGO.SetActive(false);
			coolDownTimeGO.SetActive(false);

			buttonSellGO.SetActive(true);
		}

		CopperShopItemBox2 passBox = null;
		this.ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.TryGetValue(iProductID, out passBox);

		if(passBox != null)
		{
			passBox.SetEnable(true);
		}
	}

	public void SetBtnEnable(bool m_bEnabled)
	{
		this.buttonBuy.enabled = m_bEnabled;
		this.uiButtonBuy.isEnabled = m_bEnabled;
		this.spriteBuyButton.spriteName = m_bEnabled?"MSG_ATTR_STR":"MSG_PARTNER_CLASS_";
	}


	public void InitProduct(Dradenia.Network.ResShopInfo ResShopInfoObj)
	{
		// The panel's own active state is captured before the grids are hidden, so the open tab is
		// restored only when the panel itself is active.
		bool selfActive = gameObject.activeSelf;

		int productListGoIndex = -1;

		// If several lists are active, the last active index wins.
		for(int i = 0; i < 5; i++)
		{
			if (ListGO[i].activeInHierarchy)
			{
				productListGoIndex = i;
			}
		}

		this.CopperShopObj = ResShopInfoObj;

		ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.Clear();

		for (int i = 0; i < 5; i++)
		{
			MenuUtility.SetChildLayer(productList[i].transform);	
			productList[i].transform.DetachChildren();	
		}

		for (int i = 0; i < ResShopInfoObj.GetShopInfoCount(); ++i)
		{
			DataNpcSellCopper ResShopInfoData 
				= (DataNpcSellCopper) ResShopInfoObj.GetShopInfo(i);

			if (ResShopInfoData.m_Display_Type <= 5)
			{
				// For a duplicate id, removing first lets the later entry replace the earlier one
				// and keeps Add from throwing.
				if(ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.ContainsKey(ResShopInfoData.m_Id))
				{	
					ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.Remove(ResShopInfoData.m_Id);
				}
				
				// Display type 1 to 5 maps to productListGO[0] to [4]; for example, type 3 goes to
				// productListGO[2].
				CopperShopItemBox2 item = CopperShopItemBox2.InitMenu(productListGO[ResShopInfoData.m_Display_Type-1]);
				item.SetData (ResShopInfoData);
				
				ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.Add(ResShopInfoData.m_Id, item);
				// This only refreshes the new box if its id is the current selection.
				UpdateCurrentItem(ResShopInfoData.m_Id);
			}
		}

		// All five grids are repositioned and then hidden, and the one remembered above is
		// re-shown below.
		for(int i = 0; i < 5; i++)
		{
			productList[i].Reposition();
			ListGO[i].SetActive(false);
		}

		if (selfActive && productListGoIndex != -1) {
						ListGO [productListGoIndex].SetActive (true);
				}
	}

	/// <summary>
	/// Same check as RefreshButton: nothing happens unless iID is the selected product and a box
	/// exists for it.
	/// </summary>
	public void UpdateCurrentItem(uint iID)
	{
		if(selectedGoodsId == iID)
		{
			CopperShopItemBox2 passBox = null;
			this.ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.TryGetValue(iID, out passBox);
			if(passBox != null)
			{
				passBox.RefreshButton();
			}
		}
	}

	public void GetRTPInfo()
	{
		// Queries the in-app billing inventory for the product list held by the current right
		// panel.
		GoogleIAB.queryInventory(Main.gUIManager.currentRightPanel.rtpProductList);
	}

	public void UpdateShopInfo()
	{
		foreach(KeyValuePair<uint, CopperShopItemBox2> kvp in ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ)
		{
			kvp.Value.SetShopInfo();
		}
	}

	void UpdateData()
	{
		// The stored value is read as seconds since the Unix epoch.
		MainDataManager.instance.m_kDicNpcShopData.TryGetValue(selectedGoodsId, out this.ʋʍʋʍʋʍʊʊʍʍʌʍʌʍʋʋʋʌʌʌʋʊʊ);

		// For example, 3600 becomes 1970-01-01 01:00 UTC and is then shifted to local time before
		// the subtraction.
		System.DateTime dt = new System.DateTime(
			1970,1,1,0,0,0,0)
			.AddSeconds(this.ʋʍʋʍʋʍʊʊʍʍʌʍʌʍʋʋʋʌʌʌʋʊʊ)
			.ToLocalTime();

		ʋʊʍʊʌʍʌʊʋʋʊʌʋʊʍʊʋʌʌʊʋʌʌ = dt - Main.CurrentDateTime();
		
		// While time remains, the countdown is shown and buying is disabled. The uint cast drops
		// fractions, so 90.7 seconds shows as 90.
		if (this.ʋʊʍʊʌʍʌʊʋʋʊʌʋʊʍʊʋʌʌʊʋʌʌ.TotalSeconds > 0d)
		{
			labelCurrentCoolDownTime.text = Main.GetRemainTimeString( (uint)this.ʋʊʍʊʌʍʌʊʋʋʊʌʋʊʍʊʋʌʌʊʋʌʌ.TotalSeconds );
			LabelCoolDownTime.SetActive(false);
			LabelButtonBuy.SetActive(false);

			SetBuyButtonEnable(false);
		}
		else 
		{
			LabelButtonBuy.SetActive(false);
			LabelCoolDownTime.SetActive(false);
			RefreshButton(true);
		}

		LabelCopperCoinNum.text = MainDataManager.instance.myTotalCash.mon0.ToString();
		LabelWCoinNum.text = MainDataManager.instance.myTotalCash.mon1.ToString();
		LabelKCoinNum.text = MainDataManager.instance.myTotalCash.mon2.ToString();
		LabelECoinNum.text = MainDataManager.instance.myTotalCash.mon3.ToString();

		ItemInfo iteminfo = null;
		uint count = 1;
		// Item 142's count fills the stamp label, and it shows 1 when the item is absent.
		MainDataManager.instance.m_kDicItemList.TryGetValue(142, out iteminfo);
		count = (iteminfo!=null) ? iteminfo.m_Num : 1;
		LabelStampNum.text = count.ToString();
	}

	void OnPageClickCopper()
	{		
		// The product list is rebuilt lazily, only when the dictionary is empty and global shop
		// info exists.
		if (ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.Count == 0 && Main.gGlobal.ResShopInfoObj != null)
		{
			ReloadProduct(Main.gGlobal.ResShopInfoObj);
		}
		
		ListGO[1].SetActive(true);
		productList[1].Reposition();

		// Resets the selection to 0, so no item matches it until SetData runs.
		this.selectedGoodsId = 0;
	}

	void OnPageClickSellCopper()
	{
		if (ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.Count == 0 && Main.gGlobal.ResShopInfoObj != null)
		{
			RefreshProduct(Main.gGlobal.ResShopInfoObj);
		}
		
		ListGO[1].SetActive(false);
		productList[0].Reposition();

		// This tab hides list 1, repositions list 0 and selects id 1.
		this.selectedGoodsId = 1;
	}

	void OnpageClickSell()
	{
	}

	public void UpdateCash()
	{
		LabelCopperCoinNum.text = MainDataManager.instance.myTotalCash.mon0.ToString();
		LabelWCoinNum.text = MainDataManager.instance.myTotalCash.mon1.ToString();
		LabelKCoinNum.text = MainDataManager.instance.myTotalCash.mon2.ToString();
		LabelECoinNum.text = MainDataManager.instance.myTotalCash.mon3.ToString();
		ItemInfo iteminfo = null;
		uint count = 1;
		// The same currency labels as UpdateData, but the stamp count here comes from item 156.
		MainDataManager.instance.m_kDicItemList.TryGetValue(156, out iteminfo);
		count = (iteminfo!=null) ? iteminfo.m_Num : 1;
		LabelStampNum.text = count.ToString();
	}
	
	void OnPageClickDaily()
	{
		if (ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.Count == 0 && Main.gGlobal.ResShopInfoObj != null)
		{
			RefreshProduct(Main.gGlobal.ResShopInfoObj);
		}

		ListGO[0].SetActive(true);
		productList[0].Reposition();
		this.selectedGoodsId = 1;
	}
	
	void OnPageClickPay()
	{
	}
	
	void OnPageClickAdd()
	{
		Main.ShowTagLabel(8, string.Empty);

		// The request uses whatever id SetData or a page click last stored; page clicks store 0 or
		// 1.
		MainDataManager.instance.SendProductBuyRequest(this.selectedGoodsId);
	}

	public void RefreshButton(uint iProductID)
	{
		// Only the selected product's box is refreshed, and a missing box is ignored.
		if(selectedGoodsId == iProductID) 
		{
			CopperShopItemBox2 passBox = null;
			this.ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.TryGetValue(iProductID, out passBox);
			if(passBox != null)
			{
				passBox.RefreshButton();
			}
		}
	}

	void ApplyTimer()
	{
		string tStr = string.Format(Main.gGlobal.mTableManager.mGlobalTable.GetMessageData("MSG_GUILD_MEMBER_POST_"), "");
		// The popup's confirm button calls OnPopButtonConfirm, and the second button gets no
		// callback.
		Main.ShowPopUpBox2Button(tStr, 
                                     0, 
                                     true, 
                                     new PanelPopupMessage2Button.OnPopupButtonClick(OnPopButtonConfirm),
		                             null
		                         );
	}

	public void ReloadProduct(Dradenia.Network.ResShopInfo ResShopInfoObj)
	{
		this.CopperShopObj = ResShopInfoObj;

		ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.Clear();

		// Unlike InitProduct, only four grids are reset here, and nothing is repositioned or
		// hidden. OnPageClickCopper repositions list 1 after calling this.
		for (int i = 0; i < 4; i++)
		{
			MenuUtility.ResetChildLayer(productList[i].transform);
			productList[i].transform.DetachChildren();
		}

		for (int i = 0; i < ResShopInfoObj.GetShopInfoLength(); ++i)
		{
			DataNpcSellCopper ResShopInfoData 
				= (DataNpcSellCopper) ResShopInfoObj.GetShopInfoAt(i);

			if (ResShopInfoData.m_Display_Type <= 5)
			{
				// The later duplicate replaces the earlier one, as in InitProduct.
				if(ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.ContainsKey(ResShopInfoData.m_Id))
				{
					ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.Remove(ResShopInfoData.m_Id);
				}

				// As in InitProduct, the display type is 1-based here, so
				// type 2 uses productListGO[1], and types up to 5 pass the filter.
				CopperShopItemBox2 item = CopperShopItemBox2.CreateMenu(productListGO[ResShopInfoData.m_Display_Type-1]);
				item.ApplyData(ResShopInfoData);

				ʌʍʊʋʌʍʍʊʋʊʋʌʍʌʌʊʌʊʍʍʌʍʍ.Add(ResShopInfoData.m_Id, item);
				UpdateCurrentItem(ResShopInfoData.m_Id);
			}
		}
	}
}
