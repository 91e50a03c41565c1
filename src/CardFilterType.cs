global using ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ = CardFilterType;

// The item filter of the card list.
public enum CardFilterType
{
	ITEM_NONE,
	ITEM_ATK_DEF,
	ITEM_ATK,
	ITEM_DEF,
	ITEM_SPEC,
	ITEM_TREASURE,
	ENCHANT,
	ITEM_REST
}
