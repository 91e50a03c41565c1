namespace Dradenia.Network
{
	// One of the messages that the two factories of ʊʌʋʋʋʌʌʋʊʊʊʋʌʍʍʊʍʌʊʋʍʍʊ make.
	public class ʍʌʊʍʌʋʌʊʋʌʋʍʋʌʍʊʍʌʋʍʌʍʊ : Message
	{
	}
}
