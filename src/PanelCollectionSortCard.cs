using UnityEngine;

// The panel that UIManager wires as panelCollectionSortCard; its scene object holds its widgets.
public class PanelCollectionSortCard : MonoBehaviour
{
}
