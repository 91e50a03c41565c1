namespace Dradenia.Network
{
	// A message's payload: its bytes.
	public class Payload
	{
		public byte[] bytes = new byte[0];
	}
}
