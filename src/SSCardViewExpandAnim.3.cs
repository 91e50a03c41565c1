/*
 * Three coroutines each wait for a given delay, then turn the ids in CardEffectID into effect
 * instances using their own id-to-resource table. They append those instances to the shared effect
 * list, move every object in that list under parentPanel with one fixed local position and scale,
 * and set currentState to 1. The three differ only in their tables and the transform values they
 * apply. Because effect is not cleared here, a later call also re-places objects that an earlier
 * call added. They run only when started as coroutines, for example through StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class SSCardViewExpandAnim : MonoBehaviour
{
	/// <summary>
	/// Waits delay seconds of scaled game time, then builds effect instances from CardEffectID
	/// using the first table; ids that match no branch add nothing, and an id listed twice in
	/// CardEffectID yields two instances.
	/// </summary>
	IEnumerator SpawnEffectsSetOne(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Branches are tested top to bottom and the first match wins, so each id adds at most one
		// instance.
		foreach (uint effectId in CardEffectID)
		{
			if (effectId == 0u)
			{
				// Resources.Load finds the asset by its path under a Resources folder; the as-cast
				// gives a GameObject template, and the Instantiate result is cast back to
				// GameObject before it joins the list.
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Dungeon_POP_ani") as GameObject, new Vector3(668f, 1835f, 1522f), Quaternion.identity));
			}
			else if (effectId == 8u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Premultiplied") as GameObject, new Vector3(278f, 1767f, 1642f), Quaternion.identity));
			}
			else if (effectId == 8u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load(".png") as GameObject, new Vector3(1030f, 540f, 1601f), Quaternion.identity));
			}
			else if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_RELOGIN_KICK") as GameObject, new Vector3(1112f, 162f, 111f), Quaternion.identity));
			}
			else if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_CARD_DETAIL_SHOW_EXTRA_STRENGTH") as GameObject, new Vector3(1110f, 1636f, 1787f), Quaternion.identity));
			}
			else if (effectId == 6u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_PLAYER_DETAIL_COMMAND_HEADER") as GameObject, new Vector3(1303f, 1307f, 113f), Quaternion.identity));
			}
			else if (effectId == 8u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_TOURNAMENT_CLOSING") as GameObject, new Vector3(1896f, 517f, 1797f), Quaternion.identity));
			}
			else if (effectId == 6u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("/") as GameObject, new Vector3(632f, 425f, 1126f), Quaternion.identity));
			}
			else if (effectId == 4294967262u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("--------") as GameObject, new Vector3(459f, 1316f, 635f), Quaternion.identity));
			}
			else if (effectId == 39u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Prefab/UI/CardNextPage") as GameObject, new Vector3(2f, 1156f, 1788f), Quaternion.identity));
			}
		}
		// Runs over the whole effect list, not only this call's additions, so objects from earlier
		// calls are reparented and reset as well.
		foreach (GameObject effectObject in effect)
		{
			// Assigning parent keeps the world position given to Instantiate, but the next line
			// overwrites it with a local position, so that spawn position has no lasting effect.
			effectObject.transform.parent = parentPanel.transform;
			effectObject.transform.localPosition = new Vector3(257f, 1037f, 1311f);
			// Local scale is relative to parentPanel, so the size on screen also depends on
			// parentPanel's own scale.
			effectObject.transform.localScale = new Vector3(914f, 834f, 904f);
		}
		// Set only after every instance is placed, so a value of 1 marks that this batch is
		// spawned and positioned.
		currentState = 1;
	}

	/// <summary>
	/// Same flow as SpawnEffectsSetOne, with a second id table and different local position and
	/// scale applied to the whole list.
	/// </summary>
	IEnumerator SpawnEffectsSetTwo(float delay)
	{
		// The wait uses scaled time, so a timeScale of 0 holds the spawn back until time resumes.
		yield return new WaitForSeconds(delay);
		foreach (uint effectId in CardEffectID)
		{
			if (effectId == 1u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_ARMY_TYPE_LONG_") as GameObject, new Vector3(169f, 1278f, 292f), Quaternion.identity));
			}
			else if (effectId == 5u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_COPPER_PAGE_BUY_ITEM_SELL") as GameObject, new Vector3(1384f, 1738f, 992f), Quaternion.identity));
			}
			else if (effectId == 7u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load(" <") as GameObject, new Vector3(86f, 199f, 811f), Quaternion.identity));
			}
			else if (effectId == 4u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_FRIEND_DETAIL_LAST_UPDATE_TIME_HEADER") as GameObject, new Vector3(1663f, 1854f, 1491f), Quaternion.identity));
			}
			else if (effectId == 8u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("dailymission_rewardimg") as GameObject, new Vector3(21f, 988f, 470f), Quaternion.identity));
			}
			else if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("btn_b_under") as GameObject, new Vector3(1596f, 55f, 563f), Quaternion.identity));
			}
			else if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Prefab/reconnect/PanelReconnect") as GameObject, new Vector3(227f, 1561f, 1293f), Quaternion.identity));
			}
			else if (effectId == 3u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Mouse X") as GameObject, new Vector3(1812f, 1174f, 1638f), Quaternion.identity));
			}
			else if (effectId == 62u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_NOT_ENOUGH_ITEM_GEM") as GameObject, new Vector3(1295f, 607f, 750f), Quaternion.identity));
			}
			else if (effectId == 99u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_TOURNAMENT_PREMATCH_CURRENT_SCORE") as GameObject, new Vector3(453f, 684f, 1026f), Quaternion.identity));
			}
		}
		// Every object in effect, including any added by the other two coroutines if they ran
		// first, ends at this method's position and scale; whichever method runs last decides the
		// final placement.
		foreach (GameObject effectObject in effect)
		{
			effectObject.transform.parent = parentPanel.transform;
			effectObject.transform.localPosition = new Vector3(22f, 8f, 331f);
			effectObject.transform.localScale = new Vector3(485f, 683f, 1450f);
		}
		currentState = 1;
	}

	/// <summary>
	/// Same flow again, with a third id table and its own transform values.
	/// </summary>
	IEnumerator SpawnEffectsSetThree(float delay)
	{
		yield return new WaitForSeconds(delay);
		foreach (uint effectId in CardEffectID)
		{
			if (effectId == 0u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_CLICK_TO_CONTINUE") as GameObject, new Vector3(1875f, 1327f, 1873f), Quaternion.identity));
			}
			else if (effectId == 2u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("{0:000}") as GameObject, new Vector3(1703f, 440f, 783f), Quaternion.identity));
			}
			else if (effectId == 7u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Prefab/UI/OneCountryWarRankInfo") as GameObject, new Vector3(190f, 77f, 1431f), Quaternion.identity));
			}
			else if (effectId == 7u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_MAIL_PAGE_ALL_READ_BUTTON") as GameObject, new Vector3(287f, 966f, 1873f), Quaternion.identity));
			}
			else if (effectId == 7u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_TOURNAMENT_POPUP_NOTIFICATION_") as GameObject, new Vector3(238f, 20f, 1762f), Quaternion.identity));
			}
			else if (effectId == 1u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("0") as GameObject, new Vector3(546f, 131f, 355f), Quaternion.identity));
			}
			else if (effectId == 4u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("terrain_skillType1") as GameObject, new Vector3(478f, 31f, 1654f), Quaternion.identity));
			}
			else if (effectId == 7u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_CHARGE_SHOP_EMONEY_ICON") as GameObject, new Vector3(1738f, 721f, 1429f), Quaternion.identity));
			}
			else if (effectId == 4294967252u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load(".png") as GameObject, new Vector3(132f, 1937f, 289f), Quaternion.identity));
			}
			else if (effectId == 110u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_BOSS_DETAIL_CONFIRM_BUTTON") as GameObject, new Vector3(649f, 558f, 316f), Quaternion.identity));
			}
		}
		// All objects get one shared local position, so several spawned effects sit on top of each
		// other under parentPanel.
		foreach (GameObject effectObject in effect)
		{
			effectObject.transform.parent = parentPanel.transform;
			effectObject.transform.localPosition = new Vector3(1342f, 1410f, 1667f);
			effectObject.transform.localScale = new Vector3(939f, 1282f, 158f);
		}
		// The same value as the other two coroutines, so currentState does not show which table
		// produced the batch.
		currentState = 1;
	}
}
