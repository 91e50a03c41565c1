using UnityEngine;

// The panel that UIManager wires as panelTournament; its scene object holds its widgets.
public class PanelTournament : MonoBehaviour
{
}
