using UnityEngine;

// The panel that UIManager wires as panelCountryWarBossDetail; its scene object holds its widgets.
public class PanelCountryWarBossDetail : MonoBehaviour
{
}
