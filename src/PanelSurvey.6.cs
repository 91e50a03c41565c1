/*
 * Builds and manages the survey panel's question widgets and sends the player's answers.
 * ShowQuestion pages through questions one at a time, while ShowAllQuestions builds every question
 * in one scrolling column. Both store each built question in sSurveyShotMap, keyed by question id,
 * as a SurveyShot holding the question data, its answer widgets, and its checkboxes and text
 * inputs. Submit reads that map to collect the checked answers, and OnDisable destroys the widgets
 * and empties the map so the next opening rebuilds them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class PanelSurvey : MonoBehaviour
{
	void ShowQuestion (uint questionId)
	{
		bool answered = default(bool);
		int index = default(int);
		UIPanel panel = default(UIPanel);
		float offsetY = default(float);
		SurveyQuestionData data = default(SurveyQuestionData);
		SurveyShot shot = default(SurveyShot);
		float height = default(float);
		int answerIndex = default(int);
		UIPanel clipPanel = default(UIPanel);
		// Both the popup branch and the build branch require the player state to be 0 and at least
		// one survey question to exist.
		if (Main.gSession.player.state != 0 || Main.gGlobal.gameData.surveyData.questionMap.Count == 0)
		{
			Main.ShowPopUpBox(Main.gGlobal.gameData.textTable.GetText("weather_skillType9"), 0, null);
		}
		else
		{
			FirstHome.SetActive(true);
			SecondDrag.SetActive(true);
			SecondButton.SetActive(true);
			// Before it moves on, the method checks the question numbered one below the requested
			// id. It does this only if that question was already built and its checkbox and input
			// lists line up.
			if (sSurveyShotMap.ContainsKey(questionId - 1))
			{
				if (sSurveyShotMap[questionId - 1].checkboxes.Count == sSurveyShotMap[questionId - 1].inputs.Count)
				{
					answered = false;
					// The loop starts at 1 because slot 0 of every SurveyShot list is a null
					// placeholder, so list indexes match answer indexes in the question data.
					for (index = 1; index < sSurveyShotMap[questionId - 1].checkboxes.Count; index++)
					{
						if (sSurveyShotMap[questionId - 1].checkboxes[index] != null)
						{
							if (sSurveyShotMap[questionId - 1].inputs[index] != null)
							{
								if (sSurveyShotMap[questionId - 1].checkboxes[index].isChecked)
								{
									answered = true;
								}
							}
						}
					}
					// Types 0 and 3 need at least one checked answer. If none is checked, the view
					// scrolls back to that question, resets the clip range there, and stops
					// without paging.
					if (sSurveyShotMap[questionId - 1].questionData.questionType == 0 || sSurveyShotMap[questionId - 1].questionData.questionType == 3)
					{
						if (!answered)
						{
							Main.ShowTipBox(Main.gGlobal.gameData.textTable.GetMessage("MSG_FORMATION_MESSAGE_1"), 1, null);
							SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -sSurveyShotMap[questionId - 1].question.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
							panel = SecondDrag.GetComponent<UIPanel>();
							panel.clipRange = new Vector4(panel.clipRange.x, sSurveyShotMap[questionId - 1].question.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, panel.clipRange.z, panel.clipRange.w);
							return;
						}
					}
				}
			}
			// All cached questions are hidden first, so only the requested one stays visible.
			foreach (KeyValuePair<uint, SurveyShot> entry in sSurveyShotMap)
			{
				entry.Value.question.gameObject.SetActive(false);
			}
			offsetY = 1177f;
			if (Main.gGlobal.gameData.surveyData.questionMap.ContainsKey(questionId))
			{
				if (!sSurveyShotMap.ContainsKey(questionId))
				{
					data = Main.gGlobal.gameData.surveyData.questionMap[questionId];
					// A question is built only when its id, text and type lists have the same
					// length. Otherwise nothing is built or cached, but the buttons below are
					// still rewired.
					if (data.answerIds.Count == data.answerTexts.Count && data.answerIds.Count == data.answerTypes.Count)
					{
						shot.questionData = data;
						shot.checkboxes = new List<UICheckbox>();
						shot.checkboxes.Add(null);
						shot.inputs = new List<UIInput>();
						shot.inputs.Add(null);
						shot.answers = new List<SurveyA>();
						shot.answers.Add(null);
						shot.question = SurveyQ.Create(SecondDrag, new Vector3(539, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - offsetY, 1969));
						shot.question.ownDrag.target = SecondDrag.transform;
						// SetContent returns the question's own height. Each answer is placed at
						// minus the running height and then adds its own height. For example, a
						// question of 100 with answers of 40 puts the answers at -100 and then
						// -140.
						height = shot.question.SetContent(data, 1);
						for (answerIndex = 1; answerIndex < data.answerIds.Count; answerIndex++)
						{
							shot.answers.Add(SurveyA.Create(shot.question.gameObject, new Vector3(1236, -height, 1922)));
							shot.answers[answerIndex].ownDrag.target = SecondDrag.transform;
							height += shot.answers[answerIndex].SetContent(data, answerIndex, shot.question.transform);
							shot.checkboxes.Add(shot.answers[answerIndex].ClickCheck);
							shot.inputs.Add(shot.answers[answerIndex].LongAnswerField);
						}
						// The stored offset is 1177 plus the total height plus 676. For example, a
						// total height of 200 gives an offset of 2053.
						offsetY += height + 676;
						shot.offset = offsetY;
						sSurveyShotMap.Add((uint)data.questionId, shot);
					}
				}
				else
				{
					sSurveyShotMap[questionId].question.gameObject.SetActive(true);
					// A cached question is only reactivated, and its stored offset is reused
					// instead of rebuilding it.
					offsetY = sSurveyShotMap[questionId].offset;
				}
				// The handlers capture questionId, so Next and Past always page one id up or down
				// from the question shown now.
				buttonNext.onButtonClick = delegate
				{
					ShowQuestion(questionId + 1);
				};
				buttonPast.onButtonClick = delegate
				{
					ShowQuestion(questionId - 1);
				};
				// The submit button is shown only when no question follows this id.
				if (Main.gGlobal.gameData.surveyData.questionMap.ContainsKey(questionId + 1))
				{
					buttonNext.gameObject.SetActive(true);
					buttonSubmit.gameObject.SetActive(false);
				}
				else
				{
					buttonNext.gameObject.SetActive(true);
					buttonSubmit.gameObject.SetActive(true);
				}
				// The scroll position and the clip centre are reset for the newly shown question.
				SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
				clipPanel = SecondDrag.GetComponent<UIPanel>();
				clipPanel.clipRange = new Vector4(clipPanel.clipRange.x, 834, clipPanel.clipRange.z, clipPanel.clipRange.w);
			}
		}
	}

	void ShowAllQuestions ()
	{
		if (Main.gSession.player.state != 0 || Main.gGlobal.gameData.surveyData.questionMap.Count == 0)
		{
			Main.ShowPopUpBox(Main.gGlobal.gameData.textTable.GetResultText("MSG_PVP_RESULT_3"), 0, null);
		}
		else
		{
			FirstHome.SetActive(true);
			SecondDrag.SetActive(true);
			SecondButton.SetActive(true);
			// Each question is placed at the running offset before it grows. With heights of 100
			// and 200, the offsets become 142, then 1715, then 3388.
			float offsetY = 142f;
			SurveyShot shot = default(SurveyShot);
			foreach (KeyValuePair<uint, SurveyQuestionData> entry in Main.gGlobal.gameData.surveyData.questionMap)
			{
				if (entry.Value.answerIds.Count == entry.Value.answerTexts.Count && entry.Value.answerIds.Count == entry.Value.answerTypes.Count)
				{
					shot.questionData = entry.Value;
					shot.checkboxes = new List<UICheckbox>();
					shot.checkboxes.Add(null);
					shot.inputs = new List<UIInput>();
					shot.inputs.Add(null);
					shot.answers = new List<SurveyA>();
					shot.answers.Add(null);
					shot.question = SurveyQ.Spawn(SecondDrag, new Vector3(1313, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - offsetY, 154));
					shot.question.ownDrag.target = SecondDrag.transform;
					float height = shot.question.SetContent(entry.Value, 1);
					for (int index = 1; index < entry.Value.answerIds.Count; index++)
					{
						shot.answers.Add(SurveyA.Spawn(shot.question.gameObject, new Vector3(1536, -height, 757)));
						shot.answers[index].ownDrag.target = SecondDrag.transform;
						height += shot.answers[index].Setup(entry.Value, index, shot.question.transform);
						shot.checkboxes.Add(shot.answers[index].ClickCheck);
						shot.inputs.Add(shot.answers[index].LongAnswerField);
					}
					offsetY += height + 1473;
					shot.offset = offsetY;
					// Dictionary.Add throws on a duplicate key, so this method needs
					// sSurveyShotMap to be empty of these ids, as OnDisable leaves it.
					sSurveyShotMap.Add((uint)entry.Value.questionId, shot);
				}
			}
			// The submit button goes below the last question, at the final accumulated offset.
			buttonSubmit.transform.localPosition = new Vector3(398, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - offsetY - ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ, 975);
		}
	}

	void Refresh ()
	{
	}

	void OnDisable ()
	{
		// Destroying each question object and clearing the map means the next ShowQuestion or
		// ShowAllQuestions builds fresh widgets.
		if (sSurveyShotMap.Count > 0)
		{
			foreach (KeyValuePair<uint, SurveyShot> entry in sSurveyShotMap)
			{
				Destroy(entry.Value.question.gameObject);
			}
			sSurveyShotMap.Clear();
		}
	}

	void Submit ()
	{
		Debug.Log("got");
		// The three lists run in parallel, one entry per checked answer. For example, question 7
		// with answers 2 and 3 checked adds 7 twice to questionIds, plus those two answer ids and
		// their input texts.
		List<uint> answerIds = new List<uint>();
		List<ushort> questionIds = new List<ushort>();
		List<string> answerTexts = new List<string>();
		foreach (KeyValuePair<uint, SurveyShot> entry in sSurveyShotMap)
		{
			if (entry.Value.checkboxes.Count == entry.Value.inputs.Count)
			{
				bool answered = false;
				for (int index = 1; index < entry.Value.checkboxes.Count; index++)
				{
					if (entry.Value.checkboxes[index] != null)
					{
						if (entry.Value.inputs[index] != null)
						{
							if (entry.Value.checkboxes[index].isChecked)
							{
								answerIds.Add(entry.Value.questionData.answerIds[index]);
								questionIds.Add(entry.Value.questionData.questionId);
								answerTexts.Add(entry.Value.inputs[index].text);
								answered = true;
							}
						}
					}
				}
				// Types 0 and 5 need an answer. A missing one shows a tip, scrolls to that
				// question, and stops before anything is sent.
				if (entry.Value.questionData.questionType == 0 || entry.Value.questionData.questionType == 5)
				{
					if (!answered)
					{
						Main.ShowPopUpBox(Main.gGlobal.gameData.textTable.GetTipText("MSG_REGISTER_MESSAGE_1"), 0, null);
						SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -entry.Value.question.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
						UIPanel panel = SecondDrag.GetComponent<UIPanel>();
						panel.clipRange = new Vector4(panel.clipRange.x, entry.Value.question.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, panel.clipRange.z, panel.clipRange.w);
						return;
					}
				}
			}
			else
			{
				// A question whose checkbox and input counts differ stops the whole submission
				// without a message.
				return;
			}
		}
		// The answers are sent only after every cached question passes its check, then a waiting
		// panel is shown and the panel is hidden.
		Main.ShowWaitingPanel(2, string.Empty);
		Main.gSession.SendSurveyAnswers(answerIds, questionIds, answerTexts);
		hideScript.Hide();
	}
}
