global using ʋʍʍʍʊʍʍʊʋʍʋʊʌʊʍʍʋʌʋʍʌʊʍ = CardFilterType;
global using CardCategory = CardFilterType;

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
	ITEM_REST,
	// The enhance screen's card buttons' names: no item filter, and the list of partners alone.
	ALL = ITEM_NONE,
	PARTNER,
	// The PvP strip's name for the special items.
	ITEM_SPECIAIL = ITEM_SPEC
}
