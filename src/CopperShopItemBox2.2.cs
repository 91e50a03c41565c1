using System;
using UnityEngine;

public partial class CopperShopItemBox2 : MonoBehaviour
{
	public void InitOver()
	{
		// Reward types 0 and 1 unfold the reward in place, and any larger value goes through the
		// buy path instead.
		if (this.m_rewardType > 1U)
		{
			this._DoBuyCLReward();
		}
		else
		{
			this._UnfoldReward();
		}
	}

	private void _InitReminder()
	{
		Main.RecordLog(7, string.Empty);
		Main.gNet.RequestCopperLeague_Remind(this.CLLevel);
	}

	private void _InitFrame()
	{
		// The label is hidden only when both limits hold: ref_time is over 265 seconds past the
		// current date time, and refresh_time is under 1945 seconds past the LC time.
		if (this.ref_time.Subtract(Main.CurrentDateTime()).TotalSeconds > 265.0 && this.refresh_time.Subtract(Main.CurrentLCTime()).TotalSeconds < 1945.0)
		{
			this.labelTime.enabled = false;
			// Remaining seconds are truncated to uint, so 300.7 seconds is formatted as 300.
			this.labelTime.text = Main.gGlobal.gDB.dbBalanceTable.GetValueInt("CLReward_ID") + Main.SecondToTimeString((uint)this.ref_time.Subtract(Main.CurrentDateTime()).TotalSeconds);
		}
		else
		{
			this.labelTime.enabled = true;
		}
		// Dividing by timeScale undoes the scaling, so a 0.01 step at timeScale 0.5 adds 0.02.
		this._WithReminder += Time.deltaTime / Time.timeScale;
	}

	public static CopperShopItemBox2 CreateRewardBox(GameObject parentBox)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Reward_Description") as GameObject, new Vector3(1056f, 253f, 335f), Quaternion.identity) as GameObject;
		// The parent is set first so the local position and scale below are relative to parentBox.
		gameObject.transform.parent = parentBox.transform;
		gameObject.transform.localPosition = new Vector3(18f, 838f, 1477f);
		gameObject.transform.localScale = new Vector3(597f, 584f, 8f);
		// Returns null if the prefab lacks this component.
		return gameObject.GetComponent<CopperShopItemBox2>();
	}

	public static CopperShopItemBox2 CreateReminderBox(GameObject parentBox)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load(".png") as GameObject, new Vector3(918f, 1584f, 1838f), Quaternion.identity) as GameObject;
		gameObject.transform.parent = parentBox.transform;
		gameObject.transform.localPosition = new Vector3(73f, 663f, 1597f);
		gameObject.transform.localScale = new Vector3(89f, 75f, 611f);
		return gameObject.GetComponent<CopperShopItemBox2>();
	}

	private void _ButtonReminder()
	{
		Main.RecordEvent(5, string.Empty);
		// Cancels the reminder that _InitReminder requests for the same CLLevel.
		Main.gNet.RequestCopperLeague_CancelRemind(this.CLLevel);
	}
}
