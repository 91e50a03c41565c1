using UnityEngine;
using System.Collections.Generic;

public partial class PanelSurvey : MonoBehaviour
{
	private void initSecond()
	{
		if(Main.gHttp.user.supportType != 0u || Main.gGlobal.gameData.supportTable.supportData.Count == 0)
		{
			Main.ShowPopUpBox(Main.gGlobal.gameData.UIMessages.GetValue("D2"), 1);
			return;
		}
		FirstHome.SetActive(false);
		SecondDrag.SetActive(false);
		SecondButton.SetActive(false);

		// buttonStartY accumulates the vertical offset of each layer, starting at 554; a layer
		// whose content height is 300 adds 300 + 391, so the next layer starts at 1245.
		float buttonStartY = 554.0f;
		SecondLayer TempLayer = new SecondLayer();
		// One layer is built per support entry, but only when its sSurveyQ, sSurveyA and sAnswer
		// lists all have the same count; other entries are skipped.
		foreach(var iter in Main.gGlobal.gameData.supportTable.supportData)
		{
			if(iter.Value.sSurveyQ.Count==iter.Value.sSurveyA.Count && iter.Value.sSurveyQ.Count==iter.Value.sAnswer.Count)
			{
				TempLayer = new SecondLayer();
				TempLayer.sTargetSupprotdata = iter.Value;
				// Each list is seeded with a null at index 0, so answer i lives at index i + 1;
				// OnClickSubmit relies on this offset and skips the null slot.
				TempLayer.sCheckboxList = new List<UICheckbox> {null};
				TempLayer.sInputList = new List<UIInput> {null};
				TempLayer.sSurveyAInfoList = new List<SurveyA> {null};

				TempLayer.surveyQ = SurveyQ.CreateSurveyQInfo(SecondDrag, new Vector3(884, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - buttonStartY, 1984));
				TempLayer.surveyQ.ownDrag.target = SecondDrag.transform;

				// tempY starts at the height returned by the question's SetInfo and grows by each
				// answer's height, so every answer is placed directly below the previous one.
				float tempY = TempLayer.surveyQ.SetInfo(iter.Value, 0);

				for(int i=0; i<iter.Value.sSurveyQ.Count; ++i)
				{
					TempLayer.sSurveyAInfoList.Add(SurveyA.CreateSurveyAInfo(TempLayer.surveyQ.gameObject, new Vector3(24, -tempY, 1697)));
					TempLayer.sSurveyAInfoList[i + 1].ownDrag.target = SecondDrag.transform;
					tempY += TempLayer.sSurveyAInfoList[i + 1].SetInfo(iter.Value, i, TempLayer.surveyQ.transform);
					TempLayer.sCheckboxList.Add(TempLayer.sSurveyAInfoList[i + 1].ClickCheck);
					TempLayer.sInputList.Add(TempLayer.sSurveyAInfoList[i + 1].LongAnswerField);
				}
				buttonStartY += tempY + 391;
				TempLayer.bottomHeight = buttonStartY;

				// Dictionary.Add throws if two entries share the same supportNO.
				sSurveyShotMap.Add(iter.Value.supportNO, TempLayer);
			}
		}
		// The submit button is positioned below the last layer, using the final value of
		// buttonStartY.
		buttonSubmit.transform.localPosition = new Vector3(1212, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - buttonStartY - ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ, 902);
	}

	private void SetInfo()
	{
		labelHeader.text = Main.gGlobal.gameData.UIMessages.GetText("MSG_BATTLE_RESULT_PVP_LOSE");
		labelInfo.text = Main.gGlobal.gameData.UIMessages.GetValue("Prefab/UI/OneMemberListEmpty");
		labelReward.text = Main.gGlobal.gameData.UIMessages.GetString("MSG_GUILD_DISMISS_MESSAGE");
		Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, Main.gGlobal.gameData.UIMessages.GetValue("MSG_ARMY_TYPE_LONG_") + "MSG_NEXT_FOOD_RECOVERY", iconTextureA);
		
		// SetInfo wires both click handlers and shows the second view, hiding FirstHome.
		buttonStart.onButtonClick = OnStartButtonClick;
		buttonSubmit.onButtonClick = OnSubmitButtonClick;
		
		FirstHome.SetActive(false);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(true);
	}

	private void OnClickStart()
	{

	}

	private void OnClickSubmit()
	{
		Debug.Log("FB_SITE_LINK");
		List<uint> SupportNO = new List<uint>();
		List<ushort> QuestNO = new List<ushort>();
		List<string> Answer = new List<string>();

		//정답 완료 체크
		foreach (var iter in sSurveyShotMap)
		{
			// When a layer's checkbox and input lists differ in length, submission stops silently
			// and nothing is sent.
			if(iter.Value.sCheckboxList.Count == iter.Value.sInputList.Count)
			{
				bool ChkNo = true;
				for(int i=0; i<iter.Value.sCheckboxList.Count; ++i)
				{
					if(iter.Value.sCheckboxList[i] != null && iter.Value.sInputList[i] != null)
					{
						if(iter.Value.sCheckboxList[i].isChecked)
						{
							// i - 1 undoes the placeholder offset to reach the matching question.
							SupportNO.Add(iter.Value.sTargetSupprotdata.sSurveyQ[i - 1]);
							QuestNO.Add(iter.Value.sTargetSupprotdata.supportNO);
							Answer.Add(iter.Value.sInputList[i].text);
							ChkNo = false;
						}
					}
				}
				// For questType 1 or 4, at least one checked box is required; otherwise a popup
				// appears, SecondDrag scrolls and its clip range shifts to that question, and the
				// whole submission is abandoned.
				if(iter.Value.sTargetSupprotdata.questType == 1 || iter.Value.sTargetSupprotdata.questType == 4)
				{
					if(ChkNo)
					{
						Main.ShowTempPopUpBox(Main.gGlobal.gameData.UIMessages.GetString("bar1"), 0);
						SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, 
						                                                 -iter.Value.surveyQ.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, 
						                                                 SecondDrag.transform.localPosition.z);
						UIPanel Ptemp = SecondDrag.GetComponent<UIPanel>();
						Ptemp.clipRange = new Vector4(Ptemp.clipRange.x, 
						                   iter.Value.surveyQ.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, 
						                   Ptemp.clipRange.z, 
						                   Ptemp.clipRange.w);
						return;
					}	
				}
			}
			else
			{
				return;
			}
		}

		//전송
		Main.ShowWaitingPanel(6, string.Empty);
		// This is reached only after every layer passes its checks; the three lists are parallel,
		// with one entry per checked answer.
		Main.gHttp.ServerFeedbackReward(SupportNO,QuestNO,Answer);
		hideScript.CancelBtn_Click();
	}

	private void OnClickExit()
	{
		
	}

	private void GoStart()
	{
		// SecondButton stays visible while both content areas are hidden.
		FirstHome.SetActive(false);
		SecondDrag.SetActive(false);
		SecondButton.SetActive(true);
	}
}
