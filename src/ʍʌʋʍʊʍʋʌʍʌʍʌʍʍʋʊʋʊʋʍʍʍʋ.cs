// One of the player's line-ups: its partners' uids by position (0 for an empty one).
public class ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ
{
	public uint[] ʋʋʍʍʊʋʌʊʍʍʊʋʌʍʍʍʍʌʍʍʍʊʌ = new uint[ʍʍʌʊʊʌʋʋʋʌʍʋʌʋʍʋʌʋʊʍʋʊʋ.ʋʋʋʊʋʊʋʊʌʊʍʊʋʌʊʋʋʋʍʌʍʊʊ];
}
