// An item that the player owns, as a card tile shows it.
public class ʊʍʊʌʍʍʋʌʌʍʍʊʌʊʌʌʍʌʋʋʋʋʍ
{
	public uint uid, hp, atk, def, enchant1, enchant2, enchant3, enchant4, enchant5, specialSkill, extraSkill;
	public int level, exp, nextExp = 100;
	public ItemCSVData itemCSVInfo;
	public CollectItemMst config;
	public uint[] passiveSkills = new uint[SaveDataMng.VALUE_PARTNER_PSKILL_NUM];

	public uint ʋʍʊʊʍʌʍʌʌʍʋʍʍʌʌʍʌʋʌʍʊʍʋ, ʋʊʊʌʋʍʋʌʍʌʋʍʌʊʊʍʋʊʍʍʋʊʍ;
}
