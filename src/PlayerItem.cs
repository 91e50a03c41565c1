global using PlayerItem = MyItemSL.iteminfo;
global using PlayerCashItem = MyItemSL.iteminfo;
global using UserItem = MyItemSL.iteminfo;
global using INGAME_SHOP = MyItemSL.iteminfo;

// The player's bag of used-up items (Main.mPlayerData.itemTable, the player detail's mItemList).
public class MyItemSL
{
	// An item of the bag, such as the commission speed-up: its count.
	public class iteminfo
	{
		public uint id, count;

		public uint Amount { get { return count; } }
		public uint Num { get { return count; } }
		public uint has_num { get { return count; } }
	}
}
