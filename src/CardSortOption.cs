// What the card list sorts by, and which way.
public enum CardSortOption
{
	NONE,
	CARD_ID
}

public enum CardSortType
{
	NONE,
	ASCEND
}
