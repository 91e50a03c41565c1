// An item that the player owns, as a card tile shows it.
public class ʊʍʊʌʍʍʋʌʌʍʍʊʌʊʌʌʍʌʋʋʋʋʍ
{
	public uint uid, hp, atk, def, enchant1, enchant2, enchant3, enchant4, enchant5, specialSkill, extraSkill;
	public int level, exp, nextExp = 100;
	public ItemCSVData itemCSVInfo;
	public CollectItemMst config;
	public uint[] passiveSkills = new uint[SaveDataMng.VALUE_PARTNER_PSKILL_NUM];

	// The names that the enhance screens read the item by, as a partner's (see there).
	public CollectItemMst cat { get { return config; } }
	public uint cardUID { get { return uid; } }
	public int currentStar { get { return level; } }
	public int currentStarExp { get { return exp; } }
	public int nextStarExp { get { return nextExp; } }
	public int maxExp { get { return nextExp; } }
	public uint str { get { return atk; } }
	public uint intel { get { return def; } }
	public uint armySize { get { return hp; } }
	public uint item_intensify { get { return (uint)level; } }

	public uint ʋʍʊʊʍʌʍʌʌʍʋʍʍʌʌʍʌʋʌʍʊʍʋ, ʋʊʊʌʋʍʋʌʍʌʋʍʌʊʊʍʋʊʍʍʋʊʍ;
}
