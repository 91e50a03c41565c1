using UnityEngine;

// The day-login panel of a camp change: it shows with the camp and its change times.
public class PanelDayLogin : MonoBehaviour
{
	public int campFlag;
	public uint campChangeTime, campChangeRecoveryTime;

	public void Show(int campFlag, uint campChangeTime, uint campChangeRecoveryTime)
	{
		this.campFlag = campFlag;
		this.campChangeTime = campChangeTime;
		this.campChangeRecoveryTime = campChangeRecoveryTime;
		gameObject.SetActive(true);
	}
}
