using UnityEngine;

// The panel that UIManager wires as panelTournamentMainMatch; its scene object holds its widgets.
public class PanelTournamentMainMatch : MonoBehaviour
{
}
