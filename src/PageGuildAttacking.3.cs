/*
 * Fills a guild-war page with a scrolling grid of stronghold rows, an attack/defend points bar and
 * the time left to the war, and OnEnable runs all three. The three BuildList methods share the
 * saved scroll state: the first one to run saves the panel's position and clip range, and every
 * build puts them back after refilling the grid. The points bar starts from 1 and adds a slot's
 * points from StrongHolds for each guild ownership flag that matches its tested value. The Event_
 * handlers each set one label and return early while the page's object is inactive.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PageGuildAttacking : MonoBehaviour
{
	public UILabel labelWarRemainTime, labelAttackLevel, labelDefendLevel, labelAttackName, labelDefendName, labelAttackPoint, labelDefendPoint;
	public UISlider sliderAtkPoint;
	public GameObject dragGO, gridElementsGO;
	public UIGrid gridElements;
	// Whether the list's first scroll state is kept, that state, and the list's rows.
	bool scrollStateKept;
	Vector3 dragStartPosition;
	Vector4 dragStartClipRange;
	List<OneStronghold> strongholdRows = new List<OneStronghold>();

	// The page shows the strongholds, the attack and defend points and the time to the war.
	void OnEnable()
	{
		BuildList_Normal_Attack_Defend_Ratio();
		UpdateAttackDefendRatio();
		RefreshWarRemainTime();
	}

	void RefreshWarTime()
	{
		// A zero start time counts as no war, so the label keeps its current text.
		if (Main.dataLoader.m_MyGuildInfo != null && Main.dataLoader.m_MyGuildInfo.m_iWarStartTime != 0)
		{
			ShowWarRemainTime (Main.dataLoader.m_MyGuildInfo.m_iWarStartTime);
		}
	}

	public void ShowWarRemainTime(uint remainTime)
	{
		// While inactive the call is dropped, not queued, so the label shows stale text until the
		// next call made while active.
		if (!gameObject.activeSelf) return;

		labelWarRemainTime.text = Main.ConvertRemainingTime (remainTime);
	}

	public void Event_Attack_Level(uint point)
	{
		if (!gameObject.activeSelf) return;

		// The label gets the fixed text with the number appended, e.g. point 3 gives the text
		// followed by "3".
		labelAttackLevel.text = "MSG_CHAR_CREATE_FAIL" + point.ToString();
	}

	void BuildList_Stronghold_Attack()
	{
		// The state is saved only once, so rebuilding after the user has scrolled still resets to
		// where the list first opened.
		if (!scrollStateKept)
		{
			dragStartPosition = dragGO.transform.localPosition;
			dragStartClipRange = dragGO.GetComponent<UIPanel> ().clipRange;

			scrollStateKept = true;
		}

		GUITool.DestroyChildren(gridElements.transform);
		// Detaching takes any children that remain off the grid, so the Reposition below lays out
		// an empty grid.
		gridElements.transform.DetachChildren ();
		gridElements.Reposition ();

		strongholdRows.Clear();

		int startmo_id= 0;
		// Starting at 1 skips slot 0: with m_iMaxOccupyCount 10 this makes nine rows for slots
		// 1..9, and since startmo_id is 0 each row's id and text key suffix equal i.
		for (int i = 1; i < StrongHolds.m_iMaxOccupyCount; ++i)
		{
			OneStronghold entry = OneStronghold.Create (gridElementsGO);
			entry.init (0, i + startmo_id, Main.gGlobal.m_Luach.m_TextTable.GetText ("MSG_GUILDWAR_ANIM_SLOT_" + (i + startmo_id).ToString()), StrongHolds.m_u32SlotPoint [i]);
			strongholdRows.Add (entry);
		}

		// Restoring the saved scroll state after refilling opens the new list at its first
		// position.
		dragGO.transform.localPosition = dragStartPosition;
		dragGO.GetComponent<UIPanel> ().clipRange = dragStartClipRange;
		gridElements.Reposition ();
	}

	public void Event_Occupy_Attack_Name(string name)
	{
		if (!gameObject.activeSelf) return;

		labelAttackName.text = name;
	}

	public void Event_Occupy_Attack_Point(uint point)
	{
		if (!gameObject.activeSelf) return;

		// This writes labelAttackLevel, not labelAttackPoint, so it shares that label with
		// Event_Attack_Level and Event_Execute_Attack_Point.
		labelAttackLevel.text = "item_frame_on" + point.ToString();
	}


	void BuildList_Stronghold_Enchant()
	{
		if (!scrollStateKept)
		{
			dragStartPosition = dragGO.transform.localPosition;
			dragStartClipRange = dragGO.GetComponent<UIPanel> ().clipRange;

			scrollStateKept = true;
		}

		GUITool.DestroyChildrenImmediate(gridElements.transform);
		gridElements.transform.DetachChildren ();
		gridElements.Reposition ();

		strongholdRows.Clear();

		int startmo_id= 0;
		for (int i = 1; i < StrongHolds.m_iMaxOccupyCount; ++i)
		{
			OneStronghold entry = OneStronghold.Create (gridElementsGO);
			// The id and text key are shifted by one from the point slot: i = 1 gives id 2 and key
			// suffix 2, with the points of m_u32SlotPoint[1].
			entry.SetOwnerShip (0, i + 1 + startmo_id, Main.gGlobal.m_Luach.m_TextTable.GetString ("MSG_ENCHANT_COST" + (i + 1 + startmo_id).ToString()), StrongHolds.m_u32SlotPoint [i]);
			strongholdRows.Add (entry);
		}

		dragGO.transform.localPosition = dragStartPosition;
		dragGO.GetComponent<UIPanel> ().clipRange = dragStartClipRange;
		gridElements.Reposition ();
	}

	public void Event_Occupy_Defend_Name(string name)
	{
		if (!gameObject.activeSelf) return;

		labelDefendName.text = name;
	}

	public void Event_Occupy_Defend_Point(uint point)
	{
		if (!gameObject.activeSelf) return;

		// Shares labelDefendLevel with Event_Execute_Defend_Point, so the later call wins.
		labelDefendLevel.text = "item_shopitemicon" + point.ToString();
	}


	public void Event_Execute_Attack_Point(uint point)
	{
		if (!gameObject.activeSelf) return;

		labelAttackLevel.text = "MSG_TOURNAMENT_DO_BET_DONE" + point.ToString();
	}

	public void Event_Execute_Defend_Point(uint point)
	{
		if (!gameObject.activeSelf) return;

		labelDefendLevel.text = "WaitAnimationComplete" + point.ToString();
	}

	void BuildList_Normal_Attack_Defend_Ratio()
	{
		if (!scrollStateKept)
		{
			dragStartPosition = dragGO.transform.localPosition;
			dragStartClipRange = dragGO.GetComponent<UIPanel> ().clipRange;

			scrollStateKept = true;
		}

		GUITool.ClearChildren(gridElements.transform);
		gridElements.transform.DetachChildren ();
		gridElements.Reposition ();

		strongholdRows.Clear();

		int startmo_id= 0;
		// One row per slot from 0 to m_iMaxOccupyCount - 1. The id is i but the key suffix is i +
		// 1, so i = 0 gives id 0, key suffix 1 and the points of m_u32SlotPoint[0].
		for (int i = 0; i < (StrongHolds.m_iMaxOccupyCount + 0); ++i)
		{
			OneStronghold entry = OneStronghold.Create (gridElementsGO);
			entry.SetOwnerShip (0, i + startmo_id, Main.gGlobal.m_Luach.m_TextTable.GetString ("MSG_TOURNAMENT_NEXT_BATTLE_TIME_" + (i + 1).ToString()), StrongHolds.m_u32SlotPoint [i]);
			strongholdRows.Add (entry);
		}

		dragGO.transform.localPosition = dragStartPosition;
		dragGO.GetComponent<UIPanel> ().clipRange = dragStartClipRange;
		gridElements.Reposition ();
	}

	public void Event_Execute_War_RemainTime(uint remainTime)
	{
		if (!gameObject.activeSelf) return;

		labelWarRemainTime.text = Main.ConvertRemainingTime (remainTime);
	}

	public void Event_War_Defend_Name(string name)
	{
		// Reuses the occupy handler, so both events write labelDefendName and both skip while
		// inactive.
		Event_Occupy_Defend_Name (name);
	}


	public void UpdateAttackDefendRatio()
	{
		// With no guild info, the slider and both point labels keep their previous values.
		if (Main.dataLoader.m_MyGuildInfo == null) return;

		// Some flags add points when they equal 1 and others when they equal 0, and slots 1, 5 and
		// 6 can each be added more than once. For example, if slot 1 holds 10 points and only the
		// m_u32OwnAchievement check passes, point ends at 11.
		uint point = 1;

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnAchievement == 1)
		{
			point += StrongHolds.m_u32SlotPoint[1];
		}

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnLuCastle == 0)
		{
			point += StrongHolds.m_u32SlotPoint[0];
		}

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnBadCastle == 1)
		{
			point += StrongHolds.m_u32SlotPoint[1];
		}

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnGuildEventField == 1)
		{
			point += StrongHolds.m_u32SlotPoint[6];
		}

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnMineWoodSupportFort == 0)
		{
			point += StrongHolds.m_u32SlotPoint[1];
		}

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnMineWoodFort == 0)
		{
			point += StrongHolds.m_u32SlotPoint[5];
		}

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnMineOreSupportFort == 0)
		{
			point += StrongHolds.m_u32SlotPoint[6];
		}

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnMineOreFort == 1)
		{
			point += StrongHolds.m_u32SlotPoint[5];
		}

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnChampionSeat == 0)
		{
			point += StrongHolds.m_u32SlotPoint[6];
		}

		if (Main.dataLoader.m_MyGuildInfo.m_u32OwnFinalChampionSeat == 0)
		{
			// m_iMaxOccupyCount - 1 is the index of the last slot.
			point += StrongHolds.m_u32SlotPoint[StrongHolds.m_iMaxOccupyCount - 1];
		}

		// The slider shows point as a share of the maximum. With point 30 and a maximum of 120,
		// the slider is 0.25, the defend label shows 90 and the attack label shows 30.
		sliderAtkPoint.sliderValue = (float)point / (float)StrongHolds.m_u32MaxPoint;
		labelDefendPoint.text = (StrongHolds.m_u32MaxPoint - point).ToString();
		labelAttackPoint.text = point.ToString ();
	}

	void RefreshWarRemainTime()
	{
		// m_iWarStartTime is passed as the remaining time that ShowWarRemainTime formats.
		if (Main.dataLoader.m_MyGuildInfo != null && Main.dataLoader.m_MyGuildInfo.m_iWarStartTime != 0)
		{
			ShowWarRemainTime (Main.dataLoader.m_MyGuildInfo.m_iWarStartTime);
		}
	}
}
