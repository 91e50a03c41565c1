using System.Collections.Generic;
using UnityEngine;

// The sacrifice screen as the card list's confirm reaches it: the base card and the cards or
// items given up, and the list's sort for it.
public class PanelSacrifice : MonoBehaviour
{
	public SingleCard baseCard;
	public List<SingleCard> sacrificeCards, sacrificeItems;
	public CardSortOption SortCardOptionMain;
	public CardSortType SortTypeMain;

	public void SetBaseCard(SingleCard card) { baseCard = card; }
	public List<SingleCard> GetSelectedCards() { return sacrificeCards ?? new List<SingleCard>(); }
	public void ChangeSacrificeCard(List<SingleCard> cards, List<SingleCard> items) { sacrificeCards = cards; sacrificeItems = items; }
}
