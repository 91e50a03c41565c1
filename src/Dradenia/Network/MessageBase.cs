namespace Dradenia.Network
{
	// The base of the message class: its id, its session key and its payload.
	public class MessageBase
	{
		public int id;
		public SessionKey key;
		public Payload payload = new Payload();
	}
}
