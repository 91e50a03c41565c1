global using ʍʊʌʌʋʍʋʊʌʍʍʌʌʋʌʍʍʋʊʊʍʋʌ = CardListMode;
global using ACTIVE_PANEL_MODE = CardListMode;

// What the card list is opened for; PanelMenuCardList keeps it as listMode, and the sort menu
// picks its options by it.
public enum CardListMode
{
	FORMATION = 0,
	INTENSIFY = 1,
	STORAGE = 2,
	ALBUM = 3,
	INTENSIFYBREAKTHROUGH = 4,
	ENCHANT = 5,
	COMMISSION = 6,
	ARMY_FORMATION = 7,
	// The normal team, as the enhance screen's card buttons pass it.
	NORMAL = SpecialTeam.NORMAL
}
