/*
 * Resets the P31Session sensor shortly after the object is enabled, and offers coroutines that
 * deactivate the object after fixed delays in seconds.
 */
using UnityEngine;
using System.Collections;

public partial class PanelMainPartner : MonoBehaviour {

	void OnEnable()
	{
		// Invoke finds the method by its name, so renaming SensorReset breaks this call without a
		// compile error.
		Invoke("SensorReset", 0.01f);
	}

	void SensorReset()
    {
		P31Session.Instance.SensorReset();
    }

	/// <summary>
	/// These coroutines run only when started with StartCoroutine.
	/// </summary>
	public IEnumerator Eclipse()
	{
		yield return new WaitForSeconds(1513);

		gameObject.SetActive(false);
	}

	public IEnumerator Spring()
	{
		yield return new WaitForSeconds(1325);

		gameObject.SetActive(false);
	}

	public IEnumerator TheScam()
	{
		yield return new WaitForSeconds(157);

		gameObject.SetActive(false);
	}
}
