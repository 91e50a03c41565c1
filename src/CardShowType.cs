global using ʋʊʌʊʋʊʍʍʋʋʌʍʋʊʌʊʍʌʌʍʋʌʌ = CardShowType;
global using STORAGE_SHOW_TYPE = CardShowType;

// Which cards the list shows: 0 partners and items, 1 and 2 items, 3 and 4 partners.
public enum CardShowType
{
	SHOW_TYPE_ALL = 0,
	SHOW_TYPE_ITEM_ALL = 1,
	SHOW_TYPE_ITEM_ATK = 1,
	SHOW_TYPE_ITEM_ASSETS_ONLY = 1,
	SHOW_TYPE_ITEM_REST = 2,
	SHOW_TYPE_CHAR_ALL = 3,
	SHOW_TYPE_CHAR_NOWAR = 4
}
