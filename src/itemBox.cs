/*
 * Fills one shop card from a charge-shop row: getData stores the row and requests its icon, and
 * Start then calls UpdateData once to set the labels, currency icons, owned count, use and buy
 * buttons, present text and info link. getData does not refresh the labels itself, so a row given
 * after Start only changes the icon. The owned count comes from the shop list in Main.gShopData,
 * keyed by the row's InItemID.
 */
using UnityEngine;

public partial class itemBox : MonoBehaviour
{
	void UpdateData()
	{
		if(chargeShop == null)
			return;
		
		itemName.text 	= chargeShop.name;
		itemDesc.text 	= chargeShop.desc;
		
		// The test is above 1, not 0, so a Gmoney of 1 with charge 0 falls through to the last
		// branch and shows gMoney instead.
		if(chargeShop.Gmoney > 1)
		{
			gMoneyValue.text = chargeShop.Gmoney.ToString();
			GmoneyIcon.enabled = true;
			
			moneyIcon.enabled = false;
			gemIcon.enabled = true;
		}
		else
		{
			// When charge is positive, its number is shown and all three currency icons are
			// hidden.
			if(chargeShop.charge > 0)//yunshi
			{
				gMoneyValue.text = chargeShop.charge.ToString();
				GmoneyIcon.enabled = false;
				
				moneyIcon.enabled = false;
				gemIcon.enabled = false;
			}
			else// yuan || charge = 0
			{
				gMoneyValue.text = chargeShop.gMoney.ToString();
				GmoneyIcon.enabled = true;
				
				moneyIcon.enabled = true;
				gemIcon.enabled = false;
			}
		}
		
		// A chargeType of 0 always shows the owned-count label and hides the use button, whatever
		// the item kind.
		if(chargeShop.chargeType == 0)
		{
			ownNumber.enabled = true;
			buttonUse.enabled = false;
			buttonUseGO.SetActive(false);
		}
		else
		{
			bool showOwnNum 	= false;
			// Only the eighteen listed kinds turn on the owned count and the use button.
			if(chargeShop.itemKind == ʌʋʋʊʊʌʌʋʌʍʍʍʌʋʍʋʊʋʍʋʍʌʌ
			|| chargeShop.itemKind == ʍʌʌʊʋʌʌʊʌʊʌʊʌʌʌʌʌʋʋʋʍʌʋ
			|| chargeShop.itemKind == ʌʊʍʋʍʍʋʊʍʌʍʍʊʍʌʍʍʋʍʌʋʍʊ
			|| chargeShop.itemKind == ʍʌʍʋʌʋʊʊʌʊʋʌʌʋʊʋʌʍʍʍʌʊʊ
			|| chargeShop.itemKind == ʍʋʋʊʍʋʊʌʊʌʍʍʋʌʋʊʌʌʋʍʌʍʋ
			|| chargeShop.itemKind == ʊʋʌʍʍʌʊʋʋʍʌʋʊʋʋʌʌʌʍʌʋʋʍ
			|| chargeShop.itemKind == ʍʍʍʊʍʊʍʍʊʊʍʍʍʌʍʋʊʋʊʍʋʋʊ
			|| chargeShop.itemKind == ʌʊʋʌʊʋʋʋʍʋʋʌʊʌʌʌʋʍʍʍʍʍʌ
			|| chargeShop.itemKind == ʊʊʋʍʋʊʌʌʋʊʌʍʌʌʍʌʋʋʌʌʍʌʊ
			|| chargeShop.itemKind == ʌʋʌʊʌʋʊʌʋʋʊʍʌʍʋʌʋʋʌʍʊʊʋ
			|| chargeShop.itemKind == ʊʊʋʋʍʍʋʊʊʋʌʊʌʌʍʋʌʍʊʊʋʌʊ
			|| chargeShop.itemKind == ʍʌʍʊʋʌʋʋʋʍʍʌʌʊʋʋʋʍʍʌʋʌʍ
			|| chargeShop.itemKind == ʌʍʊʋʍʌʊʍʍʌʍʋʌʌʊʍʍʋʊʊʋʊʊ
			|| chargeShop.itemKind == ʍʋʊʊʊʌʌʍʋʍʋʊʊʋʍʌʌʊʊʋʊʍʋ
			|| chargeShop.itemKind == ʊʊʋʌʍʊʌʋʍʍʊʋʌʍʋʍʊʋʋʊʊʋʌ
			|| chargeShop.itemKind == ʋʌʋʍʋʊʋʌʌʊʍʋʊʌʍʌʍʌʊʌʊʋʊ
			|| chargeShop.itemKind == ʊʍʍʌʊʌʊʍʍʌʊʍʌʌʌʍʋʊʋʋʌʋʊ
			|| chargeShop.itemKind == ʌʋʌʍʋʋʋʍʌʍʍʋʋʍʍʍʊʌʊʌʋʍʋ
			)
			{
				showOwnNum = true;
				ownNumber.enabled = true;
			}
			else
			{
				ownNumber.enabled = showOwnNum;
			}
			
			// An itemNum above 1 overrides the kind check, so a bundle of 3 of a listed kind still
			// hides both the count and the use button.
			if(chargeShop.itemNum > 1)
			{
				showOwnNum = false;
				ownNumber.enabled = false;
			}
			
			buttonUse.enabled = showOwnNum;
			buttonUseGO.SetActive(showOwnNum);
			
			INGAME_SHOP serverData = null;
			Main.gShopData.shopItemList.TryGetValue(chargeShop.InItemID, out serverData);
			// With no server entry the count text uses the fallback label, and the buy-button
			// checks below are skipped.
			if(serverData != null)
			{
				ownNumber.text = Main.gGlobal.textManager.table.GetText (" ") + serverData.has_num.ToString();
				
				// The cap is appended only when max_num is above 1; a max_num of 0 or 1 shows just
				// the owned count.
				if(chargeShop.max_num > 1)
				{
					ownNumber.text += "MSG_GUILD_LIST_DIALOG_NAME_INPUT_WATER_MARK" + chargeShop.max_num;
				}
				
				//判斷是否超過可持有最大數
				if(chargeShop.itemKind == ʍʌʍʋʌʋʊʊʌʊʋʌʌʋʊʋʌʍʍʍʌʊʊ && serverData.has_num >= chargeShop.max_num) //有達到最大
				{
					buttonBuy.enabled = false;
					buttonBuyGO.SetActive(true);//change to gray
				}
				else if(chargeShop.itemKind == ʍʋʋʊʍʋʊʌʊʌʍʍʋʌʋʊʌʌʋʍʌʍʋ && serverData.has_num >= chargeShop.max_num) //有達到最大
				{
					buttonBuy.enabled = false;
					buttonBuyGO.SetActive(false);//close 
				}
			}
			else //沒有寶物
			{
				ownNumber.text = Main.gGlobal.textManager.table.GetUIText ("list_barA") + "MSG_GUILD_PAGE_COMMISSION_OPEN_BUTTON";
				
				if(chargeShop.max_num > 1)
				{
					ownNumber.text += "HK" + chargeShop.max_num;
				}
			}
		}
		
		if(chargeShop.presentNum != 0 && chargeShop.presentIndex != string.Empty)
		{
			// The present line shows presentNum minus itemGetPoint, so 10 and 3 give "7",
			// alongside presentIndex.
			labelPresent.text = string.Format(Main.gGlobal.textManager.table.GetFormatText("Prefab/UI/Panel Intensify_anim"), (chargeShop.presentNum - chargeShop.itemGetPoint).ToString(), chargeShop.presentIndex);
			PresentlabelGO.SetActive(true);
		}
		else
		{
			PresentlabelGO.SetActive(false);
		}
		
		// The link button appears only when the URL is neither empty nor that marker string.
		if(chargeShop.ItemInfomationURL != "DARKNESS" && chargeShop.ItemInfomationURL != string.Empty)
		{
			Linkbutton.URL 			= chargeShop.ItemInfomationURL;
			Linkbutton.gameObject.SetActive(true);
		}
		else
		{
			Linkbutton.gameObject.SetActive(false);
		}
	}
	
