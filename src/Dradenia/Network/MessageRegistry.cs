using System.Collections.Generic;

namespace Dradenia.Network
{
	// The messages registered under their session keys; Instance gives the one registry.
	public class MessageRegistry
	{
		static MessageRegistry registry = new MessageRegistry();
		Dictionary<SessionKey, Message> messages = new Dictionary<SessionKey, Message>();

		public static MessageRegistry Instance() { return registry; }

		public Message Find(SessionKey key)
		{
			Message message;
			return messages.TryGetValue(key, out message) ? message : null;
		}

		public void Register(Message message, SessionKey key)
		{
			messages[key] = message;
		}

		// Lets go of the message wherever it is registered.
		public void Unregister(Message message)
		{
			foreach (KeyValuePair<SessionKey, Message> entry in new List<KeyValuePair<SessionKey, Message>>(messages))
			{
				if (entry.Value == message)
				{
					messages.Remove(entry.Key);
				}
			}
		}
	}
}
