using UnityEngine;

// The panel that UIManager wires as panelTournamentBet; its scene object holds its widgets.
public class PanelTournamentBet : MonoBehaviour
{
}
