using UnityEngine;

// The panel that UIManager wires as panelNoOrder; its scene object holds its widgets.
public class PanelNoOrder : MonoBehaviour
{
}
