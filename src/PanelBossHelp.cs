using UnityEngine;

// The panel that UIManager wires as panelBossHelp; its scene object holds its widgets.
public class PanelBossHelp : MonoBehaviour
{
}
