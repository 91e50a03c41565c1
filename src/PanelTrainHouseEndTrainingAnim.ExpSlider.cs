/*
 * Coroutine that fills the experience slider frame by frame, then marks the animation finished and
 * shows Next.
 */
using UnityEngine;
using System.Collections;

public partial class PanelTrainHouseEndTrainingAnim : MonoBehaviour{


    IEnumerator AnimateExpSlider () {
		if (!animFinished) {
			// Drains the amount over about two seconds; 0.5 gives 0.25 per second.
			float rate = expToAdd / 2f;
			float current = expSlider.sliderValue;
			while (expToAdd > 0f) {
				float delta = rate * Time.deltaTime;
				float previous = current;
				float next = previous + delta;
				// Filling the slider drops the remainder, ending the loop this frame.
				if (next >= 1f) {
					expSlider.sliderValue = 1f;
					expToAdd = 0f;
				} else {
					expSlider.sliderValue = next;
					current = next;
				}
				expToAdd -= delta * 1f;
				if (expToAdd <= 0f) {
					expToAdd = 0f;
					animFinished = true;
					Next.SetActive(true);
				}
				yield return null;
			}
		}
		yield break;
	}

}
