using UnityEngine;

// The panel that UIManager wires as panelPKList; its scene object holds its widgets. As the PvP
// screen before a fight it keeps the slot of its strip that opened the card list, and shows the
// general that the strip shows (the main line-up's partner in that position).
public class PanelPKMenu : MonoBehaviour
{
	public SlotType slotType;
	public SingleCard selectedCardSlot;
	public int curGeneral;
	public UILabel generalName;

	public void UpdatePreMatchPanel(int index)
	{
		curGeneral = index;
		UserPartnerData partner = Main.gPlayer.MainPartners[index];
		generalName.text = partner == null ? "" : partner.config.name;
	}
}
