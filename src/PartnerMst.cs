global using CardInfo = PartnerMst;
global using Honor = PartnerMst;
using System.Collections.Generic;

// A partner of the master data (Tables/PartnerMst): its table record and what the card list
// filters by.
public class PartnerMst : PartnerCSVInfo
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
}
