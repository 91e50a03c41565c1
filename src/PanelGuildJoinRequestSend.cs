using UnityEngine;

// The panel that UIManager wires as panelGuildJoinRequestSend; its scene object holds its widgets.
public class PanelGuildJoinRequestSend : MonoBehaviour
{
}
