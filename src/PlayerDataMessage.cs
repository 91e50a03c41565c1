using Dradenia.Network;

// The server's player data, kept as Main.gGlobal.PlayerData.
public class PlayerDataMessage : NetMessage
{
	public Player player;

	// Keeps the older message's player when this one carries none.
	public void MergeFrom(PlayerDataMessage older)
	{
		if (player == null && older != null)
		{
			player = older.player;
		}
	}
}
