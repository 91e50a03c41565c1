using UnityEngine;

// The panel that UIManager wires as panelBreakFormation; its scene object holds its widgets.
public class PanelBreakFormation : MonoBehaviour
{
}
