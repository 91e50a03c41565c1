using UnityEngine;

// The panel that UIManager wires as panelBossList; its scene object holds its widgets.
public class PanelBossList : MonoBehaviour
{
}
