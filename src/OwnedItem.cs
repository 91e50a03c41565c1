// An item that the player owns, as a card tile shows it.
public class OwnedItem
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

	// A general's page reads the item's effect: its special skill.
	public int effectSkill { get { return (int)specialSkill; } }
	// Steps of a general's page (an effect taken off or put on for a general's position) that no
	// caller shows the work of.
	public void ʋʌʌʍʊʌʍʍʊʍʍʊʊʊʋʋʍʊʊʌʌʍʊ(int effectType, int effectValue) { }
	public void ʌʋʋʊʊʍʋʌʋʌʌʌʋʊʊʌʊʍʋʌʋʌʋ(int effectType, int value) { }
	public void ʍʋʌʌʋʋʍʋʊʌʍʋʊʋʍʊʍʋʋʊʋʊʊ(int effectType, int generalPos) { }
	public void ʊʋʊʋʊʌʊʊʌʍʍʌʍʍʌʌʋʋʊʊʊʍʌ(int generalPos) { }
	public void ʍʊʍʌʋʋʊʊʌʋʌʍʍʊʍʊʋʊʋʍʌʋʌ(int generalPos) { }
	public void ʊʌʌʌʍʊʌʋʍʍʌʊʋʋʋʊʋʊʊʍʋʌʊ(int generalPos) { }
	public void ʊʌʍʊʋʌʌʊʊʌʌʊʍʋʋʌʌʍʋʌʊʊʌ(int generalPos) { }
}
