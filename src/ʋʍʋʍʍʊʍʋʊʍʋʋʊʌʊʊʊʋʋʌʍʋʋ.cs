// An item's row as the card drag looks it up by id, with its kind.
public class ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ
{
	public int ʋʊʋʊʊʍʌʌʊʋʌʌʊʍʋʊʌʍʊʋʋʍʊ;
	// The item's picture.
	public string ʍʌʋʌʋʍʌʌʊʌʌʋʍʋʍʋʍʋʊʋʌʊʊ = "";

	// The rows by item id, from the item master data.
	public class Table
	{
		public ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ ʊʊʋʊʊʋʍʍʊʋʋʋʌʋʌʍʋʌʍʋʍʋʌ(uint id)
		{
			CollectItemMst item = Main.gGlobal.masterData.collectItemMst.findCollectParam(id);
			return item == null ? null : new ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ { ʋʊʋʊʊʍʌʌʊʋʌʌʊʍʋʊʌʍʊʋʋʍʊ = item.collectType, ʍʌʋʌʋʍʌʌʊʌʌʋʍʋʍʋʍʋʊʋʌʊʊ = item.imageName };
		}

		public ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ ʍʊʍʊʊʍʋʌʌʊʋʌʊʊʋʌʍʋʊʋʊʋʋ(uint id) { return ʊʊʋʊʊʋʍʍʊʋʋʋʌʋʌʍʋʌʍʋʍʋʌ(id); }
		public ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ ʌʌʍʊʌʍʍʋʌʊʍʊʊʊʌʍʍʊʌʋʊʍʍ(uint id) { return ʊʊʋʊʊʋʍʍʊʋʋʋʌʋʌʍʋʌʍʋʍʋʌ(id); }
		public ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ ʌʊʌʊʊʋʌʊʌʋʍʍʊʋʍʊʊʍʊʋʍʊʊ(uint id) { return ʊʊʋʊʊʋʍʍʊʋʋʋʌʋʌʍʋʌʍʋʍʋʌ(id); }
	}
}
