using UnityEngine;

public class FlagAnimationPlay : MonoBehaviour
{
	public UISlicedSprite Flag;
 
	private float TICK_SPEED = 0.1f;
	private int spriteSelect = 1;
	private float tick = 0.0f; //Animation tick

	void Start()
	{
	}

	void Update()
	{
		if (tick >= TICK_SPEED)
		{
			spriteSelect++;
			// Frames cycle from 1 through 10, then wrap back to 1.
			if (spriteSelect > 10)
			{
				spriteSelect = 1;
			}
			// The frame number is padded to two digits, so frame 3 gives "flag_0003".
			Flag.spriteName = "flag_00" + spriteSelect.ToString("00");
			// Subtracting rather than zeroing keeps the leftover time, so frame pacing does not
			// drift.
			tick -= TICK_SPEED;
		}
		tick += Time.deltaTime;
	}
}
