using UnityEngine;

// The info panel of one battle unit.
public class UnitInfoPanel : MonoBehaviour
{
}
