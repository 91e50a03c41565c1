// A row of the charge shop: the item it sells and its price in gold.
public class ChargeShopData
{
	public uint id, itemId, price;
}
