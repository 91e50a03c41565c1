using UnityEngine;

// The panel that UIManager wires as panelGuildSelectGuardList; its scene object holds its widgets.
public class PanelGuildSelectGuardList : MonoBehaviour
{
}
