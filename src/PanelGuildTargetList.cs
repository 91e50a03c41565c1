using UnityEngine;

// The panel that UIManager wires as panelGuildTargetList; its scene object holds its widgets.
public class PanelGuildTargetList : MonoBehaviour
{
}
