using UnityEngine;

// The panel that UIManager wires as panelGuildIntro; its scene object holds its widgets.
public class PanelGuildIntro : MonoBehaviour
{
}
