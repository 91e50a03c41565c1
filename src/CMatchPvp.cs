// A PvP opponent that the player has been matched with: its account and its PvP wins.
public class CMatchPvp
{
	public uint id, wins;
}
