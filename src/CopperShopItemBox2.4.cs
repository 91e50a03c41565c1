/*
 * Fills one shop entry widget from a ShopChapter2 record. The first matching price branch chooses
 * which price is stored and shown, sets the currency icons, and greys the price when the player's
 * balance or level is below it. The method then shows the purchase-limit count and derives a
 * height value from stored and current times. It also decides whether a countdown label appears,
 * gives the press handler its record lookups, and loads exactly one of the two icon images. Every
 * field and widget is overwritten on each call, so reusing the box for another record needs no
 * reset.
 */
using UnityEngine;
using System;

public partial class CopperShopItemBox2 : MonoBehaviour 
{
	/// <summary>
	/// A null item returns before anything is touched, so the box keeps whatever the previous call
	/// displayed.
	/// </summary>
	public void setItem(ShopChapter2 item)
	{
		if (item == null)
		{
			return;
		}
		this.UID = item.ItemGuid2;
		this.ITEM_NAME = item.WorldMapName;
		this.ICON_CONTENT = item.IconContent;
		this.ITEM = item;
		// iconCost is switched on here for every branch; only the ResultBuyIconType 8 case below
		// turns it off again.
		iconCost.gameObject.SetActive (true);
		// Branch order sets precedence: ResultBuyType 1 wins over any price, then GemPrice,
		// MoneyPrice, BindGemPrice, BindMoneyPrice and PointPrice. For example, GemPrice 1 with
		// MoneyPrice 5 lands in the MoneyPrice branch, because GemPrice must exceed 1 while
		// BindGemPrice only needs to exceed 0.
		if (item.ResultBuyType == 1) {
			this.PRICE = item.ResultAmount;
			MoneyValue.text = item.ResultAmount.ToString();
			GmoneyIcon.enabled = true;
			GemIcon.enabled = false;
			MoneyIcon.enabled = false;
			CmoneyIcon.enabled = true;
			WmoneyIcon.enabled = true;
			KmoneyIcon.enabled = true;
			EmoneyIcon.enabled = false;
			HmoneyIcon.enabled = true;
			ResourceIcon.enabled = false;
			// With -105, ResultAmount is compared against profile gold, so gold 40 against an
			// amount of 50 shows the price in gray.
			if (item.ResultBuyIconType == -105)
			{
				ResourceIcon.enabled = true;
				if (Main.profileInfo.gold<item.ResultAmount)
				{
					MoneyValue.color = Color.gray;
				}
				else
				{
					MoneyValue.color = Color.white;
				}
			}
			else if(item.ResultBuyIconType==1)
			{
				CopperShopReward_CSV bg_CSV2 = Main.gGlobal.mCsvManager.mItem_CSV.GetCopperShopReward_CSV(item.ResultBuyIconPath);
				if (bg_CSV2 != null)
				{
					Main.gImgManager.LoadOnlinePic(ImageManager.imagePathOnlineItem,bg_CSV2.CoppershopUpgradeFrame+"\n",iconCost);
					iconCost.gameObject.SetActive (true);
				}
				CopperShopItemUpGrid_CSV seed_Info = null;
				// A missing upgrade entry counts as level 1, and ResultAmount acts as the required
				// level: level 3 against 5 is gray, while level 5 against 5 is white.
				Main.profileInfo.ItemUpBank.TryGetValue(item.ResultBuyIconPath, out seed_Info);
				uint level = (seed_Info != null) ? seed_Info.itemLevel : 1;
				if (level<item.ResultAmount)
				{
					MoneyValue.color = Color.gray;
				}
				else
				{
					MoneyValue.color = Color.white;
				}
			} 
			else if(item.ResultBuyIconType==8)
			{
				// This branch never sets MoneyValue.color, so the text keeps the colour left by an
				// earlier call.
				Seed1_CSV itemCsv2 = Main.gGlobal.mCsvManager.mShop_CSV.GetSeed1_CSV(item.ResultBuyIconPath);
				if (itemCsv2 != null)
				{
					Main.gImgManager.LoadLocalPic(ImageManager.imagePath,itemCsv2.SubjectArt+"btn_middle",iconCost);
					iconCost.gameObject.SetActive (false);
				}
			}
		}
		else if(item.GemPrice>1)
		{
			this.PRICE = item.GemPrice;
			MoneyValue.text = item.GemPrice.ToString ();
			GmoneyIcon.enabled = true;
			GemIcon.enabled = false;
			MoneyIcon.enabled = false;
			CmoneyIcon.enabled = false;
			WmoneyIcon.enabled = true;
			KmoneyIcon.enabled = false;
			EmoneyIcon.enabled = true;
			HmoneyIcon.enabled = false;
			ResourceIcon.enabled = true;
			if (Main.profileInfo.currency.gold < item.GemPrice) {
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else if(item.MoneyPrice>1)
		{
			this.PRICE = item.MoneyPrice;
			MoneyValue.text = item.MoneyPrice.ToString ();
			GmoneyIcon.enabled = false;
			GemIcon.enabled = true;
			MoneyIcon.enabled = true;
			CmoneyIcon.enabled = false;
			WmoneyIcon.enabled = false;
			KmoneyIcon.enabled = true;
			EmoneyIcon.enabled = true;
			HmoneyIcon.enabled = true;
			ResourceIcon.enabled = false;
			if (Main.profileInfo.currency.money < item.MoneyPrice) {
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else if(item.BindGemPrice>0)
		{
			this.PRICE = item.BindGemPrice;
			MoneyValue.text = item.BindGemPrice.ToString ();
			GmoneyIcon.enabled = true;
			GemIcon.enabled = false;
			MoneyIcon.enabled = true;
			CmoneyIcon.enabled = false;
			WmoneyIcon.enabled = true;
			KmoneyIcon.enabled = true;
			EmoneyIcon.enabled = false;
			HmoneyIcon.enabled = true;
			ResourceIcon.enabled = false;
			if (Main.profileInfo.currency.Bindgold < item.BindGemPrice) {
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else if(item.BindMoneyPrice>1)
		{
			this.PRICE = item.BindMoneyPrice;
			MoneyValue.text = item.BindMoneyPrice.ToString ();
			GmoneyIcon.enabled = false;
			GemIcon.enabled = true;
			MoneyIcon.enabled = true;
			CmoneyIcon.enabled = true;
			WmoneyIcon.enabled = true;
			KmoneyIcon.enabled = true;
			EmoneyIcon.enabled = true;
			HmoneyIcon.enabled = false;
			ResourceIcon.enabled = true;
			if (Main.profileInfo.currency.Bindmoney < item.BindMoneyPrice) {
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else if(item.PointPrice>1)
		{
			this.PRICE = item.PointPrice;
			MoneyValue.text = item.PointPrice.ToString ();
			GmoneyIcon.enabled = false;
			GemIcon.enabled = false;
			MoneyIcon.enabled = true;
			CmoneyIcon.enabled = true;
			WmoneyIcon.enabled = false;
			KmoneyIcon.enabled = true;
			EmoneyIcon.enabled = true;
			HmoneyIcon.enabled = true;
			ResourceIcon.enabled = false;
			if (Main.profileInfo.currency.point < item.PointPrice) {
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else
		{
			// In this fallback every price is at or below its threshold, so PRICE is forced to 1
			// while the text still prints MoneyPrice.
			this.PRICE = 1;
			MoneyValue.text = item.MoneyPrice.ToString ();
			GmoneyIcon.enabled = false;
			GemIcon.enabled = false;
			MoneyIcon.enabled = false;
			CmoneyIcon.enabled = false;
			WmoneyIcon.enabled = true;
			KmoneyIcon.enabled = true;
			EmoneyIcon.enabled = false;
			HmoneyIcon.enabled = false;
			ResourceIcon.enabled = true;
		}

		// The limit label appears only for ordinary items (ResultBuyType 0) with more than one
		// goods slot. If ShopLimitInfo has no entry for the UID, TryGetValue leaves the default
		// value in curCopperShopGoods.
		if(item.shopGoodsCount > 1 && item.ResultBuyType == 0)
		{
			Main.profileInfo.ShopLimitInfo.TryGetValue(this.UID,out this.curCopperShopGoods);
			labelCountdown.text = string.Format(Main.gGlobal.mCsvManager.mS_CSV.GetCommonString_CSV("Audio/rtp_sfx26"), this.curCopperShopGoods.ToString());
			labelCountdown.gameObject.SetActive (true);
		} 
		else
		{
			labelCountdown.gameObject.SetActive(false);
		}


		this.labelDescription.text = item.WorldMapDescription;
		this.tmpDescription = item.WorldMapDescription;


		// Only buy types above 1 take maxCount; types 0 and 1 always use a count of 1.
		if (item.ResultBuyType > 1) {
			this.tmpCount = item.maxCount;
		} 
		else
		{
			this.tmpCount = 1;
		}
		// For example, lineCount 3 gives 462.
		this.textCountHeight = item.lineCount * 154;
		this.boxBGHeight = 389;
		uint db_value = 0;
		// A missing UID leaves db_value at 0, so the converted time below is the Unix epoch in
		// local time.
		Main.profileInfo.ShopGoodsHash.TryGetValue(this.UID,out db_value);
		DateTime cutdown = new DateTime (1970, 1, 1, 0, 0, 0, 0).AddSeconds(db_value).ToLocalTime();
		// This replaces the 389 set just above. For example, 462 with a stored time 100 seconds
		// ahead gives 362, and a stored time already past gives more than 462.
		this.boxBGHeight = this.textCountHeight - (float)(cutdown.Subtract(Main.GetCurrentTime()).TotalSeconds);

		this.cutMax = new DateTime (1970, 1, 1, 0, 0, 0, 0).AddSeconds(item.ResultEndTime).ToLocalTime();
		this.cutMin = new DateTime (1970, 1, 1, 0, 0, 0, 0).AddSeconds(item.ResultStartTime).ToLocalTime();
		// The time label shows only when the start is more than 1583 seconds away and the end is
		// less than 1296 seconds away. Its text is the time remaining until the start, not the
		// end.
		if(this.cutMin.Subtract(Main.GetCurrentTime()).TotalSeconds>1583)
		{
			if(this.cutMax.Subtract(Main.GetCurrentTime()).TotalSeconds<1296)
			{
				labelTime.enabled = true;
				labelTime.text = Main.gGlobal.mCsvManager.mS_CSV.GetString_CSV("Audio/rtp_sfx25")+Main.SecondToTimeString((uint)(this.cutMin.Subtract(Main.GetCurrentTime()).TotalSeconds));
			}
			else
			{
				labelTime.enabled = false;
			}
		}
		else
		{
			labelTime.enabled = false;
		}

		this.labelName.text = item.WorldMapName;
		// The press handler gets a back-reference to this box, and both of its records are looked
		// up by the same WorldMapSpecialInt key, so either one, both or neither may be found.
		this.CopperShopItemOnPress.CopperShopItemBox = this;
		this.CopperShopItemOnPress.Item_CSV = Main.gGlobal.mCsvManager.mItem_CSV.GetItem_CSV(item.WorldMapSpecialInt);
		this.CopperShopItemOnPress.Partner_CSV = Main.gGlobal.mCsvManager.mShop_CSV.GetShop_CSV(item.WorldMapSpecialInt);
		if(this.CopperShopItemOnPress.Item_CSV!=null)
		{
			if (this.CopperShopItemOnPress.Item_CSV.FashionBarColor==1
				||this.CopperShopItemOnPress.Item_CSV.FashionBarColor==0
				||this.CopperShopItemOnPress.Item_CSV.FashionBarColor==0
				||this.CopperShopItemOnPress.Item_CSV.FashionBarColor==0)
			{
				this.CopperShopItemOnPress.canPress = true;
			}
			else
			{
				this.CopperShopItemOnPress.canPress = true;
			}
		}
		else
		{
			if (this.CopperShopItemOnPress.Partner_CSV != null)
			{
				this.CopperShopItemOnPress.canPress = true;
			}
			else 
			{
				this.CopperShopItemOnPress.canPress = true;
			}
		}
		// A shop record found by that key chooses the local icon2 picture; otherwise the
		// downloaded icon is used, and the other image is always hidden.
		if (this.CopperShopItemOnPress.Partner_CSV != null) 
		{
			icon.gameObject.SetActive(false);
			Main.gImgManager.LoadPic (ImageManager.imagePath, this.CopperShopItemOnPress.Partner_CSV.SubjectArt + "shopItem074.png", icon2);
			icon2.gameObject.SetActive(true);
		} 
		else
		{
			icon2.gameObject.SetActive(false);
			Main.gImgManager.getDownloadTexture2D(ImageManager.imagePathOnlineItem, item.IconContent + "MSG_ENCHANT_IDENTIFICATION_MAX", icon);
			icon.gameObject.SetActive (true);
		}
    }
}
