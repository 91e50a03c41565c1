using UnityEngine;

// A function tile in a card grid; the grid's hit test counts it as a card.
public class FunctionCard : MonoBehaviour
{
}