	public void getData(ChargeShopItem getData)
	{
		chargeShop = getData;
		// The icon path is the row's imagePath with a fixed suffix, loaded into the icon texture.
		Main.gImgManager.PutImage(ImageManager.imagePathOnlineItem, chargeShop.imagePath + "MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_UNBIASED", icon);
	}
	
	// The charge-shop row shown, and the card's parts: name, description, price and its currency
	// icons, the owned count, the use and buy buttons, the present text, the icon and the info link.
	public ChargeShopItem chargeShop;
	public UILabel itemName, itemDesc, gMoneyValue, ownNumber, labelPresent;
	public UISprite GmoneyIcon, moneyIcon, gemIcon;
	public GOButton buttonUse, buttonBuy;
	public GameObject buttonUseGO, buttonBuyGO, PresentlabelGO;
	public UITexture icon;
	public LinkButton Linkbutton;

	// The kinds of item whose owned count the card shows (the bag's items by id).
	const uint ʌʋʋʊʊʌʌʋʌʍʍʍʌʋʍʋʊʋʍʋʍʌʌ = 2301901;
	const uint ʍʌʌʊʋʌʌʊʌʊʌʊʌʌʌʌʌʋʋʋʍʌʋ = 2301902;
	const uint ʌʊʍʋʍʍʋʊʍʌʍʍʊʍʌʍʍʋʍʌʋʍʊ = 2301903;
	const uint ʍʌʍʋʌʋʊʊʌʊʋʌʌʋʊʋʌʍʍʍʌʊʊ = 2301904;
	const uint ʍʋʋʊʍʋʊʌʊʌʍʍʋʌʋʊʌʌʋʍʌʍʋ = 2301905;
	const uint ʊʋʌʍʍʌʊʋʋʍʌʋʊʋʋʌʌʌʍʌʋʋʍ = 2301906;
	const uint ʍʍʍʊʍʊʍʍʊʊʍʍʍʌʍʋʊʋʊʍʋʋʊ = 2301907;
	const uint ʌʊʋʌʊʋʋʋʍʋʋʌʊʌʌʌʋʍʍʍʍʍʌ = 2301908;
	const uint ʊʊʋʍʋʊʌʌʋʊʌʍʌʌʍʌʋʋʌʌʍʌʊ = 2301909;
	const uint ʌʋʌʊʌʋʊʌʋʋʊʍʌʍʋʌʋʋʌʍʊʊʋ = 2301910;
	const uint ʊʊʋʋʍʍʋʊʊʋʌʊʌʌʍʋʌʍʊʊʋʌʊ = 2301911;
	const uint ʍʌʍʊʋʌʋʋʋʍʍʌʌʊʋʋʋʍʍʌʋʌʍ = 2301912;
	const uint ʌʍʊʋʍʌʊʍʍʌʍʋʌʌʊʍʍʋʊʊʋʊʊ = 2301913;
	const uint ʍʋʊʊʊʌʌʍʋʍʋʊʊʋʍʌʌʊʊʋʊʍʋ = 2301914;
	const uint ʊʊʋʌʍʊʌʋʍʍʊʋʌʍʋʍʊʋʋʊʊʋʌ = 2301915;
	const uint ʋʌʋʍʋʊʋʌʌʊʍʋʊʌʍʌʍʌʊʌʊʋʊ = 2301916;
	const uint ʊʍʍʌʊʌʊʍʍʌʊʍʌʌʌʍʋʊʋʋʌʋʊ = 2301917;
	const uint ʌʋʌʍʋʋʋʍʌʍʍʋʋʍʍʍʊʌʊʌʋʍʋ = 2301918;

	/// <summary>
	/// The card is filled once, when Unity starts the component, so getData must have run before
	/// this.
	/// </summary>
	void Start()
	{
		UpdateData();
	}
}
