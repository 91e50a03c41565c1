// An item's row as the card drag and the guild war's build info look it up by id, with its kind.
public class ItemRow
{
	public int kind;
	// The item's picture and name.
	public string imageName = "", name = "";

	// The rows by item id, from the item master data.
	public class Table
	{
		public ItemRow Get(uint id)
		{
			CollectItemMst item = Main.gGlobal.masterData.collectItemMst.findCollectParam(id);
			return item == null ? null : new ItemRow { kind = item.collectType, imageName = item.imageName, name = item.name };
		}

	}
}
