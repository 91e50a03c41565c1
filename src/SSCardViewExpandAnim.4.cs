/*
 * Three coroutines spawn card effects after a delay, differing only in which resources each id
 * maps to, the placement values, and the final state value. Each waits the given time and then
 * walks CardEffectID. For each id it matches, it instantiates a prefab loaded from Resources and
 * appends it to the shared effect list. It then parents every object in that list under
 * parentPanel, overwrites their local position and scale, and only then writes currentState. The
 * first two coroutines set currentState to 0; the third sets it to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SSCardViewExpandAnim : MonoBehaviour
{
	/// <summary>
	/// The delay is counted from when the coroutine is started. WaitForSeconds runs on scaled time,
	/// so a Time.timeScale of 0 holds the spawn back indefinitely.
	/// </summary>
	private IEnumerator SpawnEffectsAfterDelay(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Only the first branch of the if/else chain that matches can run, so each entry adds at
		// most one object. An id that no branch matches adds nothing, and an empty CardEffectID
		// leaves the list unchanged.
		foreach (uint effectId in CardEffectID)
		{
			if (effectId == 0u)
			{
				// If the resource is missing or is not a GameObject, the `as` cast yields null and
				// Object.Instantiate throws. The coroutine then stops before the placement loop
				// and before currentState is written.
				effect.Add((GameObject)Object.Instantiate(Resources.Load("---") as GameObject, new Vector3(1451f, 1268f, 1380f), Quaternion.identity));
			}
			else if (effectId == 6u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_INTENSIFY_BREAK_THROUGH_MESSAGE_LV_MAX_100") as GameObject, new Vector3(205f, 1864f, 1577f), Quaternion.identity));
			}
			else if (effectId == 2u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("HKD") as GameObject, new Vector3(893f, 467f, 27f), Quaternion.identity));
			}
			else if (effectId == 1u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("_walk02") as GameObject, new Vector3(66f, 872f, 1724f), Quaternion.identity));
			}
			else if (effectId == 8u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Item_Gmoney.png") as GameObject, new Vector3(1002f, 621f, 706f), Quaternion.identity));
			}
			else if (effectId == 5u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("item_BuyGprice") as GameObject, new Vector3(312f, 766f, 1300f), Quaternion.identity));
			}
			else if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load(">") as GameObject, new Vector3(1134f, 1544f, 1037f), Quaternion.identity));
			}
			else if (effectId == 3u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("buff_APDEF") as GameObject, new Vector3(1568f, 128f, 448f), Quaternion.identity));
			}
			else if (effectId == 24u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("WarCity_MEnemy_id") as GameObject, new Vector3(529f, 889f, 1781f), Quaternion.identity));
			}
			else if (effectId == 66u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("shopItem037.png") as GameObject, new Vector3(1008f, 200f, 118f), Quaternion.identity));
			}
		}
		// This loop walks the whole effect list, not just the objects added above. Anything
		// already in the list from an earlier run is also reparented and given the same position
		// and scale.
		foreach (GameObject item2 in effect)
		{
			item2.transform.parent = parentPanel.transform;
			// Setting the parent first and then the local position replaces the world position
			// passed to Instantiate. The spawn coordinates above therefore do not decide where the
			// object ends up.
			item2.transform.localPosition = new Vector3(101f, 1218f, 1716f);
			item2.transform.localScale = new Vector3(1857f, 1884f, 177f);
		}
		// The state is written only after every object has been spawned and placed, so code that
		// reads currentState sees it change only once the effects exist.
		currentState = 0;
	}

	/// <summary>
	/// This follows the same wait, spawn and place sequence as SpawnEffectsAfterDelay, but with its
	/// own resource per id, its own local position and scale, and also ends with currentState at 0.
	/// </summary>
	private IEnumerator SpawnEffects(float delay)
	{
		yield return new WaitForSeconds(delay);
		foreach (uint effectId in CardEffectID)
		{
			if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_FRIEND_DETAIL_LAST_UPDATE_TIME_HEADER") as GameObject, new Vector3(1787f, 1219f, 991f), Quaternion.identity));
			}
			else if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("\n") as GameObject, new Vector3(1470f, 1934f, 834f), Quaternion.identity));
			}
			else if (effectId == 4u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_GUILD_PAGE_HRM_ACCEPT_TAG") as GameObject, new Vector3(1869f, 813f, 778f), Quaternion.identity));
			}
			else if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_CARD_DETAIL_CONFIRM_BUTTON") as GameObject, new Vector3(1565f, 92f, 270f), Quaternion.identity));
			}
			else if (effectId == 1u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("{0}{1}") as GameObject, new Vector3(532f, 228f, 1106f), Quaternion.identity));
			}
			else if (effectId == 7u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Key Repeat. Key = ") as GameObject, new Vector3(598f, 887f, 250f), Quaternion.identity));
			}
			else if (effectId == 6u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load(".png") as GameObject, new Vector3(797f, 1971f, 1849f), Quaternion.identity));
			}
			else if (effectId == 6u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_INTENSIFY_PAGE_AWAKE_INDUCTION") as GameObject, new Vector3(432f, 1528f, 1186f), Quaternion.identity));
			}
			else if (effectId == 4294967260u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("buff_id") as GameObject, new Vector3(782f, 1131f, 1886f), Quaternion.identity));
			}
			else if (effectId == 110u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_DUNGEON_REWARD_HEADER") as GameObject, new Vector3(302f, 607f, 1326f), Quaternion.identity));
			}
		}
		// As in the other coroutines, this overwrites the transform of every entry in the shared
		// list with one fixed local position and scale.
		foreach (GameObject item2 in effect)
		{
			item2.transform.parent = parentPanel.transform;
			item2.transform.localPosition = new Vector3(1029f, 1862f, 1912f);
			item2.transform.localScale = new Vector3(1029f, 239f, 982f);
		}
		currentState = 0;
	}

	/// <summary>
	/// The same sequence again with another set of resources and placement values. It is the only
	/// one of the three that leaves currentState at 1 rather than 0.
	/// </summary>
	private IEnumerator SpawnEffectsAndActivate(float delay)
	{
		yield return new WaitForSeconds(delay);
		foreach (uint effectId in CardEffectID)
		{
			if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_COUNTRYWAR_GET_TOWN_STATUS_FAIL") as GameObject, new Vector3(1326f, 315f, 343f), Quaternion.identity));
			}
			else if (effectId == 1u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Strings") as GameObject, new Vector3(1829f, 1110f, 629f), Quaternion.identity));
			}
			else if (effectId == 8u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_RANKING_PAGE_GUILD_WAR_HEADER") as GameObject, new Vector3(1255f, 299f, 573f), Quaternion.identity));
			}
			else if (effectId == 4u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_PK_ERROR_PROTECT_TIME") as GameObject, new Vector3(435f, 876f, 361f), Quaternion.identity));
			}
			else if (effectId == 3u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_INTENSIFY_RESULT_SKILL_1_HEADER") as GameObject, new Vector3(965f, 1802f, 1507f), Quaternion.identity));
			}
			else if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Renemy_id") as GameObject, new Vector3(560f, 420f, 973f), Quaternion.identity));
			}
			else if (effectId == 1u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("/") as GameObject, new Vector3(1497f, 1143f, 160f), Quaternion.identity));
			}
			else if (effectId == 3u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_DUNGEON_POINT_ALLOCATION_REMAIN_POINT") as GameObject, new Vector3(588f, 1590f, 1580f), Quaternion.identity));
			}
			else if (effectId == 4294967186u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Audio/rtp_sfx21") as GameObject, new Vector3(1047f, 641f, 999f), Quaternion.identity));
			}
			else if (effectId == 15u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_MAIL_CONTENT_DELETE_MAIL_BUTTON") as GameObject, new Vector3(1108f, 936f, 36f), Quaternion.identity));
			}
		}
		// All objects in effect end up under parentPanel with identical local position and scale,
		// so individual offsets from Instantiate are lost.
		foreach (GameObject item2 in effect)
		{
			item2.transform.parent = parentPanel.transform;
			item2.transform.localPosition = new Vector3(156f, 854f, 1980f);
			item2.transform.localScale = new Vector3(312f, 1402f, 614f);
		}
		// Like the other two coroutines, this runs only after the placement loop finishes. A throw
		// in any earlier step leaves currentState unchanged.
		currentState = 1;
	}
}
