using System;

// A partner that the player owns, as a card tile shows it, with the events that tell the tiles
// a partner has changed.
public class ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ
{
	public static event Action<uint> ʊʌʍʋʊʊʌʊʍʌʌʊʊʊʊʊʋʌʌʍʋʊʊ, ʍʊʋʊʌʌʍʍʋʋʊʋʋʋʌʊʊʌʊʍʋʋʍ, ʊʍʌʌʌʋʋʍʍʊʋʍʌʌʊʍʌʍʌʍʌʌʍ;
	static event Action<uint> listeners;

	public static void ʊʋʌʋʋʋʋʊʍʍʍʌʊʋʊʋʋʍʌʊʌʍʋ(Action<uint> listener) { listeners += listener; }
	public static void ʌʌʋʍʌʊʍʌʌʌʊʊʍʌʋʋʋʋʋʊʌʊʊ(Action<uint> listener) { listeners -= listener; }

	public uint uid, cardId, hp, atk, def, hpBonus, atkBonus, defBonus, specialSkill, extraSkill;
	public int level, levelCap, armyType, exp, nextExp = 100;
	public PartnerCSVInfo csvInfo;
	public PartnerMst config;
	public uint[] passiveSkills = new uint[SaveDataMng.VALUE_PARTNER_PSKILL_NUM];

	public ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ detailData { get { return this; } }

	public uint ʋʍʊʊʍʌʍʌʌʍʋʍʍʌʌʍʌʋʌʍʊʍʋ, ʋʍʋʋʊʍʌʌʍʊʌʊʋʊʊʍʌʊʋʍʌʊʍ, ʋʌʊʍʊʌʋʌʊʋʌʊʊʊʋʋʌʌʊʊʌʋʋ, ʌʌʌʌʋʊʊʌʍʍʋʋʋʌʋʍʍʋʍʍʊʌʋ;
	public ʋʍʋʊʊʊʋʊʋʌʌʊʋʍʌʊʌʌʋʋʍʊʌ ʊʍʍʍʍʊʍʋʌʊʍʍʍʊʋʋʋʌʋʌʊʊʍ = new ʋʍʋʊʊʊʋʊʋʌʌʊʋʍʌʊʌʌʋʋʍʊʌ();
}
