using UnityEngine;

// The panel that UIManager wires as panelInstrustion; its scene object holds its widgets.
public class PanelInstrustion : MonoBehaviour
{
}
