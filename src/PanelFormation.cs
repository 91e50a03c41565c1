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
	public Dictionary<int, PartnerInfo> positions = new Dictionary<int, PartnerInfo>();

	public PartnerInfo GetPartnerInPos(int pos)
	{
		PartnerInfo partner;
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

	// The team screen shows the main line-up's partners in their positions.
	public void Refresh()
	{
		positions.Clear();
		UserPartnerData[] partners = Main.gPlayer.MainPartners;
		for (int i = 0; i < partners.Length; i++)
		{
			if (partners[i] != null)
			{
				positions[i + 1] = partners[i];
			}
		}
	}

	public void ShowPanel() { Main.gUIManager.SwitchPanel(gameObject); }

	// The controls that the tutorial locks while it points at the team: choosing a position or a
	// slot, dragging and choosing a team member.
	public bool positionSelectEnabled = true, slotSelectEnabled = true, teamDragEnabled = true, teamSelectEnabled = true;

	public void SetPositionSelectEnable(bool enable) { positionSelectEnabled = enable; }
	public void SetSlotSelectEnable(bool enable) { slotSelectEnabled = enable; }
	public void SetTeamDragEnable(bool enable) { teamDragEnabled = enable; }
	public void SetTeamSelectEnable(bool enable) { teamSelectEnabled = enable; }
}
