// An item's row as the card drag looks it up by id, with its kind.
public class ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ
{
	public int ʋʊʋʊʊʍʌʌʊʋʌʌʊʍʋʊʌʍʊʋʋʍʊ;

	// The rows by item id, from the item master data.
	public class Table
	{
		public ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ ʊʊʋʊʊʋʍʍʊʋʋʋʌʋʌʍʋʌʍʋʍʋʌ(uint id)
		{
			CollectItemMst item = Main.gGlobal.masterData.collectItemMst.findCollectParam(id);
			return item == null ? null : new ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ { ʋʊʋʊʊʍʌʌʊʋʌʌʊʍʋʊʌʍʊʋʋʍʊ = item.collectType };
		}

		public ʋʍʋʍʍʊʍʋʊʍʋʋʊʌʊʊʊʋʋʌʍʋʋ ʍʊʍʊʊʍʋʌʌʊʋʌʊʊʋʌʍʋʊʋʊʋʋ(uint id) { return ʊʊʋʊʊʋʍʍʊʋʋʋʌʋʌʍʋʌʍʋʍʋʌ(id); }
	}
}
