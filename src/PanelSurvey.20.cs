/*
 * Builds a survey panel with one question widget per survey question, its answer rows stacked
 * below it inside a draggable, clipped area, and later gathers the checked answers to send.
 * BuildSurvey fills sSurveyShotMap, keyed by question id, and SubmitSurvey walks the same map. The
 * show methods hide every stored question, reveal one, and bind the next and previous buttons to a
 * fresh QuestionNavigation tied to this panel. Each view method toggles FirstHome, SecondDrag and
 * SecondButton to pick the visible layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelSurvey : MonoBehaviour
{
	public TweenPosition tweenPosition;

	public TweenAlpha tweenAlpha;

	public HidePopup hideScript;

	public UILabel labelHeader;

	public UILabel labelInfo;

	public UILabel labelReward;

	public UITexture iconTextureA;

	public GOButton buttonStart;

	public GOButton buttonSubmit;

	public GameObject FirstHome;

	public GameObject SecondDrag;

	public GameObject SecondButton;

	public GOButton buttonNext;

	public GOButton buttonPast;

	/// <summary>
	/// Each shot's checkbox, input and answer lists keep a null at slot 0, so list index i lines up
	/// with answerIds[i].
	/// </summary>
	public Dictionary<uint, SurveyShot> sSurveyShotMap = new Dictionary<uint, SurveyShot>();

	/// <summary>
	/// topOffset is the baseline for placing questions during building and for scrolling back to a
	/// question during submit; dragOffsetY is the y the scroll area is reset to.
	/// </summary>
	private int submitOffset = 5;

	private int topOffset = 160;

	private int dragOffsetY = 30;

	private void BuildSurvey()
	{
		// Building happens only when surveyState is 0 and at least one question exists; otherwise
		// a popup is shown and the map is left untouched.
		if (Main.gNet.playerInfo.surveyState != 0u || Main.gGlobal.gameData.surveyData.questions.Count == 0)
		{
			Main.ShowPopUpBox(Main.gGlobal.gameData.textTable.GetText("itemskill_Value1"));
			return;
		}
		FirstHome.SetActive(false);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(true);
		// height grows with each question, and each question is placed at topOffset - height, so
		// later questions sit lower.
		float height = 1863f;
		SurveyShot shot = default(SurveyShot);
		foreach (var pair in Main.gGlobal.gameData.surveyData.questions)
		{
			// A question whose answer id, text and type lists differ in length is skipped
			// entirely.
			if (pair.Value.answerIds.Count == pair.Value.answerTexts.Count && pair.Value.answerIds.Count == pair.Value.answerTypes.Count)
			{
				shot.data = pair.Value;
				shot.checkboxes = new List<UICheckbox>();
				// The null placeholders keep slot 0 unused in all three lists.
				shot.checkboxes.Add(null);
				shot.inputs = new List<UIInput>();
				shot.inputs.Add(null);
				shot.answers = new List<SurveyA>();
				shot.answers.Add(null);
				shot.question = SurveyQ.Create(SecondDrag, new Vector3(439f, topOffset - height, 1816f));
				shot.question.ownDrag.target = SecondDrag.transform;
				// SetInfo returns the vertical space taken by the question header, and the answer
				// rows start below it.
				float offset = shot.question.SetInfo(pair.Value, 0);
				// Starting at 1 matches the placeholder, so answerIds[0] never gets a row.
				for (int i = 1; i < pair.Value.answerIds.Count; i++)
				{
					shot.answers.Add(SurveyA.Create(shot.question.gameObject, new Vector3(867f, -offset, 67f)));
					shot.answers[i].ownDrag.target = SecondDrag.transform;
					// Each SetAnswer result pushes the next row down; with offset 100 and a row
					// returning 40, the next row goes to y -140.
					offset += shot.answers[i].SetAnswer(pair.Value, i, shot.question.transform);
					shot.checkboxes.Add(shot.answers[i].ClickCheck);
					shot.inputs.Add(shot.answers[i].LongAnswerField);
				}
				// shot.offset records the running height after this question.
				height += offset + 1880f;
				shot.offset = height;
				// Dictionary.Add throws on a repeated questionId, so the map must be cleared
				// before building again.
				sSurveyShotMap.Add(pair.Value.questionId, shot);
			}
		}
		// The submit button goes below the last question, lowered by a further submitOffset.
		buttonSubmit.transform.localPosition = new Vector3(1806f, topOffset - height - submitOffset, 1871f);
	}

	private void ShowHomeWithDrag()
	{
		FirstHome.SetActive(true);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(false);
	}

	private void OpenFirstQuestion()
	{
		OpenQuestion(1u);
	}

	private void ShowButtonsOnly()
	{
		FirstHome.SetActive(false);
		SecondDrag.SetActive(false);
		SecondButton.SetActive(true);
	}

	/// <summary>
	/// Every time the panel is enabled it returns to the home view.
	/// </summary>
	private void OnEnable()
	{
		FirstHome.SetActive(true);
		SecondDrag.SetActive(false);
		SecondButton.SetActive(false);
	}

	/// <summary>
	/// Play(false) runs both tweens in reverse.
	/// </summary>
	public void PlayHide()
	{
		tweenPosition.Play(false);
		tweenAlpha.Play(false);
	}

	private void ShowQuestionAt(uint questionId)
	{
		// Each call creates a new navigation object and replaces the previous button handlers.
		var navigation = new QuestionNavigation();
		navigation.questionId = questionId;
		navigation.owner = this;
		// All questions are hidden first, so only the requested one stays visible.
		foreach (var pair in sSurveyShotMap)
		{
			pair.Value.question.gameObject.SetActive(false);
		}
		if (sSurveyShotMap.ContainsKey(navigation.questionId))
		{
			sSurveyShotMap[navigation.questionId].question.gameObject.SetActive(true);
			buttonNext.onButtonClick = navigation.ShowNextAt;
			buttonPast.onButtonClick = navigation.ShowPreviousAt;
			// ShowQuestionAt hides the next button and sets the clip y to 1314, whereas
			// ShowQuestion shows the button and sets the clip y to 0.
			buttonNext.gameObject.SetActive(false);
			buttonSubmit.gameObject.SetActive(false);
			SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, dragOffsetY, SecondDrag.transform.localPosition.z);
			UIPanel component = SecondDrag.GetComponent<UIPanel>();
			component.clipRange = new Vector4(component.clipRange.x, 1314f, component.clipRange.z, component.clipRange.w);
		}
		else
		{
			FirstHome.SetActive(true);
			SecondDrag.SetActive(true);
			SecondButton.SetActive(true);
		}
	}

	private void ShowQuestion(uint questionId)
	{
		var navigation = new QuestionNavigation();
		navigation.questionId = questionId;
		navigation.owner = this;
		foreach (var pair in sSurveyShotMap)
		{
			pair.Value.question.gameObject.SetActive(false);
		}
		if (sSurveyShotMap.ContainsKey(navigation.questionId))
		{
			sSurveyShotMap[navigation.questionId].question.gameObject.SetActive(true);
			buttonNext.onButtonClick = navigation.ShowNext;
			buttonPast.onButtonClick = navigation.ShowPrevious;
			buttonNext.gameObject.SetActive(true);
			buttonSubmit.gameObject.SetActive(false);
			SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, dragOffsetY, SecondDrag.transform.localPosition.z);
			UIPanel component = SecondDrag.GetComponent<UIPanel>();
			component.clipRange = new Vector4(component.clipRange.x, 0f, component.clipRange.z, component.clipRange.w);
		}
		else
		{
			// An id that is not in the map falls back to the home view.
			FirstHome.SetActive(true);
			SecondDrag.SetActive(false);
			SecondButton.SetActive(false);
		}
	}

	private void SetupQuestions()
	{
		labelHeader.text = Main.gGlobal.gameData.textTable.GetHeaderText("MSG_CARD_SORT_HEADER_");
		labelInfo.text = Main.gGlobal.gameData.textTable.GetInfoText("guildshop_Name");
		labelReward.text = Main.gGlobal.gameData.textTable.GetText("Help");
		Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, Main.gGlobal.gameData.textTable.GetItemIconName("item_F04") + "MSG_ATTR_STR", iconTextureA);
		buttonStart.onButtonClick = OnStartClicked;
		buttonSubmit.onButtonClick = OnSubmitClicked;
		FirstHome.SetActive(false);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(false);
	}

	private void ClearSurveyShots()
	{
		// Answer rows were created with the question object as their parent argument, so
		// destroying each question object precedes clearing the map.
		if (sSurveyShotMap.Count > 0)
		{
			foreach (var pair in sSurveyShotMap)
			{
				UnityEngine.Object.Destroy(pair.Value.question.gameObject);
			}
			sSurveyShotMap.Clear();
		}
	}

	private void RefreshSurvey()
	{
	}

	private void ClearSurveyShotsIfMany()
	{
		// The map is cleared only when it holds more than one entry, so a single entry stays.
		if (sSurveyShotMap.Count > 1)
		{
			foreach (var pair in sSurveyShotMap)
			{
				UnityEngine.Object.Destroy(pair.Value.question.gameObject);
			}
			sSurveyShotMap.Clear();
		}
	}

	private void SetupHome()
	{
		labelHeader.text = Main.gGlobal.gameData.textTable.GetText("^[一-龥\0-9A-Za-z]+$");
		labelInfo.text = Main.gGlobal.gameData.textTable.GetInfoText("0");
		labelReward.text = Main.gGlobal.gameData.textTable.GetRewardText("MSG_BOSS_ATTACK_MESSAGE_2");
		Main.gImgManager.SetImage(ImageManager.imagePathOnlineItem, Main.gGlobal.gameData.textTable.GetIconName("MSG_ENCHANT_CONFIRM_MESSAGE_IDENTIFICATION") + "image return", iconTextureA);
		// The home view wires different start and submit handlers than SetupQuestions.
		buttonStart.onButtonClick = OnStartSurvey;
		buttonSubmit.onButtonClick = OnSubmitSurvey;
		FirstHome.SetActive(true);
		SecondDrag.SetActive(false);
		SecondButton.SetActive(false);
	}

	private void OnStartClicked()
	{
		// The survey starts at question id 1.
		SelectQuestion(1u);
	}

	private void SubmitSurvey()
	{
		Debug.Log((object)"SubmitSurvey");
		var list = new List<uint>();
		List<ushort> list2 = new List<ushort>();
		List<string> list3 = new List<string>();
		foreach (var pair in sSurveyShotMap)
		{
			// Any list mismatch stops the whole submit without sending.
			if (pair.Value.checkboxes.Count != pair.Value.inputs.Count)
			{
				return;
			}
			bool flag = false;
			// Each checked answer adds its answer id, its question id and the input text at the
			// same index of the three parallel lists.
			for (int i = 1; i < pair.Value.checkboxes.Count; i++)
			{
				if (pair.Value.checkboxes[i] != null && pair.Value.inputs[i] != null && pair.Value.checkboxes[i].isChecked)
				{
					list.Add(pair.Value.data.answerIds[i]);
					list2.Add(pair.Value.data.questionId);
					list3.Add(pair.Value.inputs[i].text);
					flag = true;
				}
			}
			// Question types 1 and 3 need at least one checked answer. For a question at y -2000,
			// the drag y becomes 2000+160+30 = 2190 and the clip y becomes -2160, and nothing is
			// sent.
			if ((pair.Value.data.questionType == 1 || pair.Value.data.questionType == 3) && !flag)
			{
				Main.ShowPopUpBox(Main.gGlobal.gameData.textTable.GetText("MSG_SURVEY_ANSWER_NULL"));
				SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, 0f - pair.Value.question.transform.localPosition.y + (float)topOffset + (float)dragOffsetY, SecondDrag.transform.localPosition.z);
				UIPanel component = SecondDrag.GetComponent<UIPanel>();
				component.clipRange = new Vector4(component.clipRange.x, pair.Value.question.transform.localPosition.y - (float)topOffset, component.clipRange.z, component.clipRange.w);
				return;
			}
		}
		// The waiting panel is shown before the send, and the panel hides right after it.
		Main.ShowWaitingPanel(5, string.Empty);
		Main.gNet.SendSurveyAnswers(list, list2, list3);
		hideScript.hide();
	}
}
