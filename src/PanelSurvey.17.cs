/*
 * Builds survey question panels inside a draggable container and lets the player page through
 * them. InitPanelBySurveyData stacks every valid table entry in one scrolling column, while
 * NextShotInfo and LastShotInfo show one entry at a time, building entries on first visit and
 * re-pointing the next/past buttons at neighbouring IDs. All paths share sSurveyShotMap, keyed by
 * survey shot ID, and each SurveyShot keeps parallel lists whose index 0 is a null placeholder.
 * CleanSurveyShotMap destroys the built panels and empties the map.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class PanelSurvey : MonoBehaviour
{
	/// <summary>
	/// Both tweens are played by OnButonSubmit and nowhere else in this class.
	/// </summary>
	public TweenPosition tweenPosition;
	public TweenAlpha tweenAlpha;

	public GOButton buttonSubmit;
	

	/// <summary>
	/// FirstHome is the start view; SecondDrag (the scrolling container) and SecondButton form the
	/// survey view, and the methods below switch between the two.
	/// </summary>
	public GameObject FirstHome;
	public GameObject SecondDrag;
	public GameObject SecondButton;

	public GOButton buttonNext;
	public GOButton buttonPast;

	/// <summary>
	/// ShellHeight in each entry is the running layout height up to and including that shot, not
	/// the shot's own height.
	/// </summary>
	public Dictionary<uint, SurveyShot> sSurveyShotMap = new Dictionary<uint, SurveyShot>();

	int DragDefaultTargetPosition = 0;
	int CloseTargetPosition = 780;
	int LifeChange = 20;

	#region æ¾ç¤ºè°æ¥é¢ç®
	/// <summary>
	/// Dictionary.Add below throws on an ID already in the map, so calling this a second time needs
	/// CleanSurveyShotMap first.
	/// </summary>
	void InitPanelBySurveyData ()
	{
		if (Main.gUser.sUserInfo.iSurveyFinished != 0 || Main.gGlobal.gTable.sSurveyTable.dSurvey.Count == 0) {
			Main.ShowPopUpBox (Main.gGlobal.gTable.sStringTable.GetString ("MSG_SURVEY_CLOSE"), 0, null);
			return;
		}

		FirstHome.SetActive (false);
		SecondDrag.SetActive (true);
		SecondButton.SetActive (true);

		float TotalHeight = 0f;
		foreach (KeyValuePair<uint, SurveyData> sItem in Main.gGlobal.gTable.sSurveyTable.dSurvey) {
			// Entries are skipped unless the answer list and both answer-type lists have equal
			// length, because later code indexes them with the same iInt.
			if (sItem.Value.sSurveyAList.Count != sItem.Value.sAnswerType00List.Count || sItem.Value.sSurveyAList.Count != sItem.Value.sAnswerType07List.Count)
				continue;

			SurveyShot sSurveyShot = new SurveyShot ();
			sSurveyShot.sCurrSurveyData = sItem.Value;
			sSurveyShot.onClickCheckList = new List<UICheckbox> ();
			// Index 0 belongs to the question itself (SetInfo with 0), so a null placeholder keeps
			// each list index equal to its answer index, which starts at 1.
			sSurveyShot.onClickCheckList.Add (null);
			sSurveyShot.onLongAnswerFieldList = new List<UIInput> ();
			sSurveyShot.onLongAnswerFieldList.Add (null);
			sSurveyShot.sSurveyAList = new List<SurveyA> ();
			sSurveyShot.sSurveyAList.Add (null);
			sSurveyShot.sSurveyPanel = SurveyQ.InitMenu (SecondDrag, new Vector3 (0, DragDefaultTargetPosition - TotalHeight, -1));
			sSurveyShot.sSurveyPanel.ownDrag.target = SecondDrag.transform;
			// SetInfo returns the question's height; each answer is placed at -ShotHeight and its
			// own height is added, so answers stack downward under the question.
			float ShotHeight = sSurveyShot.sSurveyPanel.SetInfo (sItem.Value, 0);

			for (int iInt = 1; iInt < sItem.Value.sSurveyAList.Count; iInt++) {
				sSurveyShot.sSurveyAList.Add (SurveyA.InitMenu (sSurveyShot.sSurveyPanel.gameObject, new Vector3 (0, -ShotHeight, -1)));
				sSurveyShot.sSurveyAList [iInt].ownDrag.target = SecondDrag.transform;
				ShotHeight += sSurveyShot.sSurveyAList [iInt].SetInfo (sItem.Value, iInt, sSurveyShot.sSurveyPanel.transform);
				sSurveyShot.onClickCheckList.Add (sSurveyShot.sSurveyAList [iInt].ClickCheck);
				sSurveyShot.onLongAnswerFieldList.Add (sSurveyShot.sSurveyAList [iInt].LongAnswerField);
			}

			// Example: a first shot 200 high gives TotalHeight 230 (30 is the gap), so the next
			// question is placed at y = 0 - 230 = -230.
			TotalHeight += ShotHeight + 30;

			sSurveyShot.ShellHeight = TotalHeight;
			
			sSurveyShotMap.Add ((uint)sItem.Value.iSurveyShotID, sSurveyShot);
			
		}

		// The submit button goes under the last shot with an extra LifeChange gap, here at y =
		// -TotalHeight - 20.
		buttonSubmit.transform.localPosition = new Vector3 (0, DragDefaultTargetPosition - TotalHeight - LifeChange, -1);
		
	}

	/// <summary>
	/// Before moving on, the page for ID - 1 is checked. For answer types 0 and 7, at least one
	/// non-null checkbox must be ticked, or the page stays put.
	/// </summary>
	void NextShotInfo (uint iSurveyShotMapID)
	{
		if (Main.gUser.sUserInfo.iSurveyFinished != 0 || Main.gGlobal.gTable.sSurveyTable.dSurvey.Count == 0) {
			Main.ShowPopUpBox (Main.gGlobal.gTable.sStringTable.GetText ("Renemy_TotalTurn"), 0, null);
			return;
		}

		FirstHome.SetActive (false);
		SecondDrag.SetActive (true);
		SecondButton.SetActive (true);
		
		if (sSurveyShotMap.ContainsKey (iSurveyShotMapID - 1) == true && sSurveyShotMap [iSurveyShotMapID - 1] .onClickCheckList.Count == sSurveyShotMap [iSurveyShotMapID - 1].onLongAnswerFieldList.Count) {
			
			bool isOK = false;
			for (int iInt = 1; iInt < sSurveyShotMap [iSurveyShotMapID - 1] .onClickCheckList.Count; iInt++) {
				if (sSurveyShotMap [iSurveyShotMapID - 1] .onClickCheckList [iInt] == null)
					continue;
				if (sSurveyShotMap [iSurveyShotMapID - 1] .onLongAnswerFieldList [iInt] == null)
					continue;
				
				if (sSurveyShotMap [iSurveyShotMapID - 1] .onClickCheckList [iInt].isChecked == true)
					isOK = true;
			}
			
			if (sSurveyShotMap [iSurveyShotMapID - 1] .sCurrSurveyData.iAnswerType == 0 ||
			    sSurveyShotMap [iSurveyShotMapID - 1] .sCurrSurveyData.iAnswerType == 7) {
				if (isOK == false) {
					Main.ShowPopUpBox (Main.gGlobal.gTable.sStringTable.GetMessage ("MSG_INTENSIFY_RESULT_SKILL_1_HEADER"), 0, null);

					// Scrolls back to the previous question. Example: panel y -230 with offsets 0
					// and 780 gives drag y = -(-230 + 0 + 780) = -550, and the clip centre y
					// becomes -230.
					SecondDrag.transform.localPosition = new Vector3 (SecondDrag.transform.localPosition.x, -(sSurveyShotMap [iSurveyShotMapID - 1].sSurveyPanel.transform.localPosition.y + DragDefaultTargetPosition + CloseTargetPosition), SecondDrag.transform.localPosition.z);
					
					UIPanel ui = SecondDrag.GetComponent<UIPanel> ();
					ui.clipRange = new Vector4 (ui.clipRange.x, sSurveyShotMap [iSurveyShotMapID - 1].sSurveyPanel.transform.localPosition.y - DragDefaultTargetPosition, ui.clipRange.z, ui.clipRange.w);
					return;
				}
			}
		}
		
		
		
		// Every panel is hidden first, so only the requested one is visible afterwards.
		foreach (KeyValuePair<uint, SurveyShot> sItem in sSurveyShotMap) {
			sItem.Value.sSurveyPanel.gameObject.SetActive (false);
		}


		
		// A newly built page starts at y = 0 - 940 and its ShellHeight becomes 940 + ShotHeight +
		// 1866.
		float TotalHeight = 940f;
		// If the ID is not in the table, all panels stay hidden and the buttons keep their old
		// handlers.
		if (Main.gGlobal.gTable.sSurveyTable.dSurvey.ContainsKey (iSurveyShotMapID) == true) {
			if (sSurveyShotMap.ContainsKey (iSurveyShotMapID) == false) {
				
				SurveyData sData = Main.gGlobal.gTable.sSurveyTable.dSurvey [iSurveyShotMapID];
				
				if (sData.sSurveyAList.Count == sData.sAnswerType00List.Count && sData.sSurveyAList.Count == sData.sAnswerType07List.Count) {
					
					SurveyShot sSurveyShot = new SurveyShot ();
					sSurveyShot.sCurrSurveyData = sData;
					sSurveyShot.onClickCheckList = new List<UICheckbox> ();
					sSurveyShot.onClickCheckList.Add (null);
					sSurveyShot.onLongAnswerFieldList = new List<UIInput> ();
					sSurveyShot.onLongAnswerFieldList.Add (null);
					sSurveyShot.sSurveyAList = new List<SurveyA> ();
					sSurveyShot.sSurveyAList.Add (null);
					sSurveyShot.sSurveyPanel = SurveyQ.InitMenuExtra (SecondDrag, new Vector3 (167, DragDefaultTargetPosition - TotalHeight, 1470));
					sSurveyShot.sSurveyPanel.ownDrag.target = SecondDrag.transform;
					float ShotHeight = sSurveyShot.sSurveyPanel.SetInfoExtra (sData, 0);
					
					for (int iInt = 1; iInt < sData.sSurveyAList.Count; iInt++) {
						sSurveyShot.sSurveyAList.Add (SurveyA.InitMenuExtra (sSurveyShot.sSurveyPanel.gameObject, new Vector3 (1431, -ShotHeight, 15)));
						sSurveyShot.sSurveyAList [iInt].ownDrag.target = SecondDrag.transform;
						ShotHeight += sSurveyShot.sSurveyAList [iInt].SetInfo (sData, iInt, sSurveyShot.sSurveyPanel.transform);
						sSurveyShot.onClickCheckList.Add (sSurveyShot.sSurveyAList [iInt].ClickCheck);
						sSurveyShot.onLongAnswerFieldList.Add (sSurveyShot.sSurveyAList [iInt].LongAnswerField);
					}


					
					TotalHeight += ShotHeight + 1866;
					sSurveyShot.ShellHeight = TotalHeight;
					sSurveyShotMap.Add ((uint)sData.iSurveyShotID, sSurveyShot);
					
				}
				
			} else {
				// An already built page is only re-shown, not rebuilt, so its answer widgets keep
				// their state.
				sSurveyShotMap [iSurveyShotMapID].sSurveyPanel.gameObject.SetActive (true);
				TotalHeight = sSurveyShotMap [iSurveyShotMapID].ShellHeight;
			}

			// Assignment replaces any earlier handler, and each lambda captures this ID, so the
			// buttons always step from the page now shown.
			buttonNext.onButtonClick = (inObj, inInt) => NextShotInfo (iSurveyShotMapID + 1);
			buttonPast.onButtonClick = (inObj, inInt) => LastShotInfo (iSurveyShotMapID - 1);

			// Submit shows only when the next ID is absent from the table.
			if (Main.gGlobal.gTable.sSurveyTable.dSurvey.ContainsKey (iSurveyShotMapID + 1) == true) {
				buttonNext.gameObject.SetActive (true);
				buttonSubmit.gameObject.SetActive (false);
			} else {
				
				buttonNext.gameObject.SetActive (false);
				
				buttonSubmit.gameObject.SetActive (true);
				
			}
			// Paging always resets the container to CloseTargetPosition with a clip centre y of
			// 1710.
			SecondDrag.transform.localPosition = new Vector3 (SecondDrag.transform.localPosition.x, CloseTargetPosition, SecondDrag.transform.localPosition.z);
			UIPanel ui = SecondDrag.GetComponent<UIPanel> ();
			ui.clipRange = new Vector4 (ui.clipRange.x, 1710, ui.clipRange.z, ui.clipRange.w);
		}
	}

	/// <summary>
	/// Going back needs no validation. It shows only pages already in the map; with no page at that
	/// ID it falls back to the start view, leaving SecondButton active.
	/// </summary>
	void LastShotInfo (uint iSurveyShotMapID)
	{

		foreach (KeyValuePair<uint, SurveyShot> sItem in sSurveyShotMap) {
			sItem.Value.sSurveyPanel.gameObject.SetActive (false);
		}
		
		if (sSurveyShotMap.ContainsKey (iSurveyShotMapID)) {
			
			sSurveyShotMap [iSurveyShotMapID].sSurveyPanel.gameObject.SetActive (true);
			
			buttonNext.onButtonClick = (inObj, inInt) => NextShotInfo (iSurveyShotMapID + 1);
			buttonPast.onButtonClick = (inObj, inInt) => LastShotInfo (iSurveyShotMapID - 1);
			
			// A page before one already built always has a successor, so Next is shown and Submit
			// is hidden.
			buttonNext.gameObject.SetActive (true);
			
			buttonSubmit.gameObject.SetActive (false);
			
			SecondDrag.transform.localPosition = new Vector3 (SecondDrag.transform.localPosition.x, CloseTargetPosition, SecondDrag.transform.localPosition.z);
			UIPanel ui = SecondDrag.GetComponent<UIPanel> ();
			ui.clipRange = new Vector4 (ui.clipRange.x, 1435, ui.clipRange.z, ui.clipRange.w);
		} else {
			FirstHome.SetActive (true);
			SecondDrag.SetActive (false);
			SecondButton.SetActive (true);
		}
	}

	/// <summary>
	/// Clear runs after the loop because changing a Dictionary while enumerating it throws.
	/// </summary>
	void CleanSurveyShotMap ()
	{
		if (sSurveyShotMap.Count > 0) {
			foreach (KeyValuePair<uint, SurveyShot> sItem in sSurveyShotMap) {
				Destroy (sItem.Value.sSurveyPanel.gameObject);
			}
			sSurveyShotMap.Clear ();
		}
	}

	#endregion
	#region æä¸ç»æ
	/// <summary>
	/// Plays tweenPosition in reverse and tweenAlpha forward; nothing in this method reads the
	/// collected answers.
	/// </summary>
	public void OnButonSubmit ()
	{
		tweenPosition.Play (false);
		tweenAlpha.Play (true);
	}
	#endregion
}
