// An item of the player's bag that is used up, such as the commission speed-up: its count.
public class PlayerItem
{
	public uint id, count;
}
