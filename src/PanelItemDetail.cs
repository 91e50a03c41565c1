using UnityEngine;

// The panel that UIManager wires as panelItemDetail; its scene object holds its widgets.
public class PanelItemDetail : MonoBehaviour
{
}
