// A tournament master that the player has met; state 1 opens the formations tied to it.
public class TournamentMaster
{
	public int state;
}
