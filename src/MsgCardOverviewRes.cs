using System.Collections.Generic;

// The server's overview of the player's cards: how many of each card id the player holds.
public class MsgCardOverviewRes : Protocol
{
	public Dictionary<uint, int> cardCounts = new Dictionary<uint, int>();

	// Keeps the counts of the older overview for the cards this one leaves out.
	public void MergeFrom(MsgCardOverviewRes older)
	{
		if (older == null)
		{
			return;
		}
		foreach (KeyValuePair<uint, int> card in older.cardCounts)
		{
			if (!cardCounts.ContainsKey(card.Key))
			{
				cardCounts[card.Key] = card.Value;
			}
		}
	}
}
