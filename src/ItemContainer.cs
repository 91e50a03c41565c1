// The player's bag as a list: the items of Main.mPlayerData.itemTable, one at an index.
public class ItemContainer
{
	public int GetCount()
	{
		return Main.mPlayerData.itemTable.Count;
	}

	public ItemInfo GetItem(int index)
	{
		return new System.Collections.Generic.List<ItemInfo>(Main.mPlayerData.itemTable.Values)[index];
	}
}
