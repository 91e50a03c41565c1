using UnityEngine;

// The reward wheel of a commission row: it spins from the start until the reward is known, then
// stops on it and tells its row.
public class BonusSlotWheel : MonoBehaviour
{
	public bool spinning;
	public int result = -1;

	public void StartSlot(bool isGuild)
	{
		spinning = true;
		result = -1;
	}

	public void StartSpin(bool isGuild) { StartSlot(isGuild); }

	public void StopSlot(int reward)
	{
		spinning = false;
		result = reward;
		transform.parent.SendMessage("OnSlotStopped", null, SendMessageOptions.DontRequireReceiver);
	}

	public void SetTargetState() { spinning = false; }

	public void Reset()
	{
		spinning = false;
		result = -1;
	}
}
