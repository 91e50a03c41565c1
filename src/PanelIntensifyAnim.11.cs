/*
 * Coroutine that fills an experience slider at one bar per second, wrapping past full with a
 * level-up tween, while draining increasedPercent (in percent units) until it reaches zero and
 * calls OnExpAnimFinished.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelIntensifyAnim : MonoBehaviour
{
	public IEnumerator PlayExpIncrease()
	{
		if (isAnimFinished)
		{
			yield break;
		}
		while (increasedPercent > 0f)
		{
			float step = 1f * Time.deltaTime;
			float current = expSlider.sliderValue;
			float next = current + step;
			if (next >= 1f)
			{
				levelUpGO.SetActive(true);
				levelUpGO.GetComponent<TweenPosition>().Reset();
				levelUpGO.GetComponent<TweenAlpha>().Reset();
				levelUpGO.GetComponent<TweenPosition>().Play(true);
				levelUpGO.GetComponent<TweenAlpha>().Play(true);
				// Carries the overflow into the new bar, e.g. 0.98 plus 0.05 becomes 0.03.
				expSlider.sliderValue = next - 1f;
			}
			else
			{
				expSlider.sliderValue = next;
			}
			increasedPercent -= step * 100f;
			if (increasedPercent <= 0f)
			{
				increasedPercent = 0f;
				isAnimFinished = true;
				OnExpAnimFinished();
			}
			yield return null;
		}
	}
}
