using UnityEngine;

// The panel that UIManager wires as panelMarket; its scene object holds its widgets.
public class PanelMarket : MonoBehaviour
{
}
