using UnityEngine;

// The panel that UIManager wires as panelDungeonPointAllocation; its scene object holds its widgets.
public class PanelDungeonPointAllocation : MonoBehaviour
{
}
