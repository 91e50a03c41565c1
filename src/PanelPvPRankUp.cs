using UnityEngine;

// The panel that UIManager wires as panelPvPRankUp; its scene object holds its widgets.
public class PanelPvPRankUp : MonoBehaviour
{
}
