using UnityEngine;

public partial class PanelTutorial : MonoBehaviour
{
}
