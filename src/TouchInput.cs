using UnityEngine;

// The player's touch, as the scripts ask it (Main.gTouch).
public class TouchInput
{
	public bool isPressed
	{
		get { return Input.GetMouseButton(0); }
	}
}
