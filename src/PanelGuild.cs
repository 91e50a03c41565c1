using UnityEngine;

// The panel that UIManager wires as panelGuild; its scene object holds its widgets.
public class PanelGuild : MonoBehaviour
{
}
