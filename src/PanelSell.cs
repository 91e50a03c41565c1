using System.Collections.Generic;
using UnityEngine;

// The sell screen as the card list's confirm reaches it: the cards to sell and the list's sort.
public class PanelSell : MonoBehaviour
{
	public List<SingleCard> cards;
	public CardSortOption SortCardOption;
	public CardSortType SortType;

	public void SetCards(List<SingleCard> selected) { cards = selected; }
}
