using UnityEngine;

// The panel that UIManager wires as panelTrainHouseShortenHour; its scene object holds its widgets.
public class PanelTrainHouseShortenHour : MonoBehaviour
{
}
