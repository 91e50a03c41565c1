/*
 * Shows a row of guild-war result slots: a packed decimal number is split into one digit per slot,
 * and each slot gets a Win, Lose, Ready or Idle prefab instance. UpdateSetting and SetupAnim both
 * rebuild _ItemList from their arguments and then call SetSlotAnim. SetSlotAnim destroys the icons
 * from the previous call before creating new ones, so repeated calls never stack icons. A click
 * closes the shared basic popup held by the UI manager.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelPopupGuildWarAnim : MonoBehaviour {

	public UISlicedSprite CommissionAnimTexture;
	public GameObject[] Positions;
	public UILabel[] SlotName;
	public UILabel Introduction;

	/// <summary>
	/// One digit per played slot, most significant first; 1 means a win and any other value a loss.
	/// </summary>
	private List<int> _ItemList = new List<int>();
	/// <summary>
	/// Icons created by the last SetSlotAnim call, kept so the next call can destroy them.
	/// </summary>
	private List<GameObject> _ItemIconCache = new List<GameObject>();

	public PanelPopupGuildWarAnim ()
	{
	}

	// Use this for initialization
	private void Start()
	{
		for(int i= 0; i < SlotName.Length; i++)
		{
			// Slot index 0 reads the key ending in _1, so keys are numbered from one.
			SlotName[i].text = Main.gGlobal._GlobalFileManager._GLOBAL_Language.GetText("MSG_GUILDWAR_ANIM_SLOT_" + (i+1) + "_HEADER");
		}
		
		Introduction.text = Main.gGlobal._GlobalFileManager._GLOBAL_Language.GetText("MSG_GUILDWAR_ANIM_INTRODUCTION");
	}

	public void StopAnim () {
	
	}

	/// <summary>
	/// Slots below _ItemList.Count get Win or Lose, and only the last of them animates, only when
	/// rank is 1. The first empty slot gets Ready when rank is 0, and the other empty slots get
	/// Idle.
	/// </summary>
	private void SetSlotAnim(int rank)
	{
		foreach( GameObject obj in _ItemIconCache)
			GameObject.Destroy(obj);
		_ItemIconCache.Clear();
		
		for(int i = 0; i < Positions.Length; i++)
		{
			if( i < _ItemList.Count)
			{
				if(i == _ItemList.Count-1 && rank == 1)
				{
					if(_ItemList[i] == 1)
					{
						GameObject item = Instantiate(Resources.Load("Prefab/UI/GuildWar_SlotAnim/Win") as GameObject,
						                              new Vector3(0, 0 ,-6), Quaternion.identity) as GameObject ;
						item.transform.parent = Positions[i].transform;
						item.transform.localPosition = Vector3.zero;
						item.transform.localScale = Vector3.one;
						
						_ItemIconCache.Add(item);
					}
					else
					{
						GameObject item = Instantiate(Resources.Load("Prefab/UI/GuildWar_SlotAnim/Lose") as GameObject,
						                              new Vector3(0, 0 ,-6), Quaternion.identity) as GameObject ;
						item.transform.parent = Positions[i].transform;
						item.transform.localPosition = Vector3.zero;
						item.transform.localScale = Vector3.one;
						
						_ItemIconCache.Add(item);
					}
				}
				else
				{
					if(_ItemList[i] == 1)
					{
						GameObject item = Instantiate(Resources.Load("Prefab/UI/GuildWar_SlotAnim/Win") as GameObject,
						                              new Vector3(0, 0 ,-6), Quaternion.identity) as GameObject ;
						item.transform.parent = Positions[i].transform;
						item.transform.localPosition = Vector3.zero;
						item.transform.localScale = Vector3.one;
						// Earlier results are shown as still icons so only the newest one plays.
						item.GetComponent<Animation>().enabled = false;
						_ItemIconCache.Add(item);
					}
					else
					{
						GameObject item = Instantiate(Resources.Load("Prefab/UI/GuildWar_SlotAnim/Lose") as GameObject,
						                              new Vector3(0, 0 ,-6), Quaternion.identity) as GameObject ;
						item.transform.parent = Positions[i].transform;
						item.transform.localPosition = Vector3.zero;
						item.transform.localScale = Vector3.one;
						item.GetComponent<Animation>().enabled = false;
						_ItemIconCache.Add(item);
					}
				}
			}
			else
			{
				if(i == _ItemList.Count && rank == 0)
				{
					GameObject item = Instantiate(Resources.Load("Prefab/UI/GuildWar_SlotAnim/Ready") as GameObject,
					                              new Vector3(0, 0 ,-6), Quaternion.identity) as GameObject ;
					item.transform.parent = Positions[i].transform;
					item.transform.localPosition = Vector3.zero;
					item.transform.localScale = Vector3.one;
					_ItemIconCache.Add(item);
				}
				else
				{
					GameObject item = Instantiate(Resources.Load("Prefab/UI/GuildWar_SlotAnim/Idle") as GameObject,
					                              new Vector3(0, 0 ,-6), Quaternion.identity) as GameObject ;
					item.transform.parent = Positions[i].transform;
					item.transform.localPosition = Vector3.zero;
					item.transform.localScale = Vector3.one;
					_ItemIconCache.Add(item);
				}
			}
		}
	}
	
	public void UpdateSetting(int _level = 0, ulong _Interval = 0)
	{
		_ItemList.Clear();
		ulong temp = _Interval;
		// Takes the lowest _level decimal digits, highest first: _level 3 and _Interval 101 give
		// 101/100 = 1 with remainder 1, then 0, then 1, so the list is [1, 0, 1].
		for(int i = _level; i > 0; i--){
			int num = (int)((float)temp / Mathf.Pow(10, (i-1)));
			temp %= (ulong)(Mathf.Pow(10, (i-1)));
			_ItemList.Add(num);
		}
		// Passing 1 lets the newest result animate and shows no Ready slot.
		SetSlotAnim(1);
	}
	
	public void SetupAnim(int type, int _level = 0, ulong _Interval = 0)
	{
		_ItemList.Clear();
		ulong temp = _Interval;
		for(int i = _level; i > 0; i--){
			int num = (int)((float)temp / Mathf.Pow(10, (i-1)));
			temp %= (ulong)(Mathf.Pow(10, (i-1)));
			_ItemList.Add(num);
		}
		
		// A type of 0 stills every result and marks the next empty slot as Ready.
		SetSlotAnim(type);

	}

	private void OnClick()
	{
		if(Main.gUIManager.mPopupBasic != null)
		{
			DestroyObject(Main.gUIManager.mPopupBasic);
			// Both manager fields are cleared so later null checks skip the destroyed popup.
			Main.gUIManager.mPopupBasic = null;
			Main.gUIManager.mPopupBasicImg = null;
		}
	}
}
