// A member of a guild at war as the info tab's ranking lists it: its side (1 the player's guild),
// its team's power, its score, its fights in the three lanes and its team's level.
public struct FightMemberInfo
{
	public ushort kind;
	public int partyPower, score, upCount, midCount, downCount, partyLevel;
}
