/*
 * Two coroutines wait a given number of seconds and then move the panel's strengthening animation
 * on. The first acts only while animState is still 0, starting the show phase or the alternative
 * sequence. The second acts only once animState has left 0 and sets the level-max marker's
 * visibility.
 */
using UnityEngine;
using System.Collections;

public partial class PanelIntensifyAnim : MonoBehaviour
{
    #region 强化成功动画
    public IEnumerator PlayIntensifyEnd(float time)
    {
        yield return new WaitForSeconds(time);
        // If animState changed during the wait, nothing happens, so a late call cannot restart a
        // sequence that is already running.
        if (animState == 0)
        {
            if (animType == 0)
            {
                animState = 1;
                firstPlayBack = false;
                StartCoroutine(PlayIntensifyShow());
            }
            else
            {
                mainCard.needUpdate = false;
                PlayIntensify00();
            }
        }
    }
    public IEnumerator PlayIntensifyEndDelay(float time)
    {
        yield return new WaitForSeconds(time);
        if (animState != 0)
        {
            if (animType == 0)
            {
                if (mainCard.partnerInfo != null)
                {
                    if (mainCard.partnerInfo.strengthenInfo != null)
                    {
                        // Above 3, the marker hides only at the partner's overall max level;
                        // otherwise it hides when the level equals maxStrengthen.
                        if (mainCard.partnerInfo.strengthenInfo.curStrengthen > 3)
                        {
                            if (mainCard.partnerInfo.strengthenLevel >= mainCard.partnerInfo.maxStrengthenLevel)
                            {
                                set1LevelMaxGO.SetActive(false);
                            }
                        }
                        else if (mainCard.partnerInfo.strengthenInfo.maxStrengthen == mainCard.partnerInfo.strengthenLevel)
                        {
                            set1LevelMaxGO.SetActive(false);
                        }
                    }
                }
                // The item check runs after the partner check, so when both match, the marker ends
                // up shown.
                if (mainCard.ItemInfo != null && mainCard.ItemInfo.itemDetailInfo != null && mainCard.ItemInfo.itemDetailInfo.maxStrengthenLevel == mainCard.ItemInfo.strengthenLevel)
                {
                    set1LevelMaxGO.SetActive(true);
                }
            }
        }
    }

    #endregion
}
