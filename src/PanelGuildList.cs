using UnityEngine;

// The panel that UIManager wires as panelGuildList; its scene object holds its widgets.
public class PanelGuildList : MonoBehaviour
{
}
