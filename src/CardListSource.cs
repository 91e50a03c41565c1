// Where the card list takes its cards from, under the names that the enhance screen's card
// buttons use: the list modes (the player's collection is the storage).
public enum CardListSource
{
	FORMATION = CardListMode.FORMATION,
	INTENSIFY = CardListMode.INTENSIFY,
	COLLECTION = CardListMode.STORAGE
}
