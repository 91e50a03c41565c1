using UnityEngine;

// The panel that UIManager wires as panelNewMail; its scene object holds its widgets.
public class PanelNewMail : MonoBehaviour
{
}
