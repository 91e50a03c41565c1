/*
 * Waits `duration` seconds, then creates one or more effect prefabs loaded from Resources for each
 * ID in CardEffectID and appends them to the shared `effect` list. Every object in that list is
 * then placed under parentPanel with a fixed local position and scale, and currentState is set to
 * 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class SSCardViewExpandAnim : MonoBehaviour {
	
	/// <summary>
	/// The delay only happens when this runs as a coroutine; a plain call just builds the iterator
	/// and does nothing.
	/// </summary>
	IEnumerator OnTriggerButton(){
		yield return new WaitForSeconds(duration);
		// An ID that matches no branch adds nothing, and IDs repeated in CardEffectID each add
		// their own copy.
		foreach (uint effectID in CardEffectID){
			if(effectID == (uint)CardEffectList.BOTH){
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/HolyLightEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}else if(effectID == (uint)CardEffectList.Fog){
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/FogEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}else if(effectID == (uint)CardEffectList.Lighting){
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/LightingEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}else if(effectID == (uint)CardEffectList.Rainning){
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/RainingHeavyEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}else if(effectID == (uint)CardEffectList.Wind){
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/WindEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}else if(effectID == (uint)CardEffectList.Snow){
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/SnowEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}else if(effectID == (uint)CardEffectList.Fog_Rainning){
				// This combined ID adds two objects, fog first and then heavy rain.
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/FogEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/RainingHeavyEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}else if(effectID == (uint)CardEffectList.Billow){
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/BillowEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}else if(effectID == (uint)CardEffectList.Sparkling){
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/FireSparkEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}else if(effectID == (uint)CardEffectList.Cherries){
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/CardEffect/CherryEffect") as GameObject, new Vector3(0, 0, 0), Quaternion.identity));
			}
		}
		// Loops over the whole list, so effects added before this call are re-parented and reset
		// as well.
		foreach (GameObject ef in effect){
			ef.transform.parent = parentPanel.transform;
			// Set after the parent change, so these values are relative to parentPanel.
			ef.transform.localPosition = new Vector3(-174,57,-3);
			ef.transform.localScale = new Vector3(1.4f,1.4f,1f);
		}
		// Set only once every effect has been placed.
		currentState = 1;
	}
}
