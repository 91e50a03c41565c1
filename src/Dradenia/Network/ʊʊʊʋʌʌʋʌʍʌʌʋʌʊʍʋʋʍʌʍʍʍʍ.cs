namespace Dradenia.Network
{
	// One of the messages that the two factories of Message make.
	public class ʊʊʊʋʌʌʋʌʍʌʌʋʌʊʍʋʋʍʌʍʍʍʍ : Message
	{
	}
}
