// Another name that the scripts give the player's connection status.
global using PlayerStatus = PLAYER_STATUS;

// The player's connection status, as Main.gPlayerStatus.
public enum PLAYER_STATUS
{
	InDisconnect,
	InConnect
}
