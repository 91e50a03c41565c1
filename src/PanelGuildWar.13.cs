/*
 * Coroutines that, after a delay, either set a GameObject active or inactive or record a target
 * alpha for a UISprite in _fadedSprites; neither waits when the object or sprite already matches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PanelGuildWar : MonoBehaviour
{
    #region ScreenAnimations

    public IEnumerator PlayScreenAnimation(GameObject obj, bool active, float delay)
    {
        // Checked only before the wait, so the state is not rechecked after the delay.
        if (obj.activeSelf != active)
        {
            yield return new WaitForSeconds(delay);
            obj.SetActive(active);
        }
        yield break;
    }

    IEnumerator AnimateIn(UISprite sprite, float alpha, float delay)
    {
        if (sprite.color.a != alpha)
        {
            yield return new WaitForSeconds(delay);
            // Overwriting an existing entry lets the latest requested alpha replace an earlier
            // one.
            if (_fadedSprites.ContainsKey(sprite))
            {
                _fadedSprites[sprite] = alpha;
            }
            else
            {
                _fadedSprites.Add(sprite, alpha);
            }
        }

        yield break;
    }

    #endregion
}
