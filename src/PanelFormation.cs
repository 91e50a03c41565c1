using UnityEngine;

// The panel that UIManager wires as PanelFormation; its scene object holds its widgets.
public class PanelFormation : MonoBehaviour
{
}
