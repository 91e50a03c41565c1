using UnityEngine;

// The panel that UIManager wires as panelMailContent; its scene object holds its widgets.
public class PanelMailContent : MonoBehaviour
{
}
