using UnityEngine;

// The panel that UIManager wires as panelDailyMission; its scene object holds its widgets.
public class PanelDailyMission : MonoBehaviour
{
}
