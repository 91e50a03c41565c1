using UnityEngine;

// The panel that UIManager wires as panelGuildBattleReport; its scene object holds its widgets.
public class PanelGuildBattleReport : MonoBehaviour
{
}
