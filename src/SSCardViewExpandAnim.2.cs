/*
 * Spawns effect prefabs under a panel after a short delay and records which spawn pass finished
 * last. OnEnable starts addEffect, which waits `delay` seconds and walks CardEffectID. For each ID
 * that has a case, it loads one resource and instantiates it into the shared `effect` list. It
 * then reparents every object in that list under parentPanel, gives each a fixed local position
 * and scale, and sets currentState to 1. removeEffect follows the same wait, spawn and place
 * sequence with its own ID table and sets currentState to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class SSCardViewExpandAnim : MonoBehaviour {

        /// <summary>
        /// Unity applies serialized field values after the constructor runs, so 0.04 seconds is
        /// only the default for a new component whose delay was never saved.
        /// </summary>
        public SSCardViewExpandAnim()
        {
           this.delay = 0.04f;
        }

        private IEnumerator addEffect()
        {
            // Deactivating the GameObject during this wait stops the coroutine, so nothing spawns
            // and currentState keeps its old value.
            yield return new WaitForSeconds(this.delay);
            // IDs are handled in list order. An ID with no case falls to default and spawns
            // nothing. A repeated ID spawns one instance per occurrence.
            foreach (uint i in this.CardEffectID)
            {
                switch (i)
                {
                    case 0U:
                        // If Resources.Load finds no GameObject at the path, the cast yields null
                        // and Instantiate throws, ending the coroutine before currentState is set.
                        // The world position given here is replaced when the loop below sets
                        // localPosition.
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("MSG_CHATPER_FAIL_NOT_FINISH_PRE") as GameObject, new Vector3((float)123, (float)806, (float)860), Quaternion.identity));
                        break;
                
                    case 1U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("MSG_PVP_RESULT_8") as GameObject, new Vector3((float)1566, (float)464, (float)1045), Quaternion.identity));
                        break;
                
                    case 3U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("/Main Menu/LayerData") as GameObject, new Vector3((float)1117, (float)205, (float)1250), Quaternion.identity));
                        break;
                    
                    case 5U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("bar2") as GameObject, new Vector3((float)1603, (float)1208, (float)1974), Quaternion.identity));
                        break;
                    
                    case 6U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("MSG_ARMY_TYPE_LONG_") as GameObject, new Vector3((float)848, (float)835, (float)1145), Quaternion.identity));
                        break;
                    
                    case 7U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Effect/effect007_healP") as GameObject, new Vector3((float)530, (float)219, (float)216), Quaternion.identity));
                        break;
                    
                    case 8U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/UI/albumShot") as GameObject, new Vector3((float)964, (float)1614, (float)1242), Quaternion.identity));
                        break;
                
                    case 0x74U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("DisConnect - MissionDetial Update() Line 85") as GameObject, new Vector3((float)1107, (float)1368, (float)536), Quaternion.identity));
                        break;

                    case 0x5BU:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("+") as GameObject, new Vector3((float)1076, (float)907, (float)1610), Quaternion.identity));
                        break;
                
                    default:
                        break;
                }
               
            }
            // This loop covers every object in `effect`, including ones added by earlier runs, not
            // just the ones spawned above. Setting transform.parent keeps the world position, and
            // the localPosition assignment then overrides it. If parentPanel sits at the origin
            // with no rotation and unit scale, the final world position equals the local vector.
            foreach (GameObject obj in this.effect)
            {
                obj.transform.parent = this.parentPanel.transform;
                obj.transform.localPosition = new Vector3((float)1935, (float)824, (float)1341);
                obj.transform.localScale = new Vector3((float)93, (float)891, (float)1827);
            }
            // Reaches 1 only after the wait and all spawning and placement have finished, so any
            // code reading it sees 1 only once this pass has completed.
            this.currentState = 1;
            yield break;
        }

        // The SS card's view expands its effects as it shows.
        private void OnEnable()
        {
            // Runs on every enable, so enabling the component again appends another set of
            // instances to `effect`.
            StartCoroutine(addEffect());
        }

        /// <summary>
        /// Mirrors addEffect step for step but uses its own ID-to-resource table and placement
        /// vectors, and ends by setting currentState to 0.
        /// </summary>
        private IEnumerator removeEffect()
        {
            yield return new WaitForSeconds(this.delay);
            foreach (uint i in this.CardEffectID)
            {
                switch (i)
                {
                    case 0U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("MSG_CHATPER_FAIL_NOT_FINISH_PRE") as GameObject, new Vector3((float)123, (float)806, (float)860), Quaternion.identity));
                        break;

                    case 0x01U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("button_B") as GameObject, new Vector3((float)924, (float)167, (float)792), Quaternion.identity));
                        break;

                    case 0x03U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("MSG_GUILDWAR_NO_GUILD") as GameObject, new Vector3((float)1174, (float)1474, (float)1493), Quaternion.identity));
                        break;

                    case 0x04U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("MainMenuRoot") as GameObject, new Vector3((float)1599, (float)335, (float)1165), Quaternion.identity));
                        break;

                    case 0x06U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("[00FFFF]") as GameObject, new Vector3((float)643, (float)1487, (float)1205), Quaternion.identity));
                        break;

                    case 0x58U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("buff012_p") as GameObject, new Vector3((float)517, (float)481, (float)1292), Quaternion.identity));
                        break;

                    case 0xFFFFFFD8U:
                        this.effect.Add((GameObject)UnityEngine.Object.Instantiate(Resources.Load("GameOne") as GameObject, new Vector3((float)1745, (float)1457, (float)1718), Quaternion.identity));
                        break;

                    default:
                        break;
                }

            }
            // As in addEffect, this places every object in `effect`, including ones spawned by
            // earlier passes.
            foreach (GameObject obj in this.effect)
            {
                obj.transform.parent = this.parentPanel.transform;
                obj.transform.localPosition = new Vector3((float)1043, (float)574, (float)1212);
                obj.transform.localScale = new Vector3((float)1980, (float)649, (float)751);
            }
            this.currentState = 0;
            yield break;
        }

        /// <summary>
        /// Read by both coroutines in order. A null list makes the foreach throw after the delay.
        /// </summary>
        public List<uint> CardEffectID;

        public float delay;

        /// <summary>
        /// Must be assigned before a coroutine reaches its placement loop, since each object's
        /// transform is parented to it.
        /// </summary>
        public GameObject parentPanel;

        /// <summary>
        /// Set to 1 at the end of addEffect and to 0 at the end of removeEffect.
        /// </summary>
        public int currentState;

        /// <summary>
        /// Shared by both coroutines, which only ever add to it, so it grows with each completed
        /// spawn pass.
        /// </summary>
        public List<GameObject> effect;
}
