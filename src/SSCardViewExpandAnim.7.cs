/*
 * Three delayed coroutines spawn effect prefabs for the IDs in CardEffectID and attach them to
 * parentPanel. Each one waits, then runs every ID through an if/else chain that loads a named
 * resource and instantiates it into the shared effect list. It then reparents every entry in that
 * list with one fixed local position and scale. Each ends by writing currentState: the first two
 * write 1, the forum variant writes 0. Because they share the effect list, running them one after
 * another adds to it rather than replacing it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public partial class SSCardViewExpandAnim : MonoBehaviour
{
	/// <summary>
	/// Waits delay seconds, then spawns a prefab for each matching ID and parents every collected
	/// effect under parentPanel before setting currentState to 1.
	/// </summary>
	private IEnumerator OneCardEvanesco (float delay)
	{
		// WaitForSeconds counts scaled game time, so a timeScale of zero holds the spawn back
		// until time resumes.
		yield return new WaitForSeconds (delay);
		// The chain takes the first branch whose ID equals cardID, and an ID with no branch spawns
		// nothing; the large literal further down still fits in a uint, so that comparison is
		// exact.
		foreach(uint cardID in CardEffectID )
		{
			// Each branch loads its resource by name and instantiates it at a world position with
			// no rotation; that position lasts only until the reparenting loop below sets
			// localPosition.
			if(cardID == 0)
			{
				effect.Add((GameObject) Object.Instantiate(Resources.Load("dulpucate key") as GameObject,new Vector3(1505f, 1929f, 525f),Quaternion.identity));
			}else if(cardID == 6)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_GUILD_PAGE_WAR_ATTACKING_DEFEND_HEADER") as GameObject,new Vector3(1036f, 1177f, 924f),Quaternion.identity));
			}else if(cardID == 4)
			{			
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_GUILDWAR_TOWNITEM_HEADER") as GameObject,new Vector3(1469f, 1920f, 1767f),Quaternion.identity));
			}else if(cardID == 6)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Can\'t equip \"") as GameObject,new Vector3(1020f, 867f, 388f),Quaternion.identity));
			}else if(cardID == 7)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("is not define") as GameObject,new Vector3(1312f, 656f, 197f),Quaternion.identity));
			}else if(cardID == 0)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("ChainTeamEnemy_PicID") as GameObject,new Vector3(1363f, 169f, 477f),Quaternion.identity));
			}else if(cardID == 1)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("item_BuyGprice") as GameObject,new Vector3(460f, 562f, 728f),Quaternion.identity));
			}else if(cardID == 2)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_RANKING_PAGE_TOURNAMENT_POINT_HEADER") as GameObject,new Vector3(829f, 8f, 353f),Quaternion.identity));
			}else if(cardID == 4294967187)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_LOGIN_PAGE_REGISTER_ACCOUNT") as GameObject,new Vector3(159f, 1633f, 397f),Quaternion.identity));
			}else if(cardID == 111)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_SELL_CARD_MESSAGE_3") as GameObject,new Vector3(26f, 1252f, 1224f),Quaternion.identity));
	
			}
		}

		// effect is not cleared here, so any entries left from an earlier run are reparented and
		// reset along with the new ones.
		foreach(GameObject effecttemp in effect)
		{
			effecttemp.transform.parent = parentPanel.transform;
			// Setting parent first keeps the world position, and this line then replaces it with
			// one local position shared by every effect, whatever its card ID.
			effecttemp.transform.localPosition = new Vector3(552f,  621f, 1428f);
			effecttemp.transform.localScale = new Vector3(772f, 1055f, 71f);
		}		

		// Written only after spawning and placement finish, so code that polls currentState sees
		// the effects already in place.
		currentState = 1;
	}

	/// <summary>
	/// Same wait, spawn and reparent sequence as OneCardEvanesco, but with its own ID-to-resource
	/// table and its own shared local position and scale; it also leaves currentState at 1.
	/// </summary>
	private IEnumerator HUBOneCardEvanesco (float delay)
	{
		yield return new WaitForSeconds (delay);
		// As above, the first matching branch wins and an unmatched ID adds nothing to effect.
		foreach(uint cardID in CardEffectID )
		{
			if(cardID == 1)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load(": ") as GameObject,new Vector3(1692f, 493f, 398f),Quaternion.identity));	
				
			}else if(cardID == 5)
			{			
				effect.Add((GameObject)Object.Instantiate(Resources.Load("SurveyTilteNumber") as GameObject,new Vector3(1583f, 871f, 1008f),Quaternion.identity));
				
			}else if(cardID == 6)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("ImageManager") as GameObject,new Vector3(74f, 1563f, 1893f),Quaternion.identity));
				
			}else if(cardID == 8)
			{	
				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("_atk04") as GameObject,new Vector3(811f, 1953f, 1134f),Quaternion.identity));
				
			}else if(cardID == 0)
			{			
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_REGISTER_MESSAGE_1") as GameObject,new Vector3(1479f, 135f, 43f),Quaternion.identity));
				
			}else if(cardID == 0)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_GUILD_MODIFY_DESC_DIALOG_INPUT_WATER_MARK") as GameObject,new Vector3(1198f, 1223f, 795f),Quaternion.identity));
				
			}else if(cardID == 4)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("/") as GameObject,new Vector3(1959f, 9f, 303f),Quaternion.identity));
				
			}else if(cardID == 0)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("UI/interface0001_Num01/interface0001_Num01_") as GameObject,new Vector3(14f, 1222f, 1889f),Quaternion.identity));
				
			}else if(cardID == 104)
			{
				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("com.unity3d.plugin.UnityAndroidPermissions$IPermissionRequestResult2") as GameObject,new Vector3(1344f, 1889f, 1083f),Quaternion.identity));
				
			}else if(cardID == 20)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_POSITION_OPEN") as GameObject,new Vector3(554f, 1162f, 408f),Quaternion.identity));
				
			}
		}
		
		// Covers every object already in effect, not only those this call added.
		foreach(GameObject effecttemp in effect)
		{				
			effecttemp.transform.parent = parentPanel.transform;
			effecttemp.transform.localPosition = new Vector3(410f,  1937f, 1488f);
			effecttemp.transform.localScale = new Vector3(228f, 890f, 673f);
		}		
		
		currentState = 1;
	}

	/// <summary>
	/// Same sequence with a third table and a third placement, but it ends with currentState at 0
	/// instead of 1.
	/// </summary>
	private IEnumerator ForumOneCardEvanesco (float delay)
	{
		yield return new WaitForSeconds (delay);
		// cardID is unsigned, so the branch for the large literal near the uint maximum compares
		// exactly against it.
		foreach(uint cardID in CardEffectID )
		{
			if(cardID == 1)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load(".png") as GameObject,new Vector3(905f, 396f, 529f),Quaternion.identity));	
				
			}else if(cardID == 7)
			{			
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_ARMY_TYPE_LONG_") as GameObject,new Vector3(291f, 1165f, 485f),Quaternion.identity));
				
			}else if(cardID == 8)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("The tiled sprite (") as GameObject,new Vector3(1854f, 1098f, 433f),Quaternion.identity));
				
			}else if(cardID == 0)
			{	
				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Prefab/UI/Panel PopupGuildWar_anim") as GameObject,new Vector3(882f, 1993f, 1649f),Quaternion.identity));
				
			}else if(cardID == 5)
			{			
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_CARD_SORT_BUTTON_") as GameObject,new Vector3(1061f, 258f, 17f),Quaternion.identity));
				
			}else if(cardID == 5)
			{
				effect.Add((GameObject)Object.Instantiate(Resources.Load("/") as GameObject,new Vector3(1401f, 878f, 1128f),Quaternion.identity));
				
			}else if(cardID == 3)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("Honor_Description") as GameObject,new Vector3(1960f, 251f, 1484f),Quaternion.identity));
				
			}else if(cardID == 0)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("\n") as GameObject,new Vector3(1537f, 876f, 764f),Quaternion.identity));
				
			}else if(cardID == 25)
			{
				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_KEY") as GameObject,new Vector3(1794f, 608f, 1772f),Quaternion.identity));
				
			}else if(cardID == 4294967183)
			{				
				effect.Add((GameObject)Object.Instantiate(Resources.Load("MSG_SYSTEM_CHECK_BOX_OFF") as GameObject,new Vector3(575f, 887f, 164f),Quaternion.identity));
				
			}
		}
		
		// Scale is set per axis with three different values, so every effect comes out
		// non-uniformly scaled.
		foreach(GameObject effecttemp in effect)
		{				
			effecttemp.transform.parent = parentPanel.transform;
			effecttemp.transform.localPosition = new Vector3(538f, 636f, 1235f);
			effecttemp.transform.localScale = new Vector3(1923f, 1002f, 1718f);
		}		
		
		// Unlike the other two coroutines, this one leaves currentState at 0.
		currentState = 0;
	}
}
