using UnityEngine;

// The panel that UIManager wires as panelSpecReset; its scene object holds its widgets.
public class PanelSpecReset : MonoBehaviour
{
}
