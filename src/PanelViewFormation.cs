using UnityEngine;

// The panel that UIManager wires as panelTournamentTeamViewFormation; its scene object holds its widgets.
public class PanelViewFormation : MonoBehaviour
{
}
