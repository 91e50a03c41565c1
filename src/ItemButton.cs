using UnityEngine;

// One button of a hidden-object level: the items it finds, where its box lies, its price and ticket.
public class ItemButton
{
	public Item[] items = new Item[0];
	public string name = "", component = "";
	public Rect outPos;
	public ITEM_TYPE type;
	public ItemButtonImage state;
	public CURRENCY price, ticket;
}
