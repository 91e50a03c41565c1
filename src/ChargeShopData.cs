global using CopperShopItem = ChargeShopData;
global using CopperShop = ChargeShopData;
global using ShopCash = ChargeShopData;
global using ChargeShopItem = ChargeShopData;
global using CopperShopTableItem = ChargeShopData;

// A row of the shop, as the server sends it: the item it sells (and how many), its name, icon and
// description, its price and what it is paid in (costType -111 gold, 1 an item of the bag, 0 real
// money), how many the player may buy (0 for no limit) and has bought, and when its sale ends (0
// for never). The shop screens read it under their own names.
public class ChargeShopData
{
	public uint id, itemId, price, itemNum = 1, costItemId, limit, bought, saleEnd;
	// A guild war shop row's tab (6 to 8), and the war popup's names for it and the row's id.
	public uint typeID;
	public uint page { get { return typeID; } }
	public uint Category { get { return typeID; } }
	public uint uniqueID { get { return id; } }
	public uint ItemId { get { return id; } }
	public int costType = -111;
	public string name = "", icon = "", description = "";

	// The copper shop's tile.
	public uint target_id { get { return id; } }
	public string item_name { get { return name; } }
	public string icon_name { get { return icon; } }
	public uint costKindID;
	public uint buy_cost { get { return price; } }
	public uint buy_cost_id { get { return costItemId; } }
	public uint certificate_count, global_honor, soul_point, kizuna_point, krau_point, limit_stamp, limit_begin_date;
	public uint limit_count { get { return limit; } }
	public uint buy_limit { get { return limit; } }
	public uint limit_end_date { get { return saleEnd; } }
	public uint item_id { get { return itemId; } }
	// The copper shop's buy popup: the price in gold or in the coin item.
	public uint shopID { get { return id; } }
	public string itemName { get { return name; } }
	public uint moneyPrice { get { return costType == -111 ? price : 0; } }
	public uint money2Price { get { return costType == 1 ? price : 0; } }
	public uint extraValue;
	public string iconName { get { return icon; } }
	// The charge shop's card: its price in gold (Gmoney) or real money (charge), what it gives.
	public string desc { get { return description; } }
	public uint Gmoney { get { return costType == -111 ? price : 0; } }
	public uint charge { get { return costType == 0 ? price : 0; } }
	public uint gMoney { get { return price; } }
	public int chargeType { get { return costType == 0 ? 1 : 0; } }
	public uint itemKind { get { return itemId; } }
	public uint InItemID { get { return itemId; } }
	public uint max_num { get { return limit; } }
	public uint presentNum, itemGetPoint;
	public string presentIndex = "", ItemInfomationURL = "";
	public string imagePath { get { return icon; } }
	// The market popup's row.
	public uint chargeShopID { get { return id; } }
	public uint requestGold { get { return Gmoney; } }
	public uint requestMoney { get { return charge; } }
	public uint requestGmoney;
	// The copper shop panel's detail.
	public uint CurrencyCost { get { return moneyPrice; } }
	public uint CurrencyCostWoody { get { return money2Price; } }
	public uint ItemNum { get { return itemNum; } }
}
