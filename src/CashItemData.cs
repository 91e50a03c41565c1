// An item bought for real money or gold, as the player detail shows it (Tables/CashItems).
public class CashItemData
{
	public uint uid;
	public string Icon = "", Name = "";
}
