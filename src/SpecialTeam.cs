global using SpecialTeamData = SpecialTeam;
global using ʊʋʊʌʊʊʊʊʍʌʌʋʋʋʌʋʊʌʍʊʋʌʋ = SpecialTeam;

// The team that the card list fills: the normal one, the tournament's or the PvP one.
public enum SpecialTeam
{
	NONE = 0,
	NORMAL = 0,
	TOURNAMENT = 1,
	PVP = 2,
	// The PvP strip's item slots: an equipment slot's items, and a general's treasure.
	EQUIP = 3,
	TREASURE = 4
}

// Team positions count from 1; NONE is no position.
public static class TeamPosition
{
	public const int NONE = 0;
}
