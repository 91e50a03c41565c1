// A partner's table record, as a card tile draws it.
public class PartnerCSVInfo
{
	public string imageName = "", name = "";
	public int rarity, signFlag, maxLevel, baseHp, growHp, baseAtk, growAtk, baseDef, growDef, armyType, partnerClass;
	public uint reinCount, skillId1, skillId2, skillId3;
}
