using System.Collections.Generic;

namespace Dradenia.Network
{
	// The messages registered under their session keys. The three accessors give the one registry.
	public class ʋʋʍʍʍʌʌʋʍʋʋʌʋʌʌʌʍʌʍʊʋʋʊ
	{
		static ʋʋʍʍʍʌʌʋʍʋʋʌʋʌʌʌʍʌʍʊʋʋʊ registry = new ʋʋʍʍʍʌʌʋʍʋʋʌʋʌʌʌʍʌʍʊʋʋʊ();
		Dictionary<ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ, ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ> messages = new Dictionary<ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ, ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ>();

		public static ʋʋʍʍʍʌʌʋʍʋʋʌʋʌʌʌʍʌʍʊʋʋʊ ʊʊʍʋʌʍʌʊʌʌʍʊʌʍʋʍʊʌʍʋʌʊʌ() { return registry; }
		public static ʋʋʍʍʍʌʌʋʍʋʋʌʋʌʌʌʍʌʍʊʋʋʊ ʌʊʊʋʌʋʋʍʊʌʋʊʍʍʋʍʋʍʍʊʌʋʋ() { return registry; }
		public static ʋʋʍʍʍʌʌʋʍʋʋʌʋʌʌʌʍʌʍʊʋʋʊ ʌʋʌʊʋʌʌʌʋʍʋʍʋʌʍʍʍʊʌʋʋʋʊ() { return registry; }

		public ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ ʊʌʋʌʌʊʌʌʋʋʌʋʍʍʍʌʊʋʍʋʊʍʋ(ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ key)
		{
			ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ message;
			return messages.TryGetValue(key, out message) ? message : null;
		}

		public void ʊʍʋʊʊʊʊʌʋʋʊʊʊʊʌʊʍʍʍʌʋʌʊ(ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ message, ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ key)
		{
			messages[key] = message;
		}

		// Lets go of the message wherever it is registered.
		public void ʍʋʋʊʍʌʋʍʊʋʍʍʋʋʋʊʍʋʋʍʊʌʋ(ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ message)
		{
			foreach (KeyValuePair<ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ, ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ> entry in new List<KeyValuePair<ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ, ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ>>(messages))
			{
				if (entry.Value == message)
				{
					messages.Remove(entry.Key);
				}
			}
		}
	}
}
