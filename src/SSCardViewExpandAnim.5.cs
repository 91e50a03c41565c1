/*
 * Three coroutines each wait the given delay, then for every ID in CardEffectID load a prefab from
 * Resources chosen by that ID, instantiate it and append it to the shared effect list. Each then
 * moves every object in effect under parentPanel with a fixed local position and scale, and sets
 * currentState: 1 after Expand or Change, 0 after Restore. Each method has its own ID-to-prefab
 * table, and an ID matching no branch adds nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public partial class SSCardViewExpandAnim : MonoBehaviour
{
	/// <summary>
	/// This must be started with StartCoroutine. Calling it directly only builds the iterator and
	/// runs none of the body.
	/// </summary>
	public IEnumerator Expand(float delay)
	{
		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the wait does not
		// finish.
		yield return new WaitForSeconds(delay);
		// IDs are handled in list order. A repeated ID creates one object per occurrence, and an
		// ID such as 4 matches no branch here and creates nothing.
		foreach (uint item in CardEffectID)
		{
			if (item == 1)
			{
				// The world position given to Instantiate does not decide where the object ends
				// up, because the second loop overwrites localPosition after parenting.
				effect.Add((GameObject)Object.Instantiate(Resources.Load("rank_E") as GameObject, new Vector3(1225f, 1096f, 767f), Quaternion.identity));
			}
			else if (item == 2)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Commission_Name") as GameObject, new Vector3(998f, 1031f, 1575f), Quaternion.identity));
			}
			else if (item == 3)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Unlit/Transparent Colored") as GameObject, new Vector3(580f, 153f, 465f), Quaternion.identity));
			}
			else if (item == 5)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("posTitle_A") as GameObject, new Vector3(1093f, 158f, 595f), Quaternion.identity));
			}
			else if (item == 6)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("bar1_on") as GameObject, new Vector3(204f, 1271f, 1009f), Quaternion.identity));
			}
			else if (item == 0)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("itemskill_id") as GameObject, new Vector3(1720f, 696f, 212f), Quaternion.identity));
			}
			else if (item == 100)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("\n") as GameObject, new Vector3(276f, 378f, 49f), Quaternion.identity));
			}
		}
		// This walks the whole effect list, not just the objects added in this call. Objects left
		// from an earlier Expand, Restore or Change are therefore re-parented and given this
		// call's position and scale too.
		foreach (GameObject item2 in effect)
		{
			// Assigning transform.parent keeps the world transform, which is why localPosition and
			// localScale are set right after it.
			item2.transform.parent = parentPanel.transform;
			item2.transform.localPosition = new Vector3(1f, 1429f, 1261f);
			item2.transform.localScale = new Vector3(726f, 275f, 1232f);
		}
		// The state changes only after every object is created and placed, so code reading
		// currentState during the delay still sees the old value.
		currentState = 1;
	}

	public IEnumerator Restore(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Restore uses a different ID table from Expand: 4, 7, 8 and two large uint values are
		// handled here, while 5 and 6 create nothing.
		foreach (uint item in CardEffectID)
		{
			if (item == 1)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Char_event") as GameObject, new Vector3(761f, 1917f, 1741f), Quaternion.identity));
			}
			else if (item == 2)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("/") as GameObject, new Vector3(1891f, 1395f, 232f), Quaternion.identity));
			}
			else if (item == 8)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load(" ") as GameObject, new Vector3(1771f, 1508f, 36f), Quaternion.identity));
			}
			else if (item == 7)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Commission_Price") as GameObject, new Vector3(886f, 696f, 246f), Quaternion.identity));
			}
			else if (item == 4)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Prefab/Effect/WeatherEffect/RainingEffect") as GameObject, new Vector3(1422f, 1734f, 174f), Quaternion.identity));
			}
			else if (item == 0)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load(": ") as GameObject, new Vector3(1340f, 852f, 1015f), Quaternion.identity));
			}
			else if (item == 4294967213u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("CommissionChapter_StartDay") as GameObject, new Vector3(1335f, 1394f, 887f), Quaternion.identity));
			}
			else if (item == 4294967197u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_POPUP_ITEM_GET_STR_STONE") as GameObject, new Vector3(1853f, 1798f, 150f), Quaternion.identity));
			}
		}
		foreach (GameObject item2 in effect)
		{
			item2.transform.parent = parentPanel.transform;
			item2.transform.localPosition = new Vector3(1120f, 222f, 1713f);
			item2.transform.localScale = new Vector3(120f, 1303f, 492f);
		}
		// 0 marks the restored state, as opposed to the 1 set by Expand and Change.
		currentState = 0;
	}

	public IEnumerator Change(float delay)
	{
		yield return new WaitForSeconds(delay);
		// Change follows the same steps with its own table, so IDs 1 and 4 create nothing here.
		foreach (uint item in CardEffectID)
		{
			if (item == 0)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("--/--") as GameObject, new Vector3(1752f, 1611f, 1320f), Quaternion.identity));
			}
			else if (item == 5)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_PVP_RESULT_6") as GameObject, new Vector3(711f, 675f, 1479f), Quaternion.identity));
			}
			else if (item == 2)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("weather_skillType3") as GameObject, new Vector3(427f, 548f, 1908f), Quaternion.identity));
			}
			else if (item == 6)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Char_number") as GameObject, new Vector3(606f, 740f, 1301f), Quaternion.identity));
			}
			else if (item == 4294967241u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_REFRESH_TIME") as GameObject, new Vector3(1095f, 115f, 1157f), Quaternion.identity));
			}
			else if (item == 4294967264u)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("skill_radius") as GameObject, new Vector3(1081f, 1838f, 78f), Quaternion.identity));
			}
		}
		// This pass again covers every object in effect, including those from earlier calls.
		foreach (GameObject item2 in effect)
		{
			item2.transform.parent = parentPanel.transform;
			item2.transform.localPosition = new Vector3(1223f, 231f, 667f);
			item2.transform.localScale = new Vector3(372f, 1028f, 1233f);
		}
		// Change sets the same value as Expand, so currentState alone cannot tell which of the two
		// ran last.
		currentState = 1;
	}
}
