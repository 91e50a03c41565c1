/*
 * Coroutine that, after a delay, records a target alpha for a sprite in the shared spriteAlphas
 * map, overwriting any earlier entry.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public partial class PanelGuildWar : MonoBehaviour
{
    IEnumerator RecordSpriteAlpha(UISprite sprite, float alpha, float delay)
    {
        // The alpha is checked only before the wait, so a change during the delay does not cancel
        // the recording.
        if (sprite.color.a != alpha)
        {
            yield return new WaitForSeconds(delay);

            if (!spriteAlphas.ContainsKey(sprite))
            {
                spriteAlphas.Add(sprite, alpha);
            }
            else
            {
                spriteAlphas[sprite] = alpha;
            }
        }
    }
}
