using UnityEngine;

// The panel that UIManager wires as panelDungeonRewardList; its scene object holds its widgets.
public class PanelDungeonRewardList : MonoBehaviour
{
}
