// A partner's table record under the hidden names that SingleCard.SetPartnerCSVInfo reads.
public class PartnerRecord : PartnerCSVInfo
{
	public int ʊʋʍʊʌʍʌʍʋʌʋʊʋʌʍʋʋʍʋʊʋʋʊ, ʌʋʊʊʊʊʊʍʊʋʌʋʊʊʌʊʍʋʌʊʌʋʌ, ʌʊʊʋʊʌʋʍʌʊʌʍʍʋʍʊʍʌʊʍʊʌʋ, ʋʋʍʌʋʋʍʌʊʊʌʋʌʍʊʍʋʋʍʍʋʊʌ, ʍʊʍʋʍʋʌʋʍʋʊʌʋʋʋʊʌʌʌʊʍʊʍ;
	public uint ʍʊʊʋʋʋʊʌʍʊʍʌʍʌʊʍʊʌʍʍʊʍʌ;
}
