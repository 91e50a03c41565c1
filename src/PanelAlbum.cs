using UnityEngine;

// The panel that UIManager wires as panelAlbum; its scene object holds its widgets.
public class PanelAlbum : MonoBehaviour
{
}
