using UnityEngine;

// The panel that UIManager wires as panelTrainHouse; its scene object holds its widgets.
public class PanelTrainHouse : MonoBehaviour
{
}
