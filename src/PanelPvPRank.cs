using UnityEngine;

// The panel that UIManager wires as panelPvPRank; its scene object holds its widgets.
public class PanelPvPRank : MonoBehaviour
{
}
