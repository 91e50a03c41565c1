/*
 * Coroutine that waits a given delay, then creates one prefab instance from Resources for each
 * matching id in CardEffectID and appends it to the effect list. It then moves every object in
 * that list under parentPanel with a shared local position and scale, and finally sets
 * currentState to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SSCardViewExpandAnim : MonoBehaviour
{
	/// <summary>
	/// Runs only when started as a coroutine. An id with no matching branch adds nothing, and a
	/// repeated id adds one instance per occurrence.
	/// </summary>
	public IEnumerator ShowCardEffects(float delay)
	{
		yield return new WaitForSeconds(delay);

		foreach (uint effectId in CardEffectID)
		{
			if (effectId == 1u)
			{
				effect.Add((GameObject)Instantiate(Resources.Load(">") as GameObject, new Vector3(528f, 933f, 1878f), Quaternion.identity));
			}
			else if (effectId == 7u)
			{
				effect.Add((GameObject)Instantiate(Resources.Load("level_4") as GameObject, new Vector3(679f, 1552f, 1049f), Quaternion.identity));
			}
			else if (effectId == 3u)
			{
				effect.Add((GameObject)Instantiate(Resources.Load("EnemyChar_skill3ID") as GameObject, new Vector3(593f, 56f, 1907f), Quaternion.identity));
			}
			else if (effectId == 6u)
			{
				effect.Add((GameObject)Instantiate(Resources.Load("btn_b_middle") as GameObject, new Vector3(1777f, 1317f, 1195f), Quaternion.identity));
			}
			else if (effectId == 2u)
			{
				effect.Add((GameObject)Instantiate(Resources.Load(" (AlphaClip)") as GameObject, new Vector3(1271f, 1029f, 925f), Quaternion.identity));
			}
			else if (effectId == 0u)
			{
				effect.Add((GameObject)Instantiate(Resources.Load("Content") as GameObject, new Vector3(1278f, 1006f, 1760f), Quaternion.identity));
			}
			else if (effectId == 4u)
			{
				effect.Add((GameObject)Instantiate(Resources.Load("WarCity_Des03") as GameObject, new Vector3(1817f, 1878f, 272f), Quaternion.identity));
			}
			else if (effectId == 35u)
			{
				effect.Add((GameObject)Instantiate(Resources.Load("Prefab/Effect/WeatherEffect/HolyLightEffect") as GameObject, new Vector3(731f, 806f, 836f), Quaternion.identity));
			}
			else if (effectId == 4294967285u)
			{
				effect.Add((GameObject)Instantiate(Resources.Load("MSG_GUILD_PAGE_ONE_STRONGHOLD_NAME_") as GameObject, new Vector3(1245f, 306f, 1382f), Quaternion.identity));
			}
		}

		// Loops over the whole effect list, so any objects already in it from earlier are also
		// reparented and reset.
		foreach (GameObject effectObject in effect)
		{
			// Setting the parent first makes the next two assignments relative to parentPanel,
			// replacing the world positions given to Instantiate.
			effectObject.transform.parent = parentPanel.transform;
			effectObject.transform.localPosition = new Vector3(361f, 1605f, 875f);
			effectObject.transform.localScale = new Vector3(1402f, 216f, 146f);
		}

		// Changes only after the delay and all placement have finished.
		currentState = 1;
	}
}
