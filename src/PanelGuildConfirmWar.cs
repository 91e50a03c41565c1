using UnityEngine;

// The panel that UIManager wires as panelGuildConfirmWar; its scene object holds its widgets.
public class PanelGuildConfirmWar : MonoBehaviour
{
}
