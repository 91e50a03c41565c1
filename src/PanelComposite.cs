using UnityEngine;

// The panel that UIManager wires as panelComposite; its scene object holds its widgets.
public class PanelComposite : MonoBehaviour
{
}
