// The server's message ids that the game registers at start.
public enum RPCdefs : ushort
{
	RPC_RTPCommission_UP_STATE = 23226
}
