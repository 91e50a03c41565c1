using UnityEngine;

// The panel that UIManager wires as panelBossDetail; its scene object holds its widgets.
public class PanelBossDetail : MonoBehaviour
{
}
