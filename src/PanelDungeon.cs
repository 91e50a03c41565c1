using UnityEngine;

// The panel that UIManager wires as panelDungeon; its scene object holds its widgets.
public class PanelDungeon : MonoBehaviour
{
}
