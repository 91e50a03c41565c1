global using MissionType = CollectItemMst;
global using ItemTimeData = CollectItemMst;
global using ItemProto = CollectItemMst;
using System.Collections.Generic;

// An item of the master data (Tables/CollectItemMst): its table record and what the card list
// filters by.
public class CollectItemMst : ItemCSVData
{
	public uint itemUid;
	public int collectType, attributeLimitType, lowLimitExchangeLv;
	public List<uint> attributeValueList = new List<uint>();

	public uint itemId { get { return itemUid; } }

	// The names that the enhance screen reads the record by; reinforcing starts from star 1.
	public int maxStar { get { return maxLevel; } }
	public int reinForceMinStar = 1;

	// The names that a commission's reward preview reads the item by; no item of the table is in
	// the limited category.
	public const string MISSIONTYPE_CATEGORY_LIMITED = "limited";
	public string tagName = "";
	public string imageTag { get { return imageName; } }
	// The gem kinds that a guild mission's gain can be, by the item's kind.
	public const int ITEM_COLOR_GEM = 5, ITEM_OPTION_GEM = 6;
	public int type { get { return collectType; } }
}
