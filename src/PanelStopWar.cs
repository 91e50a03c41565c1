using UnityEngine;

// The panel that UIManager wires as panelStopWar; its scene object holds its widgets.
public class PanelStopWar : MonoBehaviour
{
}
