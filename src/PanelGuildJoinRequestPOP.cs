using UnityEngine;

// The panel that UIManager wires as panelGuildJoinRequestPop; its scene object holds its widgets.
public class PanelGuildJoinRequestPOP : MonoBehaviour
{
}
