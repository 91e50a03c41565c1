// The guild war shop's exchange: the icon of the item that it takes, and its tabs.
public class MarkShop
{
	public enum SHOP_TAP
	{
		USE
	}

	public string ExchangePreconditionItemIcon = "";
}
