using UnityEngine;

// The panel that UIManager wires as panelGuildModifyAnno; its scene object holds its widgets.
public class PanelGuildModifyAnno : MonoBehaviour
{
}
