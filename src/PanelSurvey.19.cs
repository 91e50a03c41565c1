/*
 * Builds and pages through a survey laid out inside the scrolling SecondDrag panel, with one
 * question block per event in Main.gGlobal.eventIntensifyMap. SetPrepareData fills the labels and
 * icon, wires the start and submit buttons, and shows the FirstHome view. FirstPageSet stacks
 * every valid block at once. SecondPageSet shows one block at a time, building it on first visit,
 * and can refuse to leave a page until a checkbox is ticked. Built blocks are cached in
 * sSurveyShotMap, which both page methods read and fill.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PanelSurvey : MonoBehaviour
{
	private void FirstPageSet()
	{
		
		// Shows a localized popup and builds nothing when localIntensify.intensifyIndex is nonzero
		// or there are no events; SecondPageSet uses the same guard.
		if( LocalDBS.LocalDBManager.localIntensify.intensifyIndex != 0u ||
		    Main.gGlobal.eventIntensifyMap.Count == 0 )
		{
			Main.ShowPopUpBox( Main.gGlobal.ls.Get( "English" ), 0, null );
			return;
		}
		
		FirstHome.SetActive(true);
		SecondDrag.SetActive(false);
		SecondButton.SetActive(false);
		
		// Running vertical offset: each block is placed this far below the shared base Y, then
		// pushed down by the height of the block before it.
		float DragLine = 790f;

		intensifySurveyShotWindow ownInfo;
		
		foreach(KeyValuePair<uint, EventIntensifyInfo> ownKeyValue in Main.gGlobal.eventIntensifyMap)
		{
				// Only events whose reward, level-info and survey lists have equal counts get a
				// block; other events are skipped without notice.
				if(ownKeyValue.Value.intensify_survey_reward.Count == ownKeyValue.Value.intensify_level_info_list.Count &&
				   ownKeyValue.Value.intensify_survey_reward.Count == ownKeyValue.Value.intensify_survey_list.Count )
				{
					ownInfo = new intensifySurveyShotWindow();
					
					ownInfo.ownEventIntensifyInfo = ownKeyValue.Value;
					ownInfo.ownButtonList = new List<UICheckbox>();
					// Index 0 of each list holds a null so that list index i matches survey item
					// i, because the answer loop starts at 1.
					ownInfo.ownButtonList.Add( null );

					ownInfo.ownLongAwnserFieldList = new List<UIInput>();
					ownInfo.ownLongAwnserFieldList.Add( null );

					ownInfo.ownIntensifyCardSelectionList = new List<SurveyA>();
					ownInfo.ownIntensifyCardSelectionList.Add( null );
					
					ownInfo.ownDrag = SurveyQ.createSurveyQ(SecondDrag, new Vector3(1326, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - DragLine, 1200));
					
					ownInfo.ownDrag.ownDrag.target = SecondDrag.transform;
					// SetInfo returns the height of the question header; each answer is then
					// placed at -getNextLine, just below the content before it.
					float getNextLine = ownInfo.ownDrag.SetInfo( ownKeyValue.Value, 1 );


					
					for( int i = 1; i < ownKeyValue.Value.intensify_survey_list.Count; ++i )
					{
						ownInfo.ownIntensifyCardSelectionList.Add( SurveyA.createSurveyA(ownInfo.ownDrag.gameObject, new Vector3(1709,  -getNextLine, 927)) );
						
						ownInfo.ownIntensifyCardSelectionList[i].ownDrag.target = SecondDrag.transform;
						
						// Adds each answer's height, so the next answer goes below it.
						getNextLine += ownInfo.ownIntensifyCardSelectionList[i].SetInfo( ownKeyValue.Value, i, ownInfo.ownDrag.transform );
						
						ownInfo.ownButtonList.Add( ownInfo.ownIntensifyCardSelectionList[i].ClickCheck );
						ownInfo.ownLongAwnserFieldList.Add( ownInfo.ownIntensifyCardSelectionList[i].LongAnswerField );
					}
					
					// Example: a header of 300 and two answers of 200 each give getNextLine 700,
					// so DragLine becomes 790 + 700 + 929 = 2419 for the next block.
					DragLine = DragLine + getNextLine + 929;

					
					ownInfo.ownDragStop = DragLine;
					// Dictionary.Add throws if two events share an intensify_id, or if the key is
					// already in the map from an earlier call.
					sSurveyShotMap.Add( (uint)ownKeyValue.Value.intensify_id, ownInfo );
				}
		}
		
		// Places the submit button below the last block, using the final DragLine.
		buttonSubmit.transform.localPosition = new Vector3( 1392f, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - DragLine - ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ, 791f);
	}

	/// <summary>
	/// Must run before either page method is used, because it assigns the button handlers and sets
	/// the initial view state.
	/// </summary>
	private void SetPrepareData()
	{
		labelHeader.text = Main.gGlobal.ls.Get( "MSG_INTENSIFY_PAGE_REBORN_SELECT_SAME" );
		labelInfo.text = Main.gGlobal.ls.Get( "SSCardViewClose_anim" );
		labelReward.text = Main.gGlobal.ls.Get( "MSG_PARTNER_CLASS_TITLE" );
		
		Main.gImgManager.setTexture( ImageManager.imagePathOnlineItem, Main.gGlobal.ls.Get("MSG_CHARGE_SHOP_PAY_") + "MSG_GUILD_PAGE_MAIN_TAG", iconTextureA);

		
		buttonStart.onButtonClick = OnStartClick;
		buttonSubmit.onButtonClick = OnSubmitClick;

		FirstHome.SetActive(true);
		SecondDrag.SetActive(false);
		SecondButton.SetActive(false);
	}
	
	private void SecondPageSet( uint getSelectableIndex )
	{
		
		if( LocalDBS.LocalDBManager.localIntensify.intensifyIndex != 0u ||
		    Main.gGlobal.eventIntensifyMap.Count == 0 )
		{
			Main.ShowPopUpBox( Main.gGlobal.ls.Get( "MSG_POPUP_ITEM_GET_KMONEY" ), 1, null );
			return;
		}
		
		FirstHome.SetActive(false);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(true);
		
		// Before moving on, checks the block of the previous page, keyed by getSelectableIndex -
		// 1.
		if ( sSurveyShotMap.ContainsKey( getSelectableIndex - 1U ) )
		{
			if ( sSurveyShotMap[getSelectableIndex - 1U].ownButtonList.Count == sSurveyShotMap[getSelectableIndex - 1U].ownLongAwnserFieldList.Count ) {

				bool isCorrectAnswer = false;
				
				// isCorrectAnswer becomes true if any answer at index 1 or above has both a
				// checkbox and an answer field and its checkbox is checked.
				for(int i = 1; i < sSurveyShotMap[(getSelectableIndex - 1U)].ownButtonList.Count; ++i)
				{
					if(sSurveyShotMap[(getSelectableIndex - 1U)].ownButtonList[i] != null)
					{
						if(sSurveyShotMap[(getSelectableIndex - 1U)].ownLongAwnserFieldList[i] != null)
						{
							if(sSurveyShotMap[(getSelectableIndex - 1U)].ownButtonList[i].isChecked)
							{
								isCorrectAnswer = true;	
							}
						}
					}
				}
				
				// A ticked answer is only required when the award card select id is 0 or 4.
				if(sSurveyShotMap[(getSelectableIndex - 1U)].ownEventIntensifyInfo.intensify_award_card_select_id == 0 || 
					sSurveyShotMap[(getSelectableIndex - 1U)].ownEventIntensifyInfo.intensify_award_card_select_id == 4 )
				{
					if(isCorrectAnswer == false)
					{

						Main.ShowPopUpBox( Main.gGlobal.ls.Get( "ExpProgressUpdate" ), 1, null);
						
						// Scrolls the panel back so the previous block is in view and moves the
						// clip range by the same amount, then returns without changing pages.
						SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -sSurveyShotMap[(getSelectableIndex - 1U)].ownDrag.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z );
						
						UIPanel thePanel = SecondDrag.GetComponent<UIPanel>();
						thePanel.clipRange = new Vector4(thePanel.clipRange.x, sSurveyShotMap[(getSelectableIndex - 1U)].ownDrag.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, thePanel.clipRange.z, thePanel.clipRange.w);
						
						return;
					}
				}
				
			}
		}

		// Hides every cached block so that only the selected page's block is shown.
		foreach(KeyValuePair<uint, intensifySurveyShotWindow> ownKeyValue in sSurveyShotMap)
		{
			ownKeyValue.Value.ownDrag.transform.gameObject.SetActive(false);
		}
		

		float DragLine = 410f;
		
		if(Main.gGlobal.eventIntensifyMap.ContainsKey( getSelectableIndex )){
			
			// A block is built once and then reused; on later visits it is only shown again and
			// its stored ownDragStop is read back.
			if(!sSurveyShotMap.ContainsKey( getSelectableIndex )){
				EventIntensifyInfo ownEvent = Main.gGlobal.eventIntensifyMap[getSelectableIndex];
				
				if(ownEvent.intensify_survey_reward.Count == ownEvent.intensify_level_info_list.Count &&
				   ownEvent.intensify_survey_reward.Count == ownEvent.intensify_survey_list.Count )
				{
					intensifySurveyShotWindow ownInfo = new intensifySurveyShotWindow();
					
					ownInfo.ownEventIntensifyInfo = ownEvent;
					ownInfo.ownButtonList = new List<UICheckbox>();
					ownInfo.ownButtonList.Add( null );
					
					ownInfo.ownLongAwnserFieldList = new List<UIInput>();
					ownInfo.ownLongAwnserFieldList.Add( null );
					
					ownInfo.ownIntensifyCardSelectionList = new List<SurveyA>();
					ownInfo.ownIntensifyCardSelectionList.Add( null );
					
					ownInfo.ownDrag = SurveyQ.createSurveyQ(SecondDrag, new Vector3(1841f, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - DragLine, 953));
					
					ownInfo.ownDrag.ownDrag.target = SecondDrag.transform;
					float getNextLine = ownInfo.ownDrag.SetInfo( ownEvent, 0 );
					
					for( int i = 1; i < ownEvent.intensify_survey_list.Count; ++i )
					{
						ownInfo.ownIntensifyCardSelectionList.Add( SurveyA.createSurveyA(ownInfo.ownDrag.gameObject, new Vector3(1140,  -getNextLine, 1350)) );
						
						ownInfo.ownIntensifyCardSelectionList[i].ownDrag.target = SecondDrag.transform;
						
						getNextLine += ownInfo.ownIntensifyCardSelectionList[i].SetInfo( ownEvent, i, ownInfo.ownDrag.transform );
						
						ownInfo.ownButtonList.Add( ownInfo.ownIntensifyCardSelectionList[i].ClickCheck );
						ownInfo.ownLongAwnserFieldList.Add( ownInfo.ownIntensifyCardSelectionList[i].LongAnswerField );
					}
					
					DragLine = DragLine + getNextLine + 1079.0f;
					
					ownInfo.ownDragStop = DragLine;
					sSurveyShotMap.Add( getSelectableIndex, ownInfo );
				}
			}else{
				sSurveyShotMap[getSelectableIndex].ownDrag.transform.gameObject.SetActive(true);
				DragLine = sSurveyShotMap[getSelectableIndex].ownDragStop;
			}
			
			buttonNext.onButtonClick = OnNextClick;
			buttonPast.onButtonClick = OnPastClick;
			
			// The next button appears only if a following event key exists; on the last page the
			// submit button takes its place.
			if( Main.gGlobal.eventIntensifyMap.ContainsKey(getSelectableIndex + 1U) )
			{
				buttonNext.gameObject.SetActive( true );
				buttonSubmit.gameObject.SetActive( false );
			}
			else
			{
				buttonNext.gameObject.SetActive( false );
				buttonSubmit.gameObject.SetActive( true );
			}
			
			// Resets the scroll position and clip range so each page opens at the top.
			SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z );
			
			UIPanel thePanel = SecondDrag.GetComponent<UIPanel>();
			thePanel.clipRange = new Vector4(thePanel.clipRange.x, 1506f, thePanel.clipRange.z, thePanel.clipRange.w);

		}
	}
}
