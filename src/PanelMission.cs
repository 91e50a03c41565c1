using UnityEngine;

// The panel that UIManager wires as panelMission; its scene object holds its widgets.
public class PanelMission : MonoBehaviour
{
}
