/*
 * Builds a scrollable list of mission title entries from either the chapter table or the
 * open-mission table, colours each entry by whether it can be done, and then opens the first
 * doable one. Open-mission rows are filtered by weekday or by a date window. It also counts stored
 * commissions whose expiry is near the server time, and routes tab clicks to other tab and type
 * handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelCommission : MonoBehaviour
{
    public void InitMenu(byte menuType)
    {
		// Stopping the spring and zeroing its target y keeps it from pulling the rebuilt list back
		// toward an earlier scroll position.
		SpringPanel mDrag = elementDrag.GetComponent<SpringPanel>();
		if(mDrag != null)
		{
			mDrag.enabled = false;
            mDrag.target = new Vector3(mDrag.target.x,0,mDrag.target.z);
		}
        // Detaching after destroying leaves the grid with no old children, so Reposition lays out
        // only the entries created below.
        gDetialDictionary.Clear();
        global::Common.DestroyChildren(gridElements.transform);
        gridElements.transform.DetachChildren();
        gridElements.Reposition();

        _MissionTitleList.Clear();

        // Holds the id of the first doable row in table iteration order. If no row can be done, it
        // stays 0 and OpenChapter(0) is called.
        uint max = 0;

        if(menuType == 0)
        {
            foreach (KeyValuePair<uint, global::Tab_MissionChapter> kvp in Main.gGlobal.Tables.MissionChapters.Rows)
            {
                OneMissionTitle one = OneMissionTitle.InitMenu(gridElementsGO, new Vector3(0, 0, -1));
                one.ownDrag.target = gridElementsGO.transform;
                one.SetInfo(kvp.Value,0);
                _MissionTitleList.Add(one);
                if(one.CanDo())
                {
                    one.bg.spriteName = "bar1";
                    if(max == 0)
                    {
                        max = kvp.Value.Id;
                    }
                }
                else
                {
                    one.bg.spriteName = "bar2";
                }
            }

            gridElements.Reposition();      
            OpenChapter(max);
        }
        else
        {
            foreach (KeyValuePair<uint, Tab_MissionOpen> kvp in Main.gGlobal.Tables.MissionOpens.Rows)
            {
                // Weekly rows show only when the weekday of UTC plus eight hours equals OpenDay.
                // Other rows show only while that time lies between StartTime and EndTime, both
                // ends included.
                bool isC = true;
                if(kvp.Value.IsWeekly)
                {
                    System.DayOfWeek day = System.DateTime.UtcNow.AddHours(8).DayOfWeek;
                    if(day != kvp.Value.OpenDay)
                    {
                        isC = false;
                    }
                }
                else
                {
                    if(kvp.Value.StartTime>System.DateTime.UtcNow.AddHours(8) || kvp.Value.EndTime<System.DateTime.UtcNow.AddHours(8))
                    {
                        isC = false;
                    }
                }
                if(isC)
                {
                    OneMissionTitle one = OneMissionTitle.InitMenu(gridElementsGO, new Vector3(0, 0, -1));
                    one.ownDrag.target = gridElementsGO.transform;
                    one.SetInfo(kvp.Value, 0);
                    _MissionTitleList.Add(one);
                    if (one.CanDo())
                    {
                        one.bg.spriteName = "bar1";
                        if (max == 0)
                        {
                            max = kvp.Value.Id;
                        }
                    }
                    else
                    {
                        one.bg.spriteName = "bar2";
                    }
                }
            }
            gridElements.Reposition();      
            OpenChapter(max);
        }        
    }

    private void OnClickEventTab()
    {
        OpenTab(2);
    }
    private void OnClickChapterTab()
    {
        SelectMissionType(0);
    }

    public int CountExpiringCommissions()
    {
        int count = 0;
        foreach(KeyValuePair<uint, global::KeZhan> kvp in gMission)
        {
            // ExpireTime is read as Unix seconds and compared with the server time. With 900
            // seconds left the commission is counted, with 1000 it is not, and already-expired
            // ones give a negative span and are counted.
            DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds((double)kvp.Value.ExpireTime).ToLocalTime();
            TimeSpan ts3 = dateTime.Subtract(Main.GetServerTime());
            if (ts3.TotalSeconds <= 964)
            {
                count += 1;
            }

        }
        return count;
    }

    private delegate void IndexHandler(int index);
}
