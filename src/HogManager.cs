// A hidden-object level: its item buttons, and what each costs and shows.
public class HogManager
{
	public ItemButton[] thingInfos = new ItemButton[0];

	public bool IsMoenyType(ItemButton button, CURRENCY currency)
	{
		return button.price == currency;
	}

	public void setEgg(ItemButton button, CURRENCY currency)
	{
		button.price = currency;
	}

	public void ShowTicket(ItemButton button, CURRENCY ticket)
	{
		button.ticket = ticket;
	}
}
