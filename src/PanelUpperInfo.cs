using UnityEngine;

// The panel that UIManager wires as panelUpperInfo; its scene object holds its widgets.
public class PanelUpperInfo : MonoBehaviour
{
}
