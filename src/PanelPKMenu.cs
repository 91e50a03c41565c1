using UnityEngine;

// The panel that UIManager wires as panelPKList; its scene object holds its widgets.
public class PanelPKMenu : MonoBehaviour
{
}
