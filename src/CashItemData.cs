global using ThiefItem = CashItemData;
global using CSTableDBMgr = CashItemData;
global using ItemCSV = CashItemData;
global using MissionItemData = CashItemData;
global using ITEM_PD = CashItemData;
global using CONFIG_ITEM_USE = CashItemData;

// An item bought for real money or gold, as the player detail and the shops show it, and its kind
// (Tables/CashItems); for the guild war's town items, its description, its effect (14 a town's
// attack or defence, by its sign) and the mission it boosts (Ride_ID above 0).
public class CashItemData
{
	public uint uid, Ride_ID;
	public string Icon = "", Name = "", description = "";
	public int itemType, effectType, effectValue;

	public string iconName { get { return Icon; } }
	// Under the names of the war's missions and items.
	public uint ID { get { return uid; } }
	public string missionTitle { get { return Name; } }
	public string strName { get { return Name; } }
	public string name { get { return Name; } }
	public string UI_ITEM_NAME { get { return Name; } }
	public string missionDesc { get { return description; } }
	public string UI_ITEM_DES { get { return description; } }
	public string itemTextureID { get { return Icon; } }
	public int UI_ITEM_KIND { get { return itemType; } }
}
