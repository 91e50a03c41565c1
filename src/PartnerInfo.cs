global using TeamMemberData = PartnerInfo;
global using GeneralWrapper = PartnerInfo;
using System;

// A partner that the player owns, as a card tile shows it, with the events that tell the tiles
// a partner has changed.
public class PartnerInfo
{
	public static event Action<uint> Updated, ʍʊʋʊʌʌʍʍʋʋʊʋʋʋʌʊʊʌʊʍʋʋʍ, ʊʍʌʌʌʋʋʍʍʊʋʍʌʌʊʍʌʍʌʍʌʌʍ;
	static event Action<uint> listeners;

	public static void AddListener(Action<uint> listener) { listeners += listener; }
	public static void RemoveListener(Action<uint> listener) { listeners -= listener; }

	public uint uid, cardId, hp, atk, def, hpBonus, atkBonus, defBonus, specialSkill, extraSkill;
	public int level, levelCap, armyType, exp, nextExp = 100;
	public PartnerCSVInfo csvInfo;
	public PartnerMst config;
	public uint[] passiveSkills = new uint[SaveDataMng.VALUE_PARTNER_PSKILL_NUM];

	public PartnerInfo detailData { get { return this; } }

	// The names that the enhance screens read the partner by: its table record, its level
	// (the star), its experience in that level, and its stats (strength, intelligence, army).
	public PartnerMst cat { get { return config; } }
	public PartnerMst partnerData { get { return config; } }
	public PartnerMst cardData { get { return config; } }
	public PartnerMst cardTransform { get { return config; } }
	public uint cardID { get { return cardId; } }
	public uint cardUID { get { return uid; } }
	public uint licensePlateID { get { return uid; } }
	public PartnerMst ICON_Form { get { return config; } }
	public int currentStar { get { return level; } }
	public int maxAwaking { get { return levelCap; } }
	public int maxLevel { get { return levelCap; } }
	public int currentStarExp { get { return exp; } }
	public int nextStarExp { get { return nextExp; } }
	public int maxExp { get { return nextExp; } }
	public uint str { get { return atk; } }
	public uint strength { get { return atk; } }
	public uint intel { get { return def; } }
	public uint intelligence { get { return def; } }
	public uint armySize { get { return hp; } }
	// How often the partner was intensified.
	public uint cardIntensify;
	public int rareType { get { return config.rarity; } }
	public string trainGetSuppress, skillInfo, skillInfo2, skillInfo3, skillDesc, skillDesc2, skillDesc3;

	public uint ʋʍʋʋʊʍʌʌʍʊʌʊʋʊʊʍʌʊʋʍʌʊʍ, ʋʌʊʍʊʌʋʌʊʋʌʊʊʊʋʋʌʌʊʊʌʋʋ, ʌʌʌʌʋʊʊʌʍʍʋʋʋʌʋʍʍʋʍʍʊʌʋ;
	// The formation editor reads the partner as a general: its record as master, its stats as
	// attack, defense and hp.
	public PartnerMst master { get { return config; } }
	public uint attack { get { return atk; } }
	public uint defense { get { return def; } }
	public PartnerRecord record = new PartnerRecord();
}
