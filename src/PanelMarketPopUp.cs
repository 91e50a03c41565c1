/*
 * Fills a shop purchase confirmation popup. Each setPopUp variant turns on the currency icons,
 * shows the item name and one price in gMoneyValuePopUp, and checks that price against the user's
 * matching balance. It then stores the shop ID and the guild and copper flags on confirmBuy, and
 * asks the image manager for the item icon. The variants use different thresholds when choosing
 * which currency to show. Other members hook tween-finished callbacks and localized labels, or
 * hide the popup.
 */
using UnityEngine;

public partial class PanelMarketPopUp : MonoBehaviour
{
	/// <summary>
	/// Only one price is shown, chosen in this order: con, gem, Gmoney, money, then chargeShopType.
	/// A value of 1 counts only for con and money here. If no branch matches, gMoneyValuePopUp
	/// keeps the text and colour left by the previous call.
	/// </summary>
	public void setPopUpUpgrade(bool isGuild, bool isCopper , uint chargeShopID, string titleName, uint gemValue, uint GmoneyValue, uint moneyValue, uint conValue,uint chargeShopType,string icon)
	{
		// Icon visibility uses its own thresholds, so it can differ from the price branch. For
		// example, GmoneyValue 1 shows the icon, but the price falls through to later branches.
		GmoneyIconPopUp.enabled = GmoneyValue!=0;
		moneyIconPopUp.enabled = moneyValue >1;
		gemIconPopUp.enabled =   gemValue >1;
		conIconPopUp.enabled =   conValue !=0;
		itemNamePopUp.text = titleName;
		
		if(conValue>0)
		{
			gMoneyValuePopUp.text = conValue.ToString();
			
			// Red means the user's currentProperty is below the price. Equal or higher stays
			// white.
			if(Main.gUserData.currentProperty<conValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(gemValue>1)
		{
			gMoneyValuePopUp.text = gemValue.ToString();	

			if(Main.gUserData.resource.gem<gemValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(GmoneyValue>1)
		{
			gMoneyValuePopUp.text = GmoneyValue.ToString();

			if(Main.gUserData.resource.rMoney<GmoneyValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(moneyValue>0)
		{
			gMoneyValuePopUp.text = moneyValue.ToString();

			if(Main.gUserData.resource.money<moneyValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(chargeShopType>1)
		{
			gMoneyValuePopUp.text = chargeShopType.ToString();

			if(Main.gUserData.resource.shopPoint<chargeShopType)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		
		
		
		// These fields are overwritten on every call, so confirmBuy always reflects the most
		// recently shown item.
		confirmBuy.ChargetShopID = chargeShopID;
		confirmBuy.IsGuild = isGuild;
		confirmBuy.IsCopperShop = isCopper;
		Main.gImgManager.RequestOnlineIcon(ImageManager.imagePathOnlineItem, icon+"MSG_COUNTRYWAR_RANKING_BATTLE_PERIOD_RANK_INFO_GUILD_HEADER", iconPopUp);
	}
	/// <summary>
	/// Differs from setPopUpUpgrade only in its thresholds and image request. Here gemValue 1 takes
	/// the gem branch while gemIconPopUp stays hidden, and conValue 1 is skipped entirely.
	/// </summary>
	public void setPopUpNew(bool isGuild, bool isCopper , uint chargeShopID, string titleName, uint gemValue, uint GmoneyValue, uint moneyValue, uint conValue,uint chargeShopType,string icon)
	{
		GmoneyIconPopUp.enabled = GmoneyValue>1;
		moneyIconPopUp.enabled = moneyValue >1;
		gemIconPopUp.enabled =   gemValue >1;
		conIconPopUp.enabled =   conValue >1;
		
		itemNamePopUp.text = titleName;
		
		if(conValue>1)
		{
			gMoneyValuePopUp.text = conValue.ToString();
			
			if(Main.gUserData.currentProperty<conValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(gemValue>0)
		{
			gMoneyValuePopUp.text = gemValue.ToString();	
			
			if(Main.gUserData.resource.gem<gemValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(GmoneyValue>1)
		{
			gMoneyValuePopUp.text = GmoneyValue.ToString();
			
			if(Main.gUserData.resource.rMoney<GmoneyValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(moneyValue>0)
		{
			gMoneyValuePopUp.text = moneyValue.ToString();
			
			if(Main.gUserData.resource.money<moneyValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(chargeShopType>0)
		{
			gMoneyValuePopUp.text = chargeShopType.ToString();
			
			if(Main.gUserData.resource.shopPoint<chargeShopType)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		
		confirmBuy.ChargetShopID = chargeShopID;
		confirmBuy.IsGuild = isGuild;
		confirmBuy.IsCopperShop = isCopper;
		Main.gImgManager.RequestOnlineImage(ImageManager.imagePathOnlineItem, icon+"bar2_on", iconPopUp);
	}
	
	/// <summary>
	/// Returns early while Main.gUserData.isClicked is set. It also returns unless the tween
	/// direction is Toggle, so only a toggled tween closes the guild war setup popup.
	/// </summary>
	public void OnHidePopUp(UITweener tw)
	{
		if(Main.gUserData.isClicked)
			return;
		if(tw.direction!=AnimationOrTween.Direction.Toggle)
			return;
		// The guild war setup window may not exist, so it is checked before use.
		if(Main.gUIManager.kWindowGuildWarSetup!=null)
		{
			Main.gUIManager.kWindowGuildWarSetup.HidePopupGuildCountryWarDef();
		}
	}
	
	/// <summary>
	/// Sets the callback for when the panel's TweenPosition finishes, then refreshes the header and
	/// button labels through the localization table. This requires a TweenPosition on tweenPanel.
	/// </summary>
	private void ResetSettingWithItemLevelLimit()
	{
		tweenPanel.GetComponent<TweenPosition>().onFinished = OnHidePopUpWithItemLevelLimit;
		labelHeader.text = Main.gGlobal.gLocalization.gLanguageCSV.getLanguageString("MSG_GUILD_PAGE_WAR_SETUP_DEFEND_HEADER");
		labelRequestCoinHeader.text = Main.gGlobal.gLocalization.gLanguageCSV.getLanguageText("Char_DisPlayID");
		labelChargeButton.text = Main.gGlobal.gLocalization.gLanguageCSV.getButtonString("formation_Name");
		labelConfirmButton.text = Main.gGlobal.gLocalization.gLanguageCSV.getMessageString("MSG_MAIL_SYSTEM_MSG");
	}
	
	/// <summary>
	/// Sets the same kinds of labels as ResetSettingWithItemLevelLimit, but uses a different finish
	/// callback and different localization getters.
	/// </summary>
	private void ResetSettingCopper()
	{
		tweenPanel.GetComponent<TweenPosition>().onFinished = OnHidePopUpCopper;
		labelHeader.text = Main.gGlobal.gLocalization.gLanguageCSV.getItemString("shopItem200.png");
		labelRequestCoinHeader.text = Main.gGlobal.gLocalization.gLanguageCSV.getLanguageString("Prefab/Effect/WeatherEffect/FogEffect");
		labelChargeButton.text = Main.gGlobal.gLocalization.gLanguageCSV.getItemString("item_MaxLV");
		labelConfirmButton.text = Main.gGlobal.gLocalization.gLanguageCSV.getFormatString("CallFromJS[{0}]");
	}
	/// <summary>
	/// Hiding is handed off entirely to hideScript.
	/// </summary>
	public void OnHidePopup() 
	{
		hideScript.HidePopup();
	}
	
	/// <summary>
	/// Does nothing without a chargeShop. chargeShop.chargeShopType is passed as the shop ID, and
	/// conValue and chargeShopType are both fixed at 1. Since conValue 1 passes setPopUpUpgrade's
	/// conValue&gt;0 test, the price shown is "1", checked against currentProperty.
	/// </summary>
	public void setCopperItemPopUp()
	{
		if(chargeShop == null)
			return;
		setPopUpUpgrade(true,true,chargeShop.chargeShopType,chargeShop.titleName, chargeShop.gemValue,chargeShop.GmoneyValue,chargeShop.moneyValue,1,1,chargeShop.icon);
	}
	
	/// <summary>
	/// Treats any nonzero Gmoney or money value as visible. Price selection follows setPopUpNew's
	/// order and thresholds, but with chargeShopType&gt;1.
	/// </summary>
	public void setPopUpWithItemLevelLimit(bool isGuild, bool isCopper , uint chargeShopID, string titleName, uint gemValue, uint GmoneyValue, uint moneyValue, uint conValue,uint chargeShopType,string icon)
	{
		GmoneyIconPopUp.enabled = GmoneyValue!=0;
		moneyIconPopUp.enabled = moneyValue !=0;
		gemIconPopUp.enabled =   gemValue >1;
		conIconPopUp.enabled =   conValue >1;
		
		itemNamePopUp.text = titleName;
		
		if(conValue>1)
		{
			gMoneyValuePopUp.text = conValue.ToString();
			
			if(Main.gUserData.currentProperty<conValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(gemValue>0)
		{
			gMoneyValuePopUp.text = gemValue.ToString();	
			
			if(Main.gUserData.resource.gem<gemValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(GmoneyValue>1)
		{
			gMoneyValuePopUp.text = GmoneyValue.ToString();
			
			if(Main.gUserData.resource.rMoney<GmoneyValue)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		else if(moneyValue>0)
		{
			gMoneyValuePopUp.text = moneyValue.ToString();
			
			if(Main.gUserData.resource.money<moneyValue)
			{
				gMoneyValuePopUp.color = Color.red;
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;
			}
		}
		else if(chargeShopType>1)
		{
			gMoneyValuePopUp.text = chargeShopType.ToString();
			
			if(Main.gUserData.resource.shopPoint<chargeShopType)
			{
				gMoneyValuePopUp.color = Color.red;				
			}
			else
			{
				gMoneyValuePopUp.color = Color.white;				
			}
		}
		
		confirmBuy.ChargetShopID = chargeShopID;
		confirmBuy.IsGuild = isGuild;
		confirmBuy.IsCopperShop = isCopper;
		
		// The request is made through RequestOnlineTexture, unlike the other variants, with a
		// fixed suffix appended to icon.
		Main.gImgManager.RequestOnlineTexture(ImageManager.imagePathOnlineItem, icon+"ExpProgressUpdate",iconPopUp);
	}
	/// <summary>
	/// Does nothing without a chargeShop. It passes conValue 0 and chargeShopType 1, with
	/// chargeShop.chargeShopType as the shop ID.
	/// </summary>
	public void setItemInventoryPopUp()
	{
		if(chargeShop == null)
			return;
		setPopUpInventory(true,true,chargeShop.chargeShopType,chargeShop.titleName, chargeShop.gemValue,chargeShop.GmoneyValue,chargeShop.moneyValue,0,1,chargeShop.icon);
	}
}
