namespace Dradenia.Network
{
	// A message's payload: its bytes.
	public class ʍʍʌʊʊʋʍʊʊʊʌʊʊʍʋʍʍʊʊʊʌʍʋ
	{
		public byte[] bytes = new byte[0];
	}
}
