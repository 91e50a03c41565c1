using System.Collections.Generic;
using UnityEngine;

// The panel that UIManager wires as PanelFormation; its scene object holds its widgets. As the
// team screen it keeps a partner in each position (from 1), the slot being filled and the card
// list's sort for partners and items (on its drag).
public class PanelFormation : MonoBehaviour
{
	public class GeneralInfo
	{
		public SingleCard cardPosition;
	}

	public int curPos;
	public SingleCard selectedCardSlot;
	public List<GeneralInfo> generalInfos = new List<GeneralInfo>();
	public SelectCardDrag drag;
	public Dictionary<int, ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ> positions = new Dictionary<int, ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ>();

	public ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ GetPartnerInPos(int pos)
	{
		ʋʌʌʌʍʌʊʊʌʍʌʌʋʌʊʌʊʍʊʋʍʍʍ partner;
		return positions.TryGetValue(pos, out partner) ? partner : null;
	}

	// The card chosen in the list goes into the current position.
	public void CardSelected(SingleCard card)
	{
		positions[curPos] = card.partnerInfo;
	}

	public void SelectCard(SingleCard card)
	{
		CardSelected(card);
	}
}
