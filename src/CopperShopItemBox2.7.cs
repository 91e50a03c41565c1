/*
 * Fills one shop item box from a MyShopInfo record and leaves it ready to be pressed. SetData
 * picks one price source using a fixed order of checks. Each source sets the shown price, switches
 * a set of currency icons on or off, and greys the price when the hero's balance for that source
 * is below it. It then fills the countdown, description, timing and name fields. Last, it points
 * CopperShopItemOnPress at this box and at the item or partner rows for the item, which decide
 * whether it can be pressed and which icon is shown. It reads hero state from Main.myHero and
 * lookup tables from Main.gGlobal.csvManager.
 */
using System;
using UnityEngine;

public partial class CopperShopItemBox2 : MonoBehaviour
{
	public void SetData(MyShopInfo myShopInfo)
	{
		// A null record returns before anything is written, so the box keeps whatever an earlier
		// call showed.
		if (myShopInfo == null)
		{
			return;
		}
		key = myShopInfo.key;
		value1 = myShopInfo.itemName;
		value2 = myShopInfo.iconName;
		myMyShopInfo = myShopInfo;
		((Component)iconCost).gameObject.SetActive(false);
		// The order of checks sets the priority: purchasePriceType 0 wins, and after that the
		// first cost field above 1 wins (guildPointCost needs only above 0). For example,
		// chickenCost 1 with copperCost 50 takes the copper path, because 1 fails the chicken
		// test.
		if (myShopInfo.purchasePriceType == 0)
		{
			vValue = myShopInfo.purchasePlayerValue;
			MoneyValue.text = myShopInfo.purchasePlayerValue.ToString();
			((Behaviour)GmoneyIcon).enabled = true;
			((Behaviour)GemIcon).enabled = false;
			((Behaviour)MoneyIcon).enabled = false;
			((Behaviour)CmoneyIcon).enabled = true;
			((Behaviour)WmoneyIcon).enabled = true;
			((Behaviour)KmoneyIcon).enabled = false;
			((Behaviour)EmoneyIcon).enabled = true;
			((Behaviour)HmoneyIcon).enabled = true;
			((Behaviour)ResourceIcon).enabled = true;
			// Only OpenLevel 92 and 1 set the price colour on this path. OpenLevel 0 and any other
			// value keep the colour from the previous call.
			if (myShopInfo.OpenLevel == 92)
			{
				((Behaviour)ResourceIcon).enabled = false;
				if (Main.myHero.awakenPoint < myShopInfo.purchasePlayerValue)
				{
					MoneyValue.color = Color.gray;
				}
				else
				{
					MoneyValue.color = Color.white;
				}
			}
			else if (myShopInfo.OpenLevel == 1)
			{
				RankData rankData = Main.gGlobal.csvManager.itemTable.GetCostItem(myShopInfo.spEquipPointItemId);
				if (rankData != null)
				{
					Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, rankData.Icon + "south", iconCost);
					((Component)iconCost).gameObject.SetActive(true);
				}
				GuildPointCost value = null;
				// When rankIdToGuildPoint has no entry, value stays null and num becomes 0, so any
				// price above zero is greyed.
				Main.myHero.rankIdToGuildPoint.TryGetValue(myShopInfo.spEquipPointItemId, out value);
				uint num = ((value == null) ? 0u : value.rankPt);
				if (num < myShopInfo.purchasePlayerValue)
				{
					MoneyValue.color = Color.gray;
				}
				else
				{
					MoneyValue.color = Color.white;
				}
			}
			else if (myShopInfo.OpenLevel == 0)
			{
				// This path only loads the partner cost icon into iconCost and leaves
				// MoneyValue.color unchanged.
				PartnerData partnerData = Main.gGlobal.csvManager.partnerTable.GetCostPartner(myShopInfo.spEquipPointItemId);
				if (partnerData != null)
				{
					Main.gImgManager.LoadIcon(ImageManager.imagePath, partnerData.iconPath + ".png", iconCost);
					((Component)iconCost).gameObject.SetActive(true);
				}
			}
		}
		else if (myShopInfo.chickenCost > 1)
		{
			vValue = myShopInfo.chickenCost;
			MoneyValue.text = myShopInfo.chickenCost.ToString();
			((Behaviour)GmoneyIcon).enabled = false;
			((Behaviour)GemIcon).enabled = false;
			((Behaviour)MoneyIcon).enabled = true;
			((Behaviour)CmoneyIcon).enabled = false;
			((Behaviour)WmoneyIcon).enabled = true;
			((Behaviour)KmoneyIcon).enabled = true;
			((Behaviour)EmoneyIcon).enabled = true;
			((Behaviour)HmoneyIcon).enabled = false;
			((Behaviour)ResourceIcon).enabled = false;
			// A balance equal to the cost counts as affordable, so the price stays white. The
			// copper, point, guild and arena paths below use the same test.
			if (Main.myHero.myMainRoleData.chicken < myShopInfo.chickenCost)
			{
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else if (myShopInfo.copperCost > 1)
		{
			vValue = myShopInfo.copperCost;
			MoneyValue.text = myShopInfo.copperCost.ToString();
			((Behaviour)GmoneyIcon).enabled = false;
			((Behaviour)GemIcon).enabled = true;
			((Behaviour)MoneyIcon).enabled = true;
			((Behaviour)CmoneyIcon).enabled = false;
			((Behaviour)WmoneyIcon).enabled = false;
			((Behaviour)KmoneyIcon).enabled = true;
			((Behaviour)EmoneyIcon).enabled = true;
			((Behaviour)HmoneyIcon).enabled = false;
			((Behaviour)ResourceIcon).enabled = true;
			if (Main.myHero.myMainRoleData.copper < myShopInfo.copperCost)
			{
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else if (myShopInfo.pointCost > 1)
		{
			vValue = myShopInfo.pointCost;
			MoneyValue.text = myShopInfo.pointCost.ToString();
			((Behaviour)GmoneyIcon).enabled = false;
			((Behaviour)GemIcon).enabled = true;
			((Behaviour)MoneyIcon).enabled = true;
			((Behaviour)CmoneyIcon).enabled = true;
			((Behaviour)WmoneyIcon).enabled = true;
			((Behaviour)KmoneyIcon).enabled = false;
			((Behaviour)EmoneyIcon).enabled = false;
			((Behaviour)HmoneyIcon).enabled = false;
			((Behaviour)ResourceIcon).enabled = false;
			if (Main.myHero.myMainRoleData.rankPt < myShopInfo.pointCost)
			{
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else if (myShopInfo.guildPointCost > 0)
		{
			vValue = myShopInfo.guildPointCost;
			MoneyValue.text = myShopInfo.guildPointCost.ToString();
			((Behaviour)GmoneyIcon).enabled = true;
			((Behaviour)GemIcon).enabled = true;
			((Behaviour)MoneyIcon).enabled = false;
			((Behaviour)CmoneyIcon).enabled = true;
			((Behaviour)WmoneyIcon).enabled = true;
			((Behaviour)KmoneyIcon).enabled = true;
			((Behaviour)EmoneyIcon).enabled = true;
			((Behaviour)HmoneyIcon).enabled = false;
			((Behaviour)ResourceIcon).enabled = false;
			if (Main.myHero.myMainRoleData.guildPoint < myShopInfo.guildPointCost)
			{
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else if (myShopInfo.arenaPointCost > 1)
		{
			vValue = myShopInfo.arenaPointCost;
			MoneyValue.text = myShopInfo.arenaPointCost.ToString();
			((Behaviour)GmoneyIcon).enabled = false;
			((Behaviour)GemIcon).enabled = false;
			((Behaviour)MoneyIcon).enabled = false;
			((Behaviour)CmoneyIcon).enabled = true;
			((Behaviour)WmoneyIcon).enabled = true;
			((Behaviour)KmoneyIcon).enabled = false;
			((Behaviour)EmoneyIcon).enabled = true;
			((Behaviour)HmoneyIcon).enabled = true;
			((Behaviour)ResourceIcon).enabled = true;
			if (Main.myHero.myMainRoleData.arenaPoint < myShopInfo.arenaPointCost)
			{
				MoneyValue.color = Color.gray;
			}
			else
			{
				MoneyValue.color = Color.white;
			}
		}
		else
		{
			// In the fallback, vValue is fixed at 1 and the text shows copperCost, which here is 1
			// or less. The colour is not reset, so it keeps the value from the previous call.
			vValue = 1u;
			MoneyValue.text = myShopInfo.copperCost.ToString();
			((Behaviour)GmoneyIcon).enabled = true;
			((Behaviour)GemIcon).enabled = true;
			((Behaviour)MoneyIcon).enabled = false;
			((Behaviour)CmoneyIcon).enabled = false;
			((Behaviour)WmoneyIcon).enabled = false;
			((Behaviour)KmoneyIcon).enabled = true;
			((Behaviour)EmoneyIcon).enabled = false;
			((Behaviour)HmoneyIcon).enabled = true;
			((Behaviour)ResourceIcon).enabled = false;
		}
		// The label shows only on the first path. A key missing from countdownTable leaves
		// countdownOn at its type's default.
		if (myShopInfo.leftCount > 0 && myShopInfo.purchasePriceType == 0)
		{
			// countdownOn is a field, so the value read here stays on the box after this call.
			Main.myHero.countdownTable.TryGetValue(key, out countdownOn);
			labelCountdown.text = string.Format(Main.gGlobal.csvManager.textTable.GetFormat("OnKey"), countdownOn.ToString());
			((Component)labelCountdown).gameObject.SetActive(true);
		}
		else
		{
			((Component)labelCountdown).gameObject.SetActive(false);
		}
		labelDescription.text = myShopInfo.descriptionInfo;
		descriptionInfo = myShopInfo.descriptionInfo;
		// time takes actMinLevel only for positive price types and is 0 otherwise.
		if (myShopInfo.purchasePriceType > 0)
		{
			time = myShopInfo.actMinLevel;
		}
		else
		{
			time = 0u;
		}
		endTime = myShopInfo.serverNow * 4294967209u;
		length = 1532f;
		uint purchaseSeconds = 0u;
		// A key missing from purchaseTimes leaves purchaseSeconds at 0, so purchaseTime becomes
		// the Unix epoch in local time. The subtraction on the next line then gives a large
		// negative number of seconds, and subtracting that makes length larger than endTime.
		Main.myHero.purchaseTimes.TryGetValue(myShopInfo.key, out purchaseSeconds);
		// This turns Unix seconds into local time. clientSaleLastDate and serverCurTime are
		// converted the same way below.
		System.DateTime purchaseTime = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(purchaseSeconds).ToLocalTime();
		length = (float)endTime - (float)purchaseTime.Subtract(Main.CurrentDateTime()).TotalSeconds;
		UNBIND_TRADE_TIME = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(myShopInfo.clientSaleLastDate).ToLocalTime();
		SERVER_TIME = new System.DateTime(1970, 1, 1, 0, 0, 0, 0).AddSeconds(myShopInfo.serverCurTime).ToLocalTime();
		// The condition measures SERVER_TIME against Main.GetServerNow(), but the label text
		// measures it against Main.CurrentDateTime(). Both parts of the condition must hold for
		// the label to show.
		if (SERVER_TIME.Subtract(Main.GetServerNow()).TotalSeconds > 1307d && UNBIND_TRADE_TIME.Subtract(Main.CurrentDateTime()).TotalSeconds < 1657d)
		{
			((Behaviour)labelTime).enabled = true;
			labelTime.text = Main.gGlobal.csvManager.textTable.GetString("button_disable") + Main.FormatTime((uint)SERVER_TIME.Subtract(Main.CurrentDateTime()).TotalSeconds);
		}
		else
		{
			((Behaviour)labelTime).enabled = false;
		}
		labelName.text = myShopInfo.itemName;
		// The press handler gets this box plus the item-table and partner-table rows for itemId.
		// Either row may be null.
		CopperShopItemOnPress.CopperShopItemBox = this;
		CopperShopItemOnPress.Item_CSV = Main.gGlobal.csvManager.itemTable.GetItem(myShopInfo.itemId);
		CopperShopItemOnPress.Partner_CSV = Main.gGlobal.csvManager.partnerTable.GetPartner(myShopInfo.itemId);
		if (CopperShopItemOnPress.Item_CSV != null)
		{
			// Only item rows with itemType 0, 1 or 2 make the box pressable. Partner-only ids and
			// ids found in neither table set canPress to false.
			if (CopperShopItemOnPress.Item_CSV.itemType == 0 || CopperShopItemOnPress.Item_CSV.itemType == 2 || CopperShopItemOnPress.Item_CSV.itemType == 0 || CopperShopItemOnPress.Item_CSV.itemType == 1)
			{
				CopperShopItemOnPress.canPress = true;
			}
			else
			{
				CopperShopItemOnPress.canPress = false;
			}
		}
		else if (CopperShopItemOnPress.Partner_CSV != null)
		{
			CopperShopItemOnPress.canPress = false;
		}
		else
		{
			CopperShopItemOnPress.canPress = false;
		}
		// A partner row takes priority over an item row for the icon. Exactly one of icon and
		// icon2 is left active: the partner head icon goes into icon2, otherwise the item icon
		// goes into icon.
		if (CopperShopItemOnPress.Partner_CSV != null)
		{
			((Component)icon).gameObject.SetActive(false);
			Main.gImgManager.LoadHeadIcon(ImageManager.imagePath, CopperShopItemOnPress.Partner_CSV.iconPath + "MSG_GUILD_PAGE_WAR_PEACE_BUTTON_HEADER", icon2);
			((Component)icon2).gameObject.SetActive(true);
		}
		else
		{
			((Component)icon2).gameObject.SetActive(false);
			Main.gImgManager.LoadItemIcon(ImageManager.imagePathOnlineItem, myShopInfo.iconName + "Prefab/Effect/effect014_Item_Enchant", icon);
			((Component)icon).gameObject.SetActive(true);
		}
	}
}
