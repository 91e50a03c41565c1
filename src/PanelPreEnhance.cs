using UnityEngine;

// The panel that UIManager wires as panelPreEnhance; its scene object holds its widgets.
public class PanelPreEnhance : MonoBehaviour
{
}
