// A partner's table record under the hidden names that SingleCard.SetPartnerCSVInfo reads.
public class ʋʍʋʊʊʊʋʊʋʌʌʊʋʍʌʊʌʌʋʋʍʊʌ : PartnerCSVInfo
{
	public string ʋʋʌʋʋʌʍʍʍʊʊʊʍʋʌʋʌʍʍʊʌʋʋ { get { return imageName; } }
	public string ʋʊʍʊʌʋʍʌʍʌʋʊʊʋʌʋʌʊʋʋʍʊʍ { get { return name; } }
	public int ʊʋʍʊʌʍʌʍʋʌʋʊʋʌʍʋʋʍʋʊʋʋʊ, ʌʋʊʊʊʊʊʍʊʋʌʋʊʊʌʊʍʋʌʊʌʋʌ, ʌʊʊʋʊʌʋʍʌʊʌʍʍʋʍʊʍʌʊʍʊʌʋ, ʋʋʍʌʋʋʍʌʊʊʌʋʌʍʊʍʋʋʍʍʋʊʌ, ʍʊʍʋʍʋʌʋʍʋʊʌʋʋʋʊʌʌʌʊʍʊʍ;
	public uint ʍʊʊʋʋʋʊʌʍʊʍʌʍʌʊʍʊʌʍʍʊʍʌ;
	public string ʊʊʊʊʌʊʌʋʋʌʊʌʋʊʋʍʍʍʊʌʋʋʋ { get { return imageName; } }
}
