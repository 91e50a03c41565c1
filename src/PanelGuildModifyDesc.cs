using UnityEngine;

// The panel that UIManager wires as panelGuildModifyDesc; its scene object holds its widgets.
public class PanelGuildModifyDesc : MonoBehaviour
{
}
