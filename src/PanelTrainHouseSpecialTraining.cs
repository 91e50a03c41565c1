using UnityEngine;

// The panel that UIManager wires as panelTrainHouseSpecialTraining; its scene object holds its widgets.
public class PanelTrainHouseSpecialTraining : MonoBehaviour
{
}
