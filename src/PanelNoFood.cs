using UnityEngine;

// The panel that UIManager wires as panelNoFood; its scene object holds its widgets.
public class PanelNoFood : MonoBehaviour
{
}
