/*
 * Runs a survey popup that swaps a start screen for a scrolling panel and fills it with question
 * and answer widgets built from the survey table. _StartClick lays out every valid survey entry at
 * once, stacking them down the panel. ShowQuestion shows one entry at a time and refuses to move
 * on while the entry before it, if it needs an answer, has no checked box. Both store built
 * entries in sSurveyShotMap under the survey ID, so ShowQuestion reuses an entry instead of
 * building it again. Both stop with a popup while the user's CurrentShot is nonzero or the survey
 * table is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PanelSurvey : MonoBehaviour 
{
	public TweenPosition tweenPosition;
	public TweenAlpha	tweenAlpha;
	public HidePopup	hideScript;
	public UILabel 		labelHeader;
	public UILabel 		labelInfo;
	public UILabel		labelReward;
	public UITexture 	iconTextureA;
	public UITexture 	iconTextureB;
	public GOButton		buttonStart;
	public GOButton		buttonSubmit;
	public GameObject	FirstHome;
	
	/// <summary>
	/// Scrolling parent of every question widget; scrolling moves its local position and the clip
	/// range of its UIPanel.
	/// </summary>
	public GameObject	SecondDrag;
	public GameObject	SecondButton;
	public GOButton		buttonNext;
	public GOButton		buttonPast;

	private uint  	ShotCount;

	void _StartClick()
	{
		if (Main.user.userData.CurrentShot != 0 || Main.gGlobal.mTables.mSurvey.mSurveyPoint.Count == 0)
		{
			Main.ShowPopUp(Main.gGlobal.mTables.mTable2700.GetStringByIndex("buff016_p"), 0, null);
			return;
		}

		FirstHome.SetActive(false);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(false);

		// Running vertical offset: each built entry pushes it down by its content height plus 499,
		// so 1358 plus a 600-high entry gives 2457 for the next entry.
		float startPosY = 1358.0f;
		SurveyShot newShot = new PanelSurvey.SurveyShot();
		foreach (KeyValuePair<uint, Survey> pair in Main.gGlobal.mTables.mSurvey.mSurveyPoint)
		{
			// An entry whose question ID, rule and description lists differ in length is skipped
			// and never enters sSurveyShotMap.
			if (pair.Value.mQID.Count  == pair.Value.mRule.Count && pair.Value.mQID.Count  == pair.Value.mDes.Count)
			{
				newShot = new PanelSurvey.SurveyShot();
				newShot.surveyNow = pair.Value;
				
				newShot.toggleList = new List<UICheckbox>();
				// Slot 0 of each list is a null placeholder for the question itself, so list index
				// i lines up with answer i of mQID.
				newShot.toggleList.Add(null);
				
				newShot.textFieldList = new List<UIInput>();
				newShot.textFieldList.Add(null);
				
				newShot.surveyAList = new List<SurveyA>();
				newShot.surveyAList.Add(null);

				newShot.surveyQ = SurveyQ.CreateQuestion(SecondDrag, new Vector3(  243, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - startPosY , 1910 ) );
				newShot.surveyQ.ownDrag.target = SecondDrag.transform;
				// The returned height of the question becomes the y offset of its first answer.
				float calculatePosY = newShot.surveyQ.Calculate(pair.Value, 0);

				for (int i = 1; i < pair.Value.mQID.Count; i++ )
				{
					newShot.surveyAList.Add(SurveyA.CreateAnswer(newShot.surveyQ.gameObject, new Vector3( 84 , 0 - calculatePosY , 1551 ) ));
					newShot.surveyAList[i].ownDrag.target = SecondDrag.transform;
					
					// Each answer's returned height is added so that the next answer sits below
					// it.
					calculatePosY += newShot.surveyAList[i].Calculate(pair.Value, i, newShot.surveyQ.transform);
					newShot.toggleList.Add(newShot.surveyAList[i].ClickCheck);
					newShot.textFieldList.Add(newShot.surveyAList[i].LongAnswerField);
				}

				startPosY += calculatePosY + 499.0f;
				newShot.clipPanelY = startPosY;
				sSurveyShotMap.Add((uint)pair.Value.ID, newShot);
			}
		}

		// The submit button goes below the last stacked entry, using the final startPosY.
		buttonSubmit.transform.localPosition = new Vector3(  1652,  ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - startPosY - ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ , 450 );
	}

	void ShowQuestion(uint shotId)
	{
		if (Main.user.userData.CurrentShot != 0 || Main.gGlobal.mTables.mSurvey.mSurveyPoint.Count == 0)
		{
			Main.ShowPopUp(Main.gGlobal.mTables.mTable2700.GetStringByKey(" "), 1, null);
			return;
		}

		FirstHome.SetActive(false);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(false);

		// The previous entry is checked before leaving it; if it was never built, the check is
		// skipped.
		if (sSurveyShotMap.ContainsKey(shotId - 1))
		{
			if (sSurveyShotMap[shotId - 1].toggleList.Count == sSurveyShotMap[shotId - 1].textFieldList.Count)
			{
				bool isAllNoChecked = true;

				for (int j = 0; j < sSurveyShotMap[shotId - 1].toggleList.Count; j++)
				{
					// Pairs with a null side, including the slot-0 placeholders, are ignored, so
					// only real answer checkboxes count.
					if (sSurveyShotMap[shotId - 1].toggleList[j] != null && sSurveyShotMap[shotId - 1].textFieldList[j] != null)
					{
						if (sSurveyShotMap[shotId - 1].toggleList[j].isChecked)
						{
							isAllNoChecked = false;
						}
					}
				}
				// Only types 0 and 5 need a checked answer; other types may be left blank.
				if (sSurveyShotMap[shotId - 1].surveyNow.Type == 0 || sSurveyShotMap[shotId - 1].surveyNow.Type == 5)
				{
					if (isAllNoChecked)
					{
						Main.ShowPopUpBox(Main.gGlobal.mTables.mTable2700.GetText("      > "), 1, null);
						// Scrolls back to the unanswered entry's question and moves the clip
						// window to match, then returns without changing page.
						SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, 
						                                                 0 - sSurveyShotMap[shotId - 1].surveyQ.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ,
						                                                 SecondDrag.transform.localPosition.z);

						UIPanel drag = SecondDrag.GetComponent<UIPanel>();
						drag.clipRange = new Vector4(drag.clipRange.x, sSurveyShotMap[shotId - 1].surveyQ.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, drag.clipRange.z, drag.clipRange.w);

						return;
					}
				}
			}
		}

		// Hides every built entry so that only the requested one is shown below.
		foreach (KeyValuePair<uint, SurveyShot> pair in sSurveyShotMap)
		{
			pair.Value.surveyQ.gameObject.SetActive(false);
		}

		float startPosY = 182.0f;

		if (Main.gGlobal.mTables.mSurvey.mSurveyPoint.ContainsKey (shotId))
		{
			// An entry is built on its first visit only; later visits reactivate the cached
			// widgets.
			if (!sSurveyShotMap.ContainsKey(shotId))
			{
				Survey t = Main.gGlobal.mTables.mSurvey.mSurveyPoint [shotId];
				if (t.mQID.Count == t.mRule.Count && t.mQID.Count == t.mDes.Count)
				{
					SurveyShot newShot = new PanelSurvey.SurveyShot();
					newShot.surveyNow = t;
					
					newShot.toggleList = new List<UICheckbox>();
					newShot.toggleList.Add(null);
					
					newShot.textFieldList = new List<UIInput>();
					newShot.textFieldList.Add(null);
					
					newShot.surveyAList = new List<SurveyA>();
					newShot.surveyAList.Add(null);
					
					newShot.surveyQ = SurveyQ.NewQuestion(SecondDrag, new Vector3( 1157, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - startPosY , 313 ) );
					newShot.surveyQ.ownDrag.target = SecondDrag.transform;
					float calculatePosY = newShot.surveyQ.Layout(t, 0);
					
					for (int i = 1; i < t.mQID.Count; i++ )
					{
						newShot.surveyAList.Add(SurveyA.NewAnswer(newShot.surveyQ.gameObject, new Vector3( 1999 , 0 - calculatePosY , 783 ) ));
						newShot.surveyAList[i].ownDrag.target = SecondDrag.transform;
						calculatePosY += newShot.surveyAList[i].Creator(t, i, newShot.surveyQ.transform);
						newShot.toggleList.Add(newShot.surveyAList[i].ClickCheck);
						newShot.textFieldList.Add(newShot.surveyAList[i].LongAnswerField);
					}
					
					startPosY += calculatePosY + 1312.0f;
					newShot.clipPanelY = startPosY;
					sSurveyShotMap.Add((uint)t.ID, newShot);
				}
			}

			else
			{
				sSurveyShotMap[shotId].surveyQ.gameObject.SetActive(true);
				startPosY = sSurveyShotMap[shotId].clipPanelY;
			}
			
			// The page buttons are rebound on each call, replacing any earlier handlers.
			buttonNext.onButtonClick = NextPage;
			buttonPast.onButtonClick = PastPage;
			
			// Next and Submit are shown only when the following ID exists in the survey table.
			if (Main.gGlobal.mTables.mSurvey.mSurveyPoint.ContainsKey(shotId + 1))
			{
				buttonNext.gameObject.SetActive(true);
				buttonSubmit.gameObject.SetActive(true);
			}
			
			else
			{
				buttonNext.gameObject.SetActive(false);
				buttonSubmit.gameObject.SetActive(false);
			}
			
			// Every page switch resets the scroll position and puts the clip window's y at 899.
			SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x,
			                                                 ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ,
			                                                 SecondDrag.transform.localPosition.z);
			
			UIPanel drag2 = SecondDrag.GetComponent<UIPanel>();
			drag2.clipRange = new Vector4(drag2.clipRange.x, 899.0f, drag2.clipRange.z, drag2.clipRange.w);
			
		}
	}
}
