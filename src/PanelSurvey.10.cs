/*
 * Drives a paged survey panel by building one question page at a time from the survey data into
 * the scrolled container, keyed by question id in the shared map of built pages. Before moving
 * forward, the previous page must have a checked answer when its answer type requires one. Next
 * and Past rebind their own click handlers so each click knows the neighbouring id. Submit walks
 * every built page in key order, collects the checked answers and their text, and sends them in
 * one request.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PanelSurvey : MonoBehaviour {

	void DisplaySurvey( uint questionId )
	{
		// A nonzero server switch or an empty survey map blocks display, shows a message and
		// leaves the panels untouched.
		if(Main.gameNetwork.serverInfo.SwitchingServer != (uint)0 || Main.gGlobal.gameOperation.surveyData.surveyMap.Count == (int)0)
		{
			Main.ShowPopUpBox( Main.gGlobal.gameOperation.Operationparser.GetString( "MSG_INTENSIFY_RESULT_INT_HEADER" ) , 0 , null );
			return;
		}
		FirstHome.SetActive(false);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(true);


		// Checks the previous page, id minus one; for id 0 the uint subtraction wraps to
		// uint.MaxValue, so the check normally finds no page.
		if(sSurveyShotMap.ContainsKey(questionId - (uint)1))
		{
			if( sSurveyShotMap[questionId - (uint)1].longAnswerBox.Count == sSurveyShotMap[questionId - (uint)1].answerBox.Count )
			{
				bool check = false;
				// Index 0 of each list holds the null placeholder added at build time, so the null
				// test skips it and only real answers count.
				for (int i = 0; i < sSurveyShotMap[questionId-(uint)1].answerBox.Count; ) {
					if(sSurveyShotMap[questionId - (uint)1].longAnswerBox[i] != null && sSurveyShotMap[questionId - (uint)1].answerBox [i] != null) {
						if( sSurveyShotMap[questionId - (uint)1].answerBox[i].isChecked ) 
						{
							check = true;
						}
					}
					i += 1;
				}
				// For answer types 1 and 3, a previous page with no checked box shows the
				// message, scrolls that question into view and stops before the new page is built.
				if( sSurveyShotMap[questionId - (uint)1].shotQ.answerType == (uint)1 || sSurveyShotMap[questionId - (uint)1].shotQ.answerType == (uint)3 )
				{
					if( check == false ) 
					{
						Main.ShowPopUpBox( Main.gGlobal.gameOperation.Operationparser.GetText( "MSG_GUILD_PAGE_MAIN_PAGE_ANNOUNCEMENT_HEADER" )  , 1 , null );
						SecondDrag.transform.localPosition = new Vector3( SecondDrag.transform.localPosition.x , - ( sSurveyShotMap[ questionId - (uint)1 ].sObj.transform.localPosition.y ) + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ , SecondDrag.transform.localPosition.z ) ;
						UIPanel panelScript = SecondDrag.GetComponent<UIPanel>();
						panelScript.clipRange = new Vector4 ( panelScript.clipRange.x , sSurveyShotMap[ questionId - (uint)1 ].sObj.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ , panelScript.clipRange.z , panelScript.clipRange.w);
						return;
					}
				}
			}
		}


		// Every built page is reactivated before the current page is looked up or built.
		foreach(KeyValuePair<uint , ShotMap > tmp in sSurveyShotMap)
		{
			tmp.Value.sObj.gameObject.SetActive( true );
		}


		float DisplayPos = 1264.0f;
		if( Main.gGlobal.gameOperation.surveyData.surveyMap.ContainsKey( questionId ) )
		{
			if(!sSurveyShotMap.ContainsKey(questionId))
			{
				OperationQ ShotonQ = Main.gGlobal.gameOperation.surveyData.surveyMap[questionId];
				// The page is built only when the three per-answer collections of the question
				// have equal counts, so index i lines up across them.
				if(ShotonQ.ShotdisMap.Count == ShotonQ.answerDisMap.Count && ShotonQ.ShotdisMap.Count == ShotonQ.fitnessAnswer.Count)
				{
					ShotMap temp = new ShotMap();
					temp.shotQ = ShotonQ;
					temp.answerBox = new List<UICheckbox>();
					// Index 0 of the answer lists is padded with null so that answer i sits at
					// list index i, matching the loops that start at 1.
					temp.answerBox.Add(null);
					temp.answerObj = new List<SurveyA>();
					temp.answerObj.Add(null);
					temp.longAnswerBox = new List<UIInput>();
					temp.longAnswerBox.Add(null);

					temp.sObj = SurveyQ.CreateSurveyQ( SecondDrag ,new Vector3( 524f , ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - DisplayPos , 1476f) );
					temp.sObj.ownDrag.target = SecondDrag.transform;
					// NextPos starts at the offset returned for the question header, and each
					// answer's returned height is added so the next answer is placed below it.
					float NextPos = temp.sObj.AnswerType( ShotonQ , 1 );
					for (int i = 1; i < ShotonQ.ShotdisMap.Count; ) {
						temp.answerObj.Add(  SurveyA.CreateSurveyA( temp.sObj.gameObject , new Vector3( 1091f , -NextPos , 1857f)) ) ;
						temp.answerObj [i].ownDrag.target = SecondDrag.transform;
						NextPos += temp.answerObj [i].SetAnswerObj (ShotonQ , i , temp.sObj.transform) ;
						temp.answerBox.Add( temp.answerObj [i].ClickCheck ) ;
						temp.longAnswerBox.Add( temp.answerObj [i].LongAnswerField ) ;
                        i += 1;
					}
					// Worked example: with NextPos ending at 300, DisplayPos becomes 1264 + 300 +
					// 1034 = 2598, which is stored as the page's currentPos.
					DisplayPos += NextPos + 1034.0f;
					temp.currentPos= DisplayPos;

					// Keyed by the question's own id rather than the requested id; when they
					// differ, a later call builds the page again.
					sSurveyShotMap.Add((uint)ShotonQ.questionId, temp);
				}
			}
			else
			{
				// An already built page is hidden here instead, and its stored position is reused.
				sSurveyShotMap[questionId].sObj.gameObject.SetActive( false );
				DisplayPos = sSurveyShotMap [questionId].currentPos;
			}
			// The delegates capture this id, so each click moves one step from the page shown and
			// installs handlers for the step after it.
			buttonNext.onButtonClick = delegate { ClickNextButton( questionId + (uint)1 ); };
			buttonPast.onButtonClick = delegate { ClickPastButton( questionId - (uint)1 ); };
			
			// Next is offered only when a following question exists; Submit stays visible in both
			// branches.
			if(Main.gGlobal.gameOperation.surveyData.surveyMap.ContainsKey( questionId + (uint)1 ))
			{
				buttonNext.gameObject.SetActive( true );
				buttonSubmit.gameObject.SetActive( true );
			}
			else
			{
				buttonNext.gameObject.SetActive( false );
				buttonSubmit.gameObject.SetActive( true );
			}
			// The container and its clip rectangle are reset to fixed values so a new page starts
			// scrolled to the top.
			SecondDrag.transform.localPosition = new Vector3( SecondDrag.transform.localPosition.x , ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ , SecondDrag.transform.localPosition.z ) ;
			UIPanel thepanelScript = SecondDrag.GetComponent<UIPanel>();
			thepanelScript.clipRange = new Vector4 ( thepanelScript.clipRange.x , 1237.0f , thepanelScript.clipRange.z , thepanelScript.clipRange.w);
		}
	}

	void ClickBackButton()
	{
		StartSurvey( 1 );
	}

	void ClickFirstNext()
	{
		// Reverses the visibility set in DisplaySurvey, showing the home view and hiding the
		// scrolled container.
		FirstHome.SetActive( true );
		SecondDrag.SetActive( false );
		SecondButton.SetActive( true );
	}

	void ClickSubmitButton()
	{
		Debug.Log("BackgroundRoot");
		List<uint> TextId = new List<uint>();
		List<ushort> TextOrder = new List<ushort>();
		List<string> TextResult = new List<string>();
		foreach(KeyValuePair<uint , ShotMap > tmp in sSurveyShotMap)
		{
			// Pages whose two box lists differ in length end the whole submission without sending
			// anything.
			if(tmp.Value.answerBox.Count == tmp.Value.longAnswerBox.Count)
			{
				bool check = false;
				for (int i = 1; i < tmp.Value.answerBox.Count; ) {
					if(tmp.Value.answerBox[i] != null && tmp.Value.longAnswerBox[i] != null)
					{
						if(tmp.Value.answerBox [i].isChecked)
						{
							// The three lists grow together, one entry per checked answer: answer
							// id, question id, and the text typed for that answer.
							TextId.Add( tmp.Value.shotQ.ShotdisMap[i] );
							TextOrder.Add( tmp.Value.shotQ.questionId );
							TextResult.Add( tmp.Value.longAnswerBox[i].text);
							check = true;
						}
					}
					i += 1;
				}	

				// Answer types 0 and 1 need at least one checked box; the first page without one
				// gets a message, is scrolled into view, and submission stops.
				if(tmp.Value.shotQ.answerType == (uint)0 || tmp.Value.shotQ.answerType == (uint)1)
				{
					if(check == false)
					{
						Main.ShowPopUpWithCancel( Main.gGlobal.gameOperation.Operationparser.GetMessage( "dulpucate key" ) , (int)0  , null);
						SecondDrag.transform.localPosition = new Vector3( SecondDrag.transform.localPosition.x 
						                                                 ,- (tmp.Value.sObj.transform.localPosition.y) + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ 
						                                                 , SecondDrag.transform.localPosition.z ) ;
						UIPanel panelScript = SecondDrag.GetComponent<UIPanel>();
						panelScript.clipRange = new Vector4 ( panelScript.clipRange.x , tmp.Value.sObj.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ , panelScript.clipRange.z , panelScript.clipRange.w);
						return;
					}
				}

			}
			else
			{
				return;
			}
		}
		// Reached only after every page passes, so the request never holds a partial set of pages.
		Main.ShowWaitingPanel((int)2,string.Empty);
		Main.gameNetwork.RequestSend( TextId , TextOrder , TextResult );
		hideScript.ClickToHide();
	}


	
	void ClickNextButton( uint questionId)
	{
		// Reactivates all built pages before changing visibility for the target id.
		foreach(KeyValuePair<uint , ShotMap > tmp in sSurveyShotMap)
		{
			tmp.Value.sObj.gameObject.SetActive( true );
		}
		if(sSurveyShotMap.ContainsKey(questionId))
		{
			sSurveyShotMap[questionId].sObj.gameObject.SetActive( false );
			buttonNext.onButtonClick = delegate { ClickNextButton( questionId + (uint)1 ); };
			buttonPast.onButtonClick = delegate { ClickPastButton( questionId - (uint)1 ); };
			
			// Next and Past both show Next and hide Submit, so Submit appears again only through
			// DisplaySurvey.
			buttonNext.gameObject.SetActive( true );
			buttonSubmit.gameObject.SetActive( false );
			SecondDrag.transform.localPosition = new Vector3( SecondDrag.transform.localPosition.x , ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ , SecondDrag.transform.localPosition.z ) ;
			UIPanel thepanelScript = SecondDrag.GetComponent<UIPanel>();
			thepanelScript.clipRange = new Vector4 ( thepanelScript.clipRange.x , 742.0f  , thepanelScript.clipRange.z , thepanelScript.clipRange.w);
		}
		else
		{
			// An id with no built page only switches the view to the container, without building
			// or rebinding.
			FirstHome.SetActive( false );
			SecondDrag.SetActive( true );
			SecondButton.SetActive( true );
		}
	}

	void ClickPastButton( uint questionId)
	{
		foreach(KeyValuePair<uint , ShotMap > tmp in sSurveyShotMap)
		{
			tmp.Value.sObj.gameObject.SetActive( true );
		}
		if(sSurveyShotMap.ContainsKey(questionId))
		{
			sSurveyShotMap[questionId].sObj.gameObject.SetActive( true );
			buttonNext.onButtonClick = delegate { ClickNextButton( questionId + (uint)1 ); };
			buttonPast.onButtonClick = delegate { ClickPastButton( questionId - (uint)1 ); };
			
			buttonNext.gameObject.SetActive( true );
			buttonSubmit.gameObject.SetActive( false );
			SecondDrag.transform.localPosition = new Vector3( SecondDrag.transform.localPosition.x , ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ , SecondDrag.transform.localPosition.z ) ;
			UIPanel thepanelScript = SecondDrag.GetComponent<UIPanel>();
			// Each direction writes its own fixed vertical clip position: 742 after Next and 1768
			// after Past.
			thepanelScript.clipRange = new Vector4 ( thepanelScript.clipRange.x , 1768.0f , thepanelScript.clipRange.z , thepanelScript.clipRange.w);
		}
		else
		{
			FirstHome.SetActive( false );
			SecondDrag.SetActive( true );
			SecondButton.SetActive( true );
		}

	}
	
}
