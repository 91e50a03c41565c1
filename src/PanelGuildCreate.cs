using UnityEngine;

// The panel that UIManager wires as panelGuildCreate; its scene object holds its widgets.
public class PanelGuildCreate : MonoBehaviour
{
}
