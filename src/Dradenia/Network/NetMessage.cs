namespace Dradenia.Network
{
	// A message from the server.
	public class NetMessage
	{
	}
}
