global using ʍʊʌʌʋʍʋʊʌʍʍʌʌʋʌʍʍʋʊʊʍʋʌ = CardListMode;

// What the card list is opened for; PanelMenuCardList keeps it as listMode.
public enum CardListMode
{
	FORMATION = 0,
	INTENSIFY = 1,
	STORAGE = 2,
	ALBUM = 3,
	INTENSIFYBREAKTHROUGH = 4,
	ENCHANT = 5,
	COMMISSION = 6
}
