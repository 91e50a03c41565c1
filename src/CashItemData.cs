global using CSTableDBMgr = CashItemData;
global using ItemCSV = CashItemData;

// An item bought for real money or gold, as the player detail and the shops show it, and its kind
// (Tables/CashItems).
public class CashItemData
{
	public uint uid;
	public string Icon = "", Name = "";
	public int itemType;

	public string iconName { get { return Icon; } }
}
