using UnityEngine;

// The panel that UIManager wires as panelTournamentPreMatch; its scene object holds its widgets.
public class PanelTournamentPreMatch : MonoBehaviour
{
}
