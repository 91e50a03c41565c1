global using CharSkillPower = PartnerMst;
global using ItemPart = PartnerMst;
global using ItemWeapon = PartnerMst;
global using ItemBoxInfo = PartnerMst;
global using ItemEnchantInfo = PartnerMst;
global using ItemPropInfo = PartnerMst;
global using CardInfo = PartnerMst;
global using Honor = PartnerMst;
global using PartnerCSV = PartnerMst;
using System.Collections.Generic;

// A partner of the master data (Tables/PartnerMst): its table record and what the card list
// filters by.
public class PartnerMst : PartnerRecord
{
	public uint uid, characterId, groupId;
	public int cardType, partnerType, attribute, style, series;
	public List<uint> skillUidList = new List<uint>(), tags = new List<uint>();

	public uint partnerId { get { return uid; } }

	// The card's next form (triggerType 7 is a rebirth into next_id), and its enhance steps:
	// awakening (grow, secondGrow) and rebirth (faith 1).
	public int triggerType;
	public uint next_id, faith, grow, secondGrow;

	// The names that the enhance screens read the record by.
	public uint awake { get { return reinCount; } }
	public uint rebirthCount { get { return reinCount; } }
	public int maxAwaking { get { return maxLevel; } }
	public int baseMaxLevel { get { return maxLevel; } }
	public string evoCardName { get { return name; } }
	public int rare { get { return rarity; } }
	public int type { get { return armyType; } }
	public int no { get { return partnerClass; } }
	public int position { get { return partnerClass; } }
	public string imagePath { get { return imageName; } }
	public string iconName { get { return imageName; } }
	// The names that the partner detail popup reads the record by.
	public int rank { get { return rarity; } }
	public List<uint> CardSkillIDs { get { return skillUidList; } }
	// As a battle unit's card and a cut-in's art: its picture, names, first skill, model and kind.
	public string NAME { get { return imageName; } }
	public string NICKNAME { get { return name; } }
	public string BetterName { get { return name; } }
	public string Icon { get { return imageName; } }
	public uint SKILLID { get { return skillUidList.Count > 0 ? skillUidList[0] : 0; } }
	public int Gid { get { return armyType; } }
	public uint Kind { get { return (uint)rarity; } }
	public string partnerFileName { get { return imageName; } }
	public string partnerArt { get { return imageName; } }
	public uint customID { get { return uid; } }
	public uint growthRank { get { return reinCount; } }
	public int maxLevelByGrowthRank { get { return maxLevel; } }
	public int form { get { return partnerClass; } }
	public int calling { get { return attribute; } }
	public int scienceAttribute { get { return signFlag; } }
	public uint activeSkillId { get { return skillId1; } }
	// The names that the name panel's carousel reads a general by.
	public int Ready { get { return baseHp; } }
	public int Lead { get { return baseAtk; } }
	public int Intel { get { return baseDef; } }
	public int CardRace { get { return attribute; } }
	public int CardType { get { return armyType; } }
	public uint SkillId { get { return skillId1; } }
	public uint passiveSkillId { get { return skillId2; } }
	public uint leaderSkillId { get { return skillId3; } }
}
