using UnityEngine;

// The panel that UIManager wires as panelCountryWar; its scene object holds its widgets.
public class PanelCountryWar : MonoBehaviour
{
}
