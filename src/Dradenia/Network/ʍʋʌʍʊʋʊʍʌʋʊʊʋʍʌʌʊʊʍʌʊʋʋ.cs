namespace Dradenia.Network
{
	// A message's session key, two numbers; a key with both zero is no key.
	public struct ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ
	{
		public uint ʋʊʍʊʊʌʌʊʍʋʍʌʌʋʌʊʍʋʍʊʋʍʊ;
		public uint ʍʋʋʋʋʊʊʋʌʋʊʊʌʊʍʊʋʋʋʊʍʋʊ;

		public bool ʍʍʌʌʍʌʋʊʍʋʌʍʋʍʌʌʊʍʊʍʋʌʍ()
		{
			return ʋʊʍʊʊʌʌʊʍʋʍʌʌʋʌʊʍʋʍʊʋʍʊ != 0 || ʍʋʋʋʋʊʊʋʌʋʊʊʌʊʍʊʋʋʋʊʍʋʊ != 0;
		}

		public override string ToString()
		{
			return ʋʊʍʊʊʌʌʊʍʋʍʌʌʋʌʊʍʋʍʊʋʍʊ + ":" + ʍʋʋʋʋʊʊʋʌʋʊʊʌʊʍʊʋʋʋʊʍʋʊ;
		}
	}
}
