namespace Dradenia.Network
{
	// A message's session key, two numbers; a key with both zero is no key.
	public struct SessionKey
	{
		public uint first;
		public uint second;

		public bool IsSet()
		{
			return first != 0 || second != 0;
		}

		public override string ToString()
		{
			return first + ":" + second;
		}
	}
}
