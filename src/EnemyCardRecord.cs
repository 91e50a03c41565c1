// An enemy card's record, under the names that SingleCard's Update reads and the hidden names
// that SetEnemyCharInfo reads.
public class EnemyCardRecord
{
	public string imageName = "", name = "";
	public uint rarity, reinCount, skillId1, skillId2, skillId3;
	public int armyType, partnerClass;

	public string ʊʋʋʊʌʍʋʌʊʊʋʋʋʌʌʍʌʊʊʊʊʌʋ = "", ʊʋʊʋʋʊʌʋʍʌʌʌʋʋʊʊʌʍʋʊʊʌʍ = "";
	public uint ʋʌʍʋʊʊʋʋʊʋʊʍʌʌʊʋʊʊʋʌʋʋʋ, ʌʌʋʍʌʊʋʍʌʋʍʋʋʋʊʌʌʋʊʊʊʌʋ;
	public int ʌʌʋʋʋʌʋʌʍʋʊʍʊʋʋʋʌʊʊʊʊʊʊ, ʋʋʍʊʋʊʊʍʋʍʍʍʍʋʌʋʍʍʌʊʊʋʊ;
}
