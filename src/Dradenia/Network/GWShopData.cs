/*
 * These global aliases reach the whole program: MsgSaleItemData, MessageList and one more name
 * mean GWShopData, six names mean ChargeShopData, and two map screen types. GWShopData wraps one
 * list, and its six accessors are three pairs of names for its count and its item at an index.
 */
global using MsgSaleItemData = Dradenia.Network.GWShopData;
global using MessageList = Dradenia.Network.GWShopData;
global using ʊʍʊʌʋʍʌʍʊʊʊʋʌʋʌʊʌʋʍʌʋʍʌ = Dradenia.Network.GWShopData;
global using GWGoods = ChargeShopData;
global using MsgSaleItemData_ItemData = ChargeShopData;
global using ShopItemInfo = ChargeShopData;
global using ʌʊʋʍʌʊʋʍʊʍʊʌʌʊʌʊʍʊʌʋʌʋʍ = ChargeShopData;
global using OnlineShopInfo = ChargeShopData;
global using ʊʊʌʍʋʋʋʌʋʊʋʊʋʍʊʍʋʍʍʋʌʊʍ = ChargeShopData;
global using CopperShopItemOnPress = CopperShopItemBox2.OnPress;
global using PageGuildBBS = PageGuildWarMsg;
using System.Collections.Generic;

namespace Dradenia.Network
{
	// The guild war shop's goods, as the server sends them: one shop row each.
	public class GWShopData
	{
		public List<ChargeShopData> goods = new List<ChargeShopData>();

		public int GetProductCount() { return goods.Count; }
		/// <summary>
		/// Index must run from 0 to Count minus 1, else the List indexer throws
		/// ArgumentOutOfRangeException; the same holds for GetItem and Get.
		/// </summary>
		public ChargeShopData GetProduct(int index) { return goods[index]; }
		public int GetItemCount() { return goods.Count; }
		public ChargeShopData GetItem(int index) { return goods[index]; }
		public int Count() { return goods.Count; }
		public ChargeShopData Get(int index) { return goods[index]; }
	}
}
