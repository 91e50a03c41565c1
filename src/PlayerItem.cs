global using PlayerItem = MyItemSL.iteminfo;
global using PlayerCashItem = MyItemSL.iteminfo;
global using UserItem = MyItemSL.iteminfo;
global using INGAME_SHOP = MyItemSL.iteminfo;
global using ItemInfo = MyItemSL.iteminfo;
global using ItemUse = MyItemSL.iteminfo;
global using InventoryItem = MyItemSL.iteminfo;
global using ECustomerSecretItem = MyItemSL.iteminfo;
global using ExchangeItem = MyItemSL.iteminfo;
global using PropertyInfo = MyItemSL.iteminfo;
global using GuildItem = MyItemSL.iteminfo;
global using CoinASset = MyItemSL.iteminfo;

// The player's bag of used-up items (Main.mPlayerData.itemTable, the player detail's mItemList).
public class MyItemSL
{
	// An item of the bag, such as the commission speed-up: its count, and the bag and slot that
	// hold it (bag 1, slot 7 for the guild war's town items).
	public class iteminfo
	{
		public uint id, count, bagType, slotType;

		public uint uid { get { return id; } }
		public uint itemId { get { return id; } }
		public uint ItemID { get { return id; } }
		public uint ItemIdx { get { return id; } }
		public uint m_CurrentValue { get { return count; } }
		public uint ExchangeRemain { get { return count; } }
		public uint Count { get { return count; } }
		public uint Value { get { return count; } }
		public uint _nLeftCount { get { return count; } }
		public uint inventory_item_num { get { return count; } }
		// As a town item in use: its state, and the rank and stats that its detail shows.
		public uint State, guildWarRank, Attack, Defense, Hp;
		public string gUI_SKILLINFO_CSV = "";

		public uint Amount { get { return count; } }
		public uint Num { get { return count; } }
		public uint has_num { get { return count; } }
	}
}
