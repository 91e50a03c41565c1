/*
 * Builds a chapter's title row from a prefab, keeps the chapter shown, and reports it open only
 * while the current time, taken as UTC plus eight hours, lies strictly between the chapter's begin
 * and end times.
 */
using System;
using UnityEngine;

// A chapter's title row in the commission panel's mission list: the chapter, and whether it is
// open now.
public class OneMissionTitle : MonoBehaviour
{
	public UISprite bg;
	public UILabel title;
	public UIDragObject ownDrag;
	public uint chapterID;
	/// <summary>
	/// Set by SetInfo, which must run before CanDo or IsActive reads it.
	/// </summary>
	CommissionChapterData chapter;

	public static OneMissionTitle InitMenu(GameObject parent, Vector3 localPosition)
	{
		GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/UI/OneMissionTitle") as GameObject, Vector3.zero, Quaternion.identity);
		go.transform.parent = parent.transform;
		go.transform.localPosition = localPosition;
		return go.GetComponent<OneMissionTitle>();
	}

	public void SetInfo(CommissionChapterData row, int listType)
	{
		chapter = row;
		chapterID = row.ID;
		title.text = row.Title;
	}

	public bool CanDo()
	{
		// Both bounds are strict, so at exactly BeginTime or EndTime the chapter counts as closed.
		return chapter.BeginTime < DateTime.UtcNow.AddHours(8) && chapter.EndTime > DateTime.UtcNow.AddHours(8);
	}

	public bool IsActive() { return CanDo(); }
}
