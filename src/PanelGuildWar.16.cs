/*
 * Holds a coroutine that, after a delay, records a target alpha for an icon in the shared
 * elementAni map, plus the enum of guild war phases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Protocol;
using DG.Tweening;

/// <summary>
/// 战盟模块界面
/// </summary>

public partial class PanelGuildWar : MonoBehaviour
{
    private IEnumerator DelayToFadeOut(UISprite mIcon, float alpha, float delay)
    {
        // An icon already at the target alpha is skipped with no wait.
        if (mIcon.color.a != alpha)
        {
            yield return new WaitForSeconds(delay);
            // Adds or overwrites the entry, so repeated calls for one icon keep only the latest
            // alpha.
            if (!elementAni.ContainsKey(mIcon))
            {
                elementAni.Add(mIcon, alpha);
            }
            else
            {
                elementAni[mIcon] = alpha;
            }
        }

    }

    public enum GW_STATE
    {
        GW_STATE_IDLE,				//0 - 无事
        GW_STATE_READY,				//1 - 备战
        GW_STATE_BUILD,				//2 - 建造
        GW_STATE_FIGHT,				//3 - 战斗
        GW_STATE_REST,				//4 - 创建场景前休眠
        GW_STATE_END,				//5 - 战争结束阶段
    }
}
