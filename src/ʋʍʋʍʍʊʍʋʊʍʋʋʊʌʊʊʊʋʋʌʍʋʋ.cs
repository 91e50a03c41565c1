// An item's row as the card drag and the guild war's build info look it up by id, with its kind.
public class ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ
{
	public int ʋʊʋʊʊʍʌʌʊʋʌʌʊʍʋʊʌʍʊʋʋʍʊ;
	// The item's picture and name.
	public string ʍʌʋʌʋʍʌʌʊʌʌʋʍʋʍʋʍʋʊʋʌʊʊ = "", ʌʋʍʊʋʋʍʋʍʊʍʊʊʊʋʋʌʍʌʍʌʌʌ = "";

	// The rows by item id, from the item master data.
	public class Table
	{
		public ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ ʊʊʋʊʊʋʍʍʊʋʋʋʌʋʌʍʋʌʍʋʍʋʌ(uint id)
		{
			CollectItemMst item = Main.gGlobal.masterData.collectItemMst.findCollectParam(id);
			return item == null ? null : new ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ { ʋʊʋʊʊʍʌʌʊʋʌʌʊʍʋʊʌʍʊʋʋʍʊ = item.collectType, ʍʌʋʌʋʍʌʌʊʌʌʋʍʋʍʋʍʋʊʋʌʊʊ = item.imageName, ʌʋʍʊʋʋʍʋʍʊʍʊʊʊʋʋʌʍʌʍʌʌʌ = item.name };
		}

	}
}
