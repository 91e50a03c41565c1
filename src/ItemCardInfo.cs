// One item entry of the card list: the master record, the player's item when owned, and its
// state in the list.
public class ItemCardInfo
{
	public CollectItemMst mstData;
	public UserItemData userData;
	public bool isSelected, isCollected, isFavorite, isLocked;

	public UserItemData info { get { return userData; } }
	public CollectItemMst slotInfo { get { return mstData; } }
	public bool isFilled { get { return isCollected; } }
}
