using UnityEngine;

// The panel that UIManager wires as panelWebView; its scene object holds its widgets.
public class PanelWebView : MonoBehaviour
{
}
