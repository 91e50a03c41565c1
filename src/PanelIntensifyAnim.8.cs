/*
 * After a delay, starts the full animation when none is running and the type is zero, otherwise
 * only refreshes the main card.
 */
using UnityEngine;
using System.Collections;

public partial class PanelIntensifyAnim : MonoBehaviour {

        private IEnumerator PlayNewCardAnimate(float delay)
        {
            yield return new WaitForSeconds(delay);
            if (animState == 0)
            {
                if (animType == 0)
                {
                    // Set before the coroutine starts, so another delayed call arriving later
                    // finds a nonzero state and does nothing.
                    animState = 1;
                    _showPosCard = false;
                    StartCoroutine(PlayAnimate());
                }
                else
                {
                    mainCard.needUpdate = true;
                    UpdateCard();
                }
            }
        }
		
}
