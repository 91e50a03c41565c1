using UnityEngine;

// Tints an effect: the colour that its sprites take.
public class ColourControl : MonoBehaviour
{
	public Color targetColor = Color.white;

	void Start()
	{
		foreach (UIWidget widget in GetComponentsInChildren<UIWidget>(true))
		{
			widget.color = targetColor;
		}
	}
}
