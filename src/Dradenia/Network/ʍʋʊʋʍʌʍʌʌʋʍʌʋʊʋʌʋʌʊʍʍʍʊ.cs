global using ʍʋʊʋʍʌʍʌʌʋʍʌʋʊʋʌʋʌʊʍʍʍʊ = Dradenia.Network.ʍʋʊʋʍʌʍʌʌʋʍʌʋʊʋʌʋʌʊʍʍʍʊ;

namespace Dradenia.Network
{
	// One of the messages that the two factories of ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ make. Its two handlers
	// hear the guild war's start and its messages, each with its time.
	public class ʍʋʊʋʍʌʍʌʌʋʍʌʋʊʋʌʋʌʊʍʍʍʊ : Message
	{
		public static System.Action<uint> ʊʊʌʌʌʊʍʋʊʋʊʋʍʌʌʋʍʍʊʌʍʍʍ, ʌʊʋʊʋʌʋʊʋʍʍʋʌʍʌʊʋʋʋʍʊʍʍ;
	}
}
