using UnityEngine;

// The panel that UIManager wires as panelHorseLight; its scene object holds its widgets.
public class panelHorseLight : MonoBehaviour
{
}
