namespace Dradenia.Network
{
	// The base of the message class: its id, its session key and its payload.
	public class ʋʌʋʌʍʌʊʊʌʍʋʋʋʌʍʍʌʌʋʊʌʋʋ
	{
		public int ʊʍʋʌʊʋʋʊʍʌʊʌʌʊʍʍʋʋʋʋʍʍʍ;
		public ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ ʊʍʋʊʌʍʌʋʌʍʋʍʍʊʍʍʍʋʋʍʍʍʊ;
		public ʍʍʌʊʊʋʍʊʊʊʌʊʊʍʋʍʍʊʊʊʌʍʋ ʍʌʌʌʋʌʋʋʍʊʍʍʌʌʊʌʊʌʍʋʊʊʍ = new ʍʍʌʊʊʋʍʊʊʊʌʊʊʍʋʍʍʊʊʊʌʍʋ();
	}
}
