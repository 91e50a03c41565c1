using UnityEngine;

// The change-card screen as the card list's confirm reaches it: the card chosen and the list's sort.
public class PanelChangeCard : MonoBehaviour
{
	public SingleCard card;
	public CardSortOption SortCardOption;
	public CardSortType SortType;

	public void ChangeCard(SingleCard selected) { card = selected; }
}
