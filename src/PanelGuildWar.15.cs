/*
 * Coroutine that waits, then records a sprite's target alpha in spriteTargetAlphas, unless the
 * sprite already had that alpha when started.
 */
using System.Collections;

using UnityEngine;

public partial class PanelGuildWar : MonoBehaviour
{
	private IEnumerator RecordSpriteAlphaAfterDelay(UISprite sprite, float alpha, float delay)
	{
		// The alpha is compared only before the wait, so a change during the delay does not cancel
		// the recording.
		if (sprite.color.a != alpha)
		{
			yield return new WaitForSeconds(delay);
			// Adds a new entry or overwrites an existing one, so the latest finished call decides
			// the target.
			if (!spriteTargetAlphas.ContainsKey(sprite))
			{
				spriteTargetAlphas.Add(sprite, alpha);
			}
			else
			{
				spriteTargetAlphas[sprite] = alpha;
			}
		}
	}
}
