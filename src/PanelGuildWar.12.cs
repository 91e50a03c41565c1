/*
 * Coroutine that switches a panel's active state only after waiting the given number of seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class PanelGuildWar : MonoBehaviour
{
    public IEnumerator PanelFade(GameObject panel, bool active, float fadeTime)
    {
        // If the panel is already in the requested state, it ends at once without waiting.
        if(panel.activeSelf != active)
        {
            yield return new WaitForSeconds(fadeTime);
            panel.SetActive(active);
        }
    }
}
