/*
 * Builds and pages through the survey panel's questions from the loaded survey data. The
 * no-argument _loadQuestions lays out every valid page at once, stacked down the scroll area. The
 * shot_num overload shows one page at a time, building each page on its first visit and reusing it
 * after. _loadStart reshows a page that has already been built. sSurveyShotMap, keyed by shot_num,
 * holds the built pages, and the next and back buttons are rebound on each call so they step one
 * page from the one now shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelSurvey : MonoBehaviour
{
	private void _loadQuestions()
	{
		// When the config lock count is nonzero or no surveys are loaded, only a popup is shown
		// and nothing is built.
		if (Main.m_CONFIG.SurveyConfig.lockCount != 0U || Main.gGlobal.dataManager.surveyData.loaded_surveys.Count == 0)
		{
			Main.ShowPopUpBox(Main.gGlobal.dataManager.LocalizeTable.GetText("_MainTex"), Global.E_EVENT_BUT.BUTTON1, null);
		}
		else
		{
			this.FirstHome.SetActive(true);
			this.SecondDrag.SetActive(true);
			this.SecondButton.SetActive(true);
			// num2 is the running vertical offset; each page's height is added so the next page
			// starts below it.
			float num2 = 1702f + 20f;
			// holder is a value that is copied into the map on each Add, so fresh lists are made
			// every loop to stop the stored copies sharing lists.
			PanelSurvey.SURVEY_SHOT_HOLDER holder = default(PanelSurvey.SURVEY_SHOT_HOLDER);
			foreach (KeyValuePair<uint, SurveyPage> keyValuePair in Main.gGlobal.dataManager.surveyData.loaded_surveys)
			{
				// Pages whose survey, answer and checkbox lists differ in length are skipped
				// without notice.
				if (keyValuePair.Value.my_Survey.Count == keyValuePair.Value.my_Answers.Count && keyValuePair.Value.my_Survey.Count == keyValuePair.Value.sAnswerCheckBox.Count)
				{
					holder.sAnswerHolder = keyValuePair.Value;
					holder.uiAnswerCheckBoxList = new List<UICheckbox>();
					// Slot 0 of each list holds null so that answer i sits at index i + 1.
					holder.uiAnswerCheckBoxList.Add(null);
					holder.uiAnswerLongList = new List<UIInput>();
					holder.uiAnswerLongList.Add(null);
					holder.sShotSurveyAList = new List<SurveyA>();
					holder.sShotSurveyAList.Add(null);
					holder.sSurveyQ = SurveyQ.SpawnInPanel(this.SecondDrag, new Vector3(891f, this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - num2, 1790f));
					holder.sSurveyQ.ownDrag.target = this.SecondDrag.transform;
					// The returned label height is where the first answer is placed; each answer's
					// own height is then added so answers stack, e.g. a label height of 100 puts
					// answer 0 at -100 and, if it returns 50, answer 1 at -150.
					float num3 = holder.sSurveyQ.LabelUpdate(keyValuePair.Value, 1);
					for (int i = 0; i < keyValuePair.Value.my_Survey.Count; i++)
					{
						holder.sShotSurveyAList.Add(SurveyA.SpawnInPanel(holder.sSurveyQ.gameObject, new Vector3(1376f, -num3, 1466f)));
						holder.sShotSurveyAList[i + 1].ownDrag.target = this.SecondDrag.transform;
						num3 += holder.sShotSurveyAList[i + 1].LabelUpgrade(keyValuePair.Value, i, holder.sSurveyQ.transform);
						holder.uiAnswerCheckBoxList.Add(holder.sShotSurveyAList[i + 1].ClickCheck);
						holder.uiAnswerLongList.Add(holder.sShotSurveyAList[i + 1].LongAnswerField);
					}
					// The page bottom is the prior offset plus its content plus a 1060 gap, e.g.
					// 1722 + 300 + 1060 = 3082.
					num2 += num3 + 1060f;
					holder.fShot_Box_Bottom = num2;
					// Dictionary.Add throws on a shot_num already in the map, so a second call, or
					// two pages with the same shot_num, fails here.
					this.sSurveyShotMap.Add((uint)keyValuePair.Value.shot_num, holder);
				}
			}
			// The submit button goes below the last built page.
			this.buttonSubmit.transform.localPosition = new Vector3(1451f, this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - num2 - this.ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ, 874f);
		}
	}

	private void _loadQuestions(uint shot_num)
	{
		if (Main.m_CONFIG.SurveyConfig.lockCount != 0U || Main.gGlobal.dataManager.surveyData.loaded_surveys.Count == 0)
		{
			Main.ShowMessageBox(Main.gGlobal.dataManager.LocalizeTable.GetAnswer("MSG_BOSS_DETAIL_CONFIRM_BUTTON"), Global.E_EVENT_BUT.BUTTON1, null);
		}
		else
		{
			this.FirstHome.SetActive(true);
			this.SecondDrag.SetActive(true);
			// SecondButton stays hidden in one-page mode.
			this.SecondButton.SetActive(false);
			// The page before shot_num is checked whichever way the user moves; for shot_num 0 the
			// unchecked subtraction wraps to uint.MaxValue.
			if (this.sSurveyShotMap.ContainsKey(shot_num - 1U) && this.sSurveyShotMap[shot_num - 1U].uiAnswerCheckBoxList.Count == this.sSurveyShotMap[shot_num - 1U].uiAnswerLongList.Count)
			{
				bool flag = false;
				// The null slot 0 is skipped; flag is set if any answer that has both a checkbox
				// and a long field is checked.
				for (int i = 0; i < this.sSurveyShotMap[shot_num - 1U].uiAnswerCheckBoxList.Count; i++)
				{
					if (this.sSurveyShotMap[shot_num - 1U].uiAnswerCheckBoxList[i] != null)
					{
						if (this.sSurveyShotMap[shot_num - 1U].uiAnswerLongList[i] != null)
						{
							if (this.sSurveyShotMap[shot_num - 1U].uiAnswerCheckBoxList[i].isChecked)
							{
								flag = true;
							}
						}
					}
				}
				// Question types 1 and 4 need a checked answer. Without one, a message is shown,
				// the view scrolls back to that page, and the method returns without moving on.
				if ((this.sSurveyShotMap[shot_num - 1U].sAnswerHolder.question_type == 1 || this.sSurveyShotMap[shot_num - 1U].sAnswerHolder.question_type == 4) && !flag)
				{
					Main.ShowMessageBox(Main.gGlobal.dataManager.LocalizeTable.GetFormat("{0:yyyy/MM/dd HH:mm}"), Global.E_EVENT_BUT.BUTTON1, null);
					this.SecondDrag.transform.localPosition = new Vector3(this.SecondDrag.transform.localPosition.x, -this.sSurveyShotMap[shot_num - 1U].sSurveyQ.transform.localPosition.y + this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + this.ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, this.SecondDrag.transform.localPosition.z);
					UIPanel component = this.SecondDrag.GetComponent<UIPanel>();
					component.clipRange = new Vector4(component.clipRange.x, this.sSurveyShotMap[shot_num - 1U].sSurveyQ.transform.localPosition.y - this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, component.clipRange.z, component.clipRange.w);
					return;
				}
			}
			// Every built page is hidden before the requested one is shown. If shot_num is not
			// loaded, all stay hidden and the buttons keep their handlers.
			foreach (KeyValuePair<uint, PanelSurvey.SURVEY_SHOT_HOLDER> keyValuePair in this.sSurveyShotMap)
			{
				keyValuePair.Value.sSurveyQ.gameObject.SetActive(false);
			}
			float num = 147f;
			if (Main.gGlobal.dataManager.surveyData.loaded_surveys.ContainsKey(shot_num))
			{
				// A page is built only on its first visit and reused after that.
				if (!this.sSurveyShotMap.ContainsKey(shot_num))
				{
					SurveyPage surveyPage = Main.gGlobal.dataManager.surveyData.loaded_surveys[shot_num];
					if (surveyPage.my_Survey.Count == surveyPage.my_Answers.Count && surveyPage.my_Survey.Count == surveyPage.sAnswerCheckBox.Count)
					{
						PanelSurvey.SURVEY_SHOT_HOLDER survey_SHOT_HOLDER = default(PanelSurvey.SURVEY_SHOT_HOLDER);
						survey_SHOT_HOLDER.sAnswerHolder = surveyPage;
						survey_SHOT_HOLDER.uiAnswerCheckBoxList = new List<UICheckbox>();
						survey_SHOT_HOLDER.uiAnswerCheckBoxList.Add(null);
						survey_SHOT_HOLDER.uiAnswerLongList = new List<UIInput>();
						survey_SHOT_HOLDER.uiAnswerLongList.Add(null);
						survey_SHOT_HOLDER.sShotSurveyAList = new List<SurveyA>();
						survey_SHOT_HOLDER.sShotSurveyAList.Add(null);
						survey_SHOT_HOLDER.sSurveyQ = SurveyQ.SpawnInPanel(this.SecondDrag, new Vector3(1000f, this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - num, 253f));
						survey_SHOT_HOLDER.sSurveyQ.ownDrag.target = this.SecondDrag.transform;
						float num2 = survey_SHOT_HOLDER.sSurveyQ.LabelUpdate(surveyPage, 0);
						for (int j = 0; j < surveyPage.my_Survey.Count; j++)
						{
							survey_SHOT_HOLDER.sShotSurveyAList.Add(SurveyA.SpawnInPage(survey_SHOT_HOLDER.sSurveyQ.gameObject, new Vector3(835f, -num2, 850f)));
							survey_SHOT_HOLDER.sShotSurveyAList[j + 1].ownDrag.target = this.SecondDrag.transform;
							num2 += survey_SHOT_HOLDER.sShotSurveyAList[j + 1].LabelBuild(surveyPage, j, survey_SHOT_HOLDER.sSurveyQ.transform);
							survey_SHOT_HOLDER.uiAnswerCheckBoxList.Add(survey_SHOT_HOLDER.sShotSurveyAList[j + 1].ClickCheck);
							survey_SHOT_HOLDER.uiAnswerLongList.Add(survey_SHOT_HOLDER.sShotSurveyAList[j + 1].LongAnswerField);
						}
						num += num2 + 1289f;
						survey_SHOT_HOLDER.fShot_Box_Bottom = num;
						this.sSurveyShotMap.Add((uint)surveyPage.shot_num, survey_SHOT_HOLDER);
					}
				}
				else
				{
					this.sSurveyShotMap[shot_num].sSurveyQ.gameObject.SetActive(true);
					num = this.sSurveyShotMap[shot_num].fShot_Box_Bottom;
				}
				// The handlers capture this call's shot_num, so they are rebound on every visit to
				// step relative to the page now shown.
				this.buttonNext.onButtonClick = delegate()
				{
					this._loadQuestions(shot_num + 1U);
				};
				this.buttonPast.onButtonClick = delegate()
				{
					this._loadQuestions(shot_num - 1U);
				};
				// The last page shows submit in place of next.
				if (!Main.gGlobal.dataManager.surveyData.loaded_surveys.ContainsKey(shot_num + 1U))
				{
					this.buttonNext.gameObject.SetActive(false);
					this.buttonSubmit.gameObject.SetActive(true);
				}
				else
				{
					this.buttonNext.gameObject.SetActive(true);
					this.buttonSubmit.gameObject.SetActive(false);
				}
				// The scroll area and its clip range are reset to the top for the new page.
				this.SecondDrag.transform.localPosition = new Vector3(this.SecondDrag.transform.localPosition.x, this.ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, this.SecondDrag.transform.localPosition.z);
				UIPanel component2 = this.SecondDrag.GetComponent<UIPanel>();
				component2.clipRange = new Vector4(component2.clipRange.x, 1423f, component2.clipRange.z, component2.clipRange.w);
			}
		}
	}

	private void _loadConfirmQuestions()
	{
	}

	/// <summary>
	/// Shows a page only if it was built already; when it is missing, the scroll area and second
	/// button are hidden.
	/// </summary>
	private void _loadStart(uint shot_num)
	{
		foreach (KeyValuePair<uint, PanelSurvey.SURVEY_SHOT_HOLDER> keyValuePair in this.sSurveyShotMap)
		{
			keyValuePair.Value.sSurveyQ.gameObject.SetActive(false);
		}
		if (this.sSurveyShotMap.ContainsKey(shot_num))
		{
			this.sSurveyShotMap[shot_num].sSurveyQ.gameObject.SetActive(true);
			this.buttonNext.onButtonClick = delegate()
			{
				this._loadQuestions(shot_num + 1U);
			};
			this.buttonPast.onButtonClick = delegate()
			{
				this._loadQuestions(shot_num - 1U);
			};
			this.buttonNext.gameObject.SetActive(true);
			// Next and submit are both shown here, unlike the paged flow, which shows only one of
			// them.
			this.buttonSubmit.gameObject.SetActive(true);
			this.SecondDrag.transform.localPosition = new Vector3(this.SecondDrag.transform.localPosition.x, this.ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, this.SecondDrag.transform.localPosition.z);
			UIPanel component = this.SecondDrag.GetComponent<UIPanel>();
			component.clipRange = new Vector4(component.clipRange.x, 73f, component.clipRange.z, component.clipRange.w);
		}
		else
		{
			this.FirstHome.SetActive(true);
			this.SecondDrag.SetActive(false);
			this.SecondButton.SetActive(false);
		}
	}

	private void _loadComplete()
	{
	}

	private void _loadFirstPage()
	{
		// Starts at page 1.
		this._loadSurveys(1U);
	}
}
