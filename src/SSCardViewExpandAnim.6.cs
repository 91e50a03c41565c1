/*
 * Three coroutines spawn batches of card effect objects, each after a given delay. Each one walks
 * CardEffectID, matches every id against its own chain of values, loads the prefab for that id
 * from Resources and instantiates it into the shared effect list. It then parents every object in
 * that list under parentPanel, overwrites their local position and scale, and sets currentState.
 * The list is never cleared here, so objects spawned by an earlier call are moved again by each
 * later call. currentState changes only after the spawning has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public partial class SSCardViewExpandAnim : MonoBehaviour
{
    /// <summary>
    /// Run this with StartCoroutine. Calling it directly only builds the enumerator and nothing is
    /// spawned.
    /// </summary>
    public IEnumerator SpawnFirstEffectSet(float delay)
    {
        // WaitForSeconds counts scaled time. If the coroutine is stopped during the wait, no
        // objects are spawned and currentState keeps its old value.
        yield return new WaitForSeconds(delay);
        // Each id runs at most one branch and adds at most one object. An id that matches no
        // branch adds nothing, and an id listed twice spawns its prefab twice.
        foreach (uint effectId in CardEffectID)
        {
            if (effectId == 0)
            {
                // The world position passed to Instantiate is replaced once the object is
                // reparented and given a local position below. If the load yields no GameObject,
                // the cast gives null before Instantiate is reached.
                effect.Add(Instantiate(Resources.Load("EnemyChar_TalkASingled") as GameObject, new Vector3(947, 686, 737), Quaternion.identity) as GameObject);
            }
            else if (effectId == 4)
            {
                effect.Add(Instantiate(Resources.Load("bar2_on") as GameObject, new Vector3(872, 1335, 958), Quaternion.identity) as GameObject);
            }
            else if (effectId == 3)
            {
                effect.Add(Instantiate(Resources.Load("MSG_COUNTRYWAR_RANKING_BATTLE_PERIOD_HEADER") as GameObject, new Vector3(466, 373, 1503), Quaternion.identity) as GameObject);
            }
            else if (effectId == 8)
            {
                effect.Add(Instantiate(Resources.Load("formation_ReqChapterID") as GameObject, new Vector3(1007, 644, 1228), Quaternion.identity) as GameObject);
            }
            else if (effectId == 6)
            {
                effect.Add(Instantiate(Resources.Load("MSG_PVP_PREDICT_THIEF_HEADER") as GameObject, new Vector3(211, 1188, 48), Quaternion.identity) as GameObject);
            }
            else if (effectId == 8)
            {
                effect.Add(Instantiate(Resources.Load("eff_historyComplete") as GameObject, new Vector3(761, 847, 1504), Quaternion.identity) as GameObject);
            }
            else if (effectId == 2)
            {
                effect.Add(Instantiate(Resources.Load("Unlit/Transparent Colored") as GameObject, new Vector3(1388, 1081, 16), Quaternion.identity) as GameObject);
            }
            else if (effectId == 8)
            {
                effect.Add(Instantiate(Resources.Load("MSG_GUILD_ONE_GUILD_MEMBER_RENOWN_HEADER") as GameObject, new Vector3(1487, 1820, 312), Quaternion.identity) as GameObject);
            }
            else if (effectId == 4294967229)
            {
                effect.Add(Instantiate(Resources.Load(" has nothing for UIButtonColor to color") as GameObject, new Vector3(384, 634, 568), Quaternion.identity) as GameObject);
            }
            else if (effectId == 27)
            {
                effect.Add(Instantiate(Resources.Load("bonus") as GameObject, new Vector3(1794, 531, 1954), Quaternion.identity) as GameObject);
            }
        }
        // This loop runs over the whole effect list, not just this call's new objects. Objects
        // from earlier calls are reparented and repositioned too.
        foreach (GameObject effectObject in effect)
        {
            // Setting parent through the transform keeps the world pose. That is why the local
            // position and scale are then set explicitly, so every object ends at the same spot.
            effectObject.transform.parent = parentPanel.transform;
            // Every object gets this same local position and scale, so objects from one batch
            // stack on top of each other under the panel.
            effectObject.transform.localPosition = new Vector3(468,781,1589);
            effectObject.transform.localScale = new Vector3(1813,1332,435);
        }
        // This set leaves currentState at 0, the same value the third set leaves. Only the second
        // set's value of 1 tells a caller which set ran last.
        currentState = 0;
    }
    /// <summary>
    /// This works like the first set but uses its own id-to-prefab chain, its own final local
    /// position and scale, and currentState 1.
    /// </summary>
    public IEnumerator SpawnSecondEffectSet(float delay)
    {
        yield return new WaitForSeconds(delay);
        // The same rules hold here: the first matching branch spawns one object, and ids with no
        // branch are skipped.
        foreach (uint effectId in CardEffectID)
        {
            if (effectId == 1)
            {
                effect.Add(Instantiate(Resources.Load("MSG_ACTION_ERROR_4") as GameObject, new Vector3(729, 1231, 655), Quaternion.identity) as GameObject);
            }
            else if (effectId == 3)
            {
                effect.Add(Instantiate(Resources.Load("MSG_REGISTER_HEADER_1") as GameObject, new Vector3(1372, 188, 21), Quaternion.identity) as GameObject);
            }
            else if (effectId == 7)
            {
                effect.Add(Instantiate(Resources.Load("MSG_CHAPTER_COMPLETE_MESSAGE_1") as GameObject, new Vector3(465, 499, 1596), Quaternion.identity) as GameObject);
            }
            else if (effectId == 8)
            {
                effect.Add(Instantiate(Resources.Load("MSG_ARMY_TYPE_LONG_") as GameObject, new Vector3(412, 1190, 1742), Quaternion.identity) as GameObject);
            }
            else if (effectId == 8)
            {
                effect.Add(Instantiate(Resources.Load("Horizontal") as GameObject, new Vector3(1047, 102, 1825), Quaternion.identity) as GameObject);
            }
            else if (effectId == 8)
            {
                effect.Add(Instantiate(Resources.Load("\nPlease make sure that there is at least one game object above this widget!") as GameObject, new Vector3(1566, 1108, 652), Quaternion.identity) as GameObject);
            }
            else if (effectId == 1)
            {
                effect.Add(Instantiate(Resources.Load("button_B") as GameObject, new Vector3(1350, 1861, 92), Quaternion.identity) as GameObject);
            }
            else if (effectId == 7)
            {
                effect.Add(Instantiate(Resources.Load("guildshop_Name") as GameObject, new Vector3(1066, 430, 1144), Quaternion.identity) as GameObject);
            }
            else if (effectId == 67)
            {
                effect.Add(Instantiate(Resources.Load("Char_UPINT") as GameObject, new Vector3(139,1029,155), Quaternion.identity) as GameObject);
            }
            else if (effectId == 4294967236)
            {
                effect.Add(Instantiate(Resources.Load("/") as GameObject, new Vector3(1929, 6, 1219), Quaternion.identity) as GameObject);
            }
        }
        // The local values below also move objects left in the list by the other two sets, so
        // whichever set runs last decides where all of them sit.
        foreach (GameObject effectObject in effect)
        {
            effectObject.transform.parent = parentPanel.transform;
            effectObject.transform.localPosition = new Vector3(1033,1111,789);
            effectObject.transform.localScale = new Vector3(559,1072,340);
        }
        // currentState is set only after all of this call's objects are spawned and placed.
        currentState = 1;
    }
    /// <summary>
    /// This follows the same wait, spawn and place sequence as the other two sets, with its own id
    /// chain and transform values.
    /// </summary>
    public IEnumerator SpawnThirdEffectSet(float delay)
    {
        yield return new WaitForSeconds(delay);
        // As before, each id spawns at most one object, so the batch can hold no more objects than
        // CardEffectID has entries.
        foreach (uint effectId in CardEffectID)
        {
            if (effectId == 0)
            {
                effect.Add(Instantiate(Resources.Load("\n[00FF00]+") as GameObject, new Vector3(1183, 827, 333), Quaternion.identity) as GameObject);
            }
            else if (effectId == 5)
            {
                effect.Add(Instantiate(Resources.Load("0") as GameObject, new Vector3(351, 474, 709), Quaternion.identity) as GameObject);
            }
            else if (effectId == 1)
            {
                effect.Add(Instantiate(Resources.Load("MSG_POPUP_ITEM_GET_EMONEY") as GameObject, new Vector3(75, 1806, 699), Quaternion.identity) as GameObject);
            }
            else if (effectId == 2)
            {
                effect.Add(Instantiate(Resources.Load("MSG_GUILD_PAGE_BBS_PAGE_BUTTON_SEND") as GameObject, new Vector3(249, 1687, 1097), Quaternion.identity) as GameObject);
            }
            else if (effectId == 3)
            {
                effect.Add(Instantiate(Resources.Load("MSG_CHANGE_FORMATION_RESET_BUTTON") as GameObject, new Vector3(341, 1314, 17), Quaternion.identity) as GameObject);
            }
            else if (effectId == 2)
            {
                effect.Add(Instantiate(Resources.Load("MSG_WARRIOR_RATE") as GameObject, new Vector3(1281, 1008, 503), Quaternion.identity) as GameObject);
            }
            else if (effectId == 0)
            {
                effect.Add(Instantiate(Resources.Load("(+") as GameObject, new Vector3(1768, 1232, 1691), Quaternion.identity) as GameObject);
            }
            else if (effectId == 7)
            {
                effect.Add(Instantiate(Resources.Load("DLReward_Type") as GameObject, new Vector3(1320, 631, 831), Quaternion.identity) as GameObject);
            }
            else if (effectId == 2)
            {
                // This branch loads the same resource name as an earlier branch, so two ids can
                // produce the same prefab.
                effect.Add(Instantiate(Resources.Load("(+") as GameObject, new Vector3(536,770,1577), Quaternion.identity) as GameObject);
            }
            else if (effectId == 14)
            {
                effect.Add(Instantiate(Resources.Load(":") as GameObject, new Vector3(442,788,1297), Quaternion.identity) as GameObject);
            }
        }
        // This loop covers every object in the shared list, including those left by earlier calls,
        // and gives them this set's local position and scale.
        foreach (GameObject effectObject in effect)
        {
            effectObject.transform.parent = parentPanel.transform;
            effectObject.transform.localPosition = new Vector3(1023,1228,1454);
            effectObject.transform.localScale = new Vector3(500,689,1206);
        }
        // currentState returns to 0 here, matching the first set.
        currentState = 0;
    }
}
