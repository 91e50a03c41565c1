/*
 * Builds and steps through a paged survey in which each page holds one question and its answer
 * rows, then submits the checked answers. LoadSurveyBut checks the previous page, builds the
 * requested page the first time it is seen and caches it in sSurveyShotMap, and rewires the Next
 * and Past buttons to the page number. SurveyPastClick and OnSubmitClick work from that same
 * cache. Each cached page keeps three lists that line up by index, with a null at index 0 so that
 * index i + 1 belongs to survey i.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelSurvey : MonoBehaviour
{
	/// <summary>
	/// Sets the labels and the icon, wires the start and submit buttons, and starts with the home
	/// view hidden and the scroll area shown without its buttons.
	/// </summary>
	private void PanelSurveyInit()
	{
		this.labelHeader.text = Main.gGlobal.gameData.texts.GetText("bar2");
		this.labelInfo.text = Main.gGlobal.gameData.texts.GetUIText("MSG_CHAPTERSTATUS_2");
		this.labelReward.text = Main.gGlobal.gameData.texts.GetUIText("Unlit/Transparent Colored");
		Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, Main.gGlobal.gameData.texts.GetUIText("publish_actions") + ": ", this.iconTextureA);
		this.buttonStart.onButtonClick = new GOButton.OnButtonClick(this.OnStartButtonClick);
		this.buttonSubmit.onButtonClick = new GOButton.OnButtonClick(this.OnSubmitButtonClick);
		this.FirstHome.SetActive(false);
		this.SecondDrag.SetActive(true);
		this.SecondButton.SetActive(false);
	}

	public void ShowPanel()
	{
		// Both tweens are played forward to bring the panel in.
		this.tweenPosition.Play(true);
		this.tweenAlpha.Play(true);
	}

	private void LoadSurveyBut(uint shotId)
	{
		// Nothing is built while intensifyShotState is non-zero or when there is no survey data; a
		// tip is shown instead.
		if (Main.gNetwork.playerData.intensifyShotState != 0U || Main.gGlobal.gameData.surveyData.ChapterSurveysData.Count == 0)
		{
			Main.OnPress(Main.gGlobal.gameData.texts.GetTipText("OnPress"), 0, null);
			return;
		}
		this.FirstHome.SetActive(false);
		this.SecondDrag.SetActive(true);
		this.SecondButton.SetActive(true);
		// The previous page must be valid before moving on. If it is cached and its lists line up,
		// at least one checkbox must be ticked.
		if (this.sSurveyShotMap.ContainsKey(shotId - 1U))
		{
			if (this.sSurveyShotMap[shotId - 1U].surveyTable.Count == this.sSurveyShotMap[shotId - 1U].surveyObjSet.Count)
			{
				bool flag = false;
				// The loop starts at 1 because index 0 of each list is the null placeholder.
				for (int i = 1; i < this.sSurveyShotMap[shotId - 1U].surveyTable.Count; i++)
				{
					if (!(this.sSurveyShotMap[shotId - 1U].surveyTable[i] == null) && this.sSurveyShotMap[shotId - 1U].surveyObjSet[i] != null && this.sSurveyShotMap[shotId - 1U].surveyTable[i].isChecked)
					{
						flag = true;
					}
				}
				// The tick rule applies only to answer types 0 and 3. Other types can be left
				// blank.
				if (this.sSurveyShotMap[shotId - 1U].surveySet.answerType == 0 || this.sSurveyShotMap[shotId - 1U].surveySet.answerType == 3)
				{
					if (!flag)
					{
						Main.ShowPopUpBox(Main.gGlobal.gameData.texts.GetText("MSG_RANKING_OUT_OF_RANGE"), 1, null);
						// The view is scrolled and clipped back to the previous page's question,
						// and the move to the next page is abandoned.
						this.SecondDrag.transform.localPosition = new Vector3(this.SecondDrag.transform.localPosition.x, -this.sSurveyShotMap[shotId - 1U].gameObj.transform.localPosition.y + this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + this.ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, this.SecondDrag.transform.localPosition.z);
						UIPanel component = this.SecondDrag.GetComponent<UIPanel>();
						component.clipRange = new Vector4(component.clipRange.x, this.sSurveyShotMap[shotId - 1U].gameObj.transform.localPosition.y - this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, component.clipRange.z, component.clipRange.w);
						return;
					}
				}
			}
		}
		using (Dictionary<uint, PanelSurvey.surveyShot>.Enumerator enumerator = this.sSurveyShotMap.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<uint, PanelSurvey.surveyShot> keyValuePair = enumerator.Current;
				keyValuePair.Value.gameObj.gameObject.SetActive(true);
			}
		}
		// The question's y offset starts at 229 and also feeds into the page height stored below.
		float num = 229f;
		if (Main.gGlobal.gameData.surveyData.ChapterSurveysData.ContainsKey(shotId))
		{
			if (!this.sSurveyShotMap.ContainsKey(shotId))
			{
				NetworkClient.SurveySet surveySet = Main.gGlobal.gameData.surveyData.ChapterSurveysData[shotId];
				// A page is built only when surveys, allQuestions and answers have the same count.
				// If not, nothing is cached, but the buttons below are still rewired.
				if (surveySet.surveys.Count == surveySet.allQuestions.Count && surveySet.surveys.Count == surveySet.answers.Count)
				{
					PanelSurvey.surveyShot surveyShot = default(PanelSurvey.surveyShot);
					surveyShot.surveySet = surveySet;
					surveyShot.surveyTable = new List<UICheckbox>();
					surveyShot.surveyTable.Add(null);
					surveyShot.surveyObjSet = new List<UIInput>();
					surveyShot.surveyObjSet.Add(null);
					surveyShot.surveyList = new List<SurveyA>();
					surveyShot.surveyList.Add(null);
					// The question object is placed at the first offset field minus 229 below the
					// top of the scroll area.
					surveyShot.gameObj = SurveyQ.GenerateSurveyQ(this.SecondDrag, new Vector3(1413f, (float)this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - num, 269f));
					surveyShot.gameObj.ownDrag.target = this.SecondDrag.transform;
					// num2 begins as the height taken by the question. Each answer row is placed
					// num2 further down, and its height is then added to num2.
					float num2 = surveyShot.gameObj.SetInfo(surveySet, 0);
					for (int i = 0; i < surveySet.surveys.Count; i++)
					{
						surveyShot.surveyList.Add(SurveyA.GenerateSurveyA(surveyShot.gameObj.gameObject, new Vector3(61f, -num2, 726f)));
						surveyShot.surveyList[i + 1].ownDrag.target = this.SecondDrag.transform;
						num2 += surveyShot.surveyList[i + 1].SetInfo(surveySet, i, surveyShot.gameObj.transform);
						surveyShot.surveyTable.Add(surveyShot.surveyList[i + 1].ClickCheck);
						surveyShot.surveyObjSet.Add(surveyShot.surveyList[i + 1].LongAnswerField);
					}
					// For example, a question height of 100 plus two answers of 50 gives num2 =
					// 200, so nextPosY = 229 + 200 + 1484 = 1913.
					num += num2 + 1484f;
					surveyShot.nextPosY = num;
					// The page is stored under the set's SurveySetId.
					this.sSurveyShotMap.Add((uint)surveySet.SurveySetId, surveyShot);
				}
			}
			else
			{
				this.sSurveyShotMap[shotId].gameObj.gameObject.SetActive(true);
				// For a page that is already cached, the stored nextPosY is reused and nothing is
				// rebuilt.
				num = this.sSurveyShotMap[shotId].nextPosY;
			}
			// Each lambda captures shotId, and assigning it replaces the handler from the previous
			// page.
			this.buttonNext.onButtonClick = delegate(UIButton go)
			{
				this.SurveyNextClick(shotId);
			};
			this.buttonPast.onButtonClick = delegate(UIButton go)
			{
				this.SurveyPastClick(shotId);
			};
			// Next stays visible in both branches. Submit appears only when there is no set for
			// shotId + 1.
			if (Main.gGlobal.gameData.surveyData.ChapterSurveysData.ContainsKey(shotId + 1U))
			{
				this.buttonNext.gameObject.SetActive(true);
				this.buttonSubmit.gameObject.SetActive(false);
			}
			else
			{
				this.buttonNext.gameObject.SetActive(true);
				this.buttonSubmit.gameObject.SetActive(true);
			}
			this.SecondDrag.transform.localPosition = new Vector3(this.SecondDrag.transform.localPosition.x, this.ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, this.SecondDrag.transform.localPosition.z);
			UIPanel component2 = this.SecondDrag.GetComponent<UIPanel>();
			// Each page change resets the scroll position and sets the clip centre y to 485.
			component2.clipRange = new Vector4(component2.clipRange.x, 485f, component2.clipRange.z, component2.clipRange.w);
			return;
		}
	}

	private void SurveyPastClick(uint shotId)
	{
		// All pages are hidden first; the one for shotId is shown again below.
		using (Dictionary<uint, PanelSurvey.surveyShot>.Enumerator enumerator = this.sSurveyShotMap.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				KeyValuePair<uint, PanelSurvey.surveyShot> keyValuePair = enumerator.Current;
				keyValuePair.Value.gameObj.gameObject.SetActive(false);
			}
		}
		// When the page is not cached, only the scroll view and its buttons are shown.
		if (this.sSurveyShotMap.ContainsKey(shotId))
		{
			this.sSurveyShotMap[shotId].gameObj.gameObject.SetActive(true);
			this.buttonNext.onButtonClick = delegate(UIButton go)
			{
				this.SurveyNextClick(shotId);
			};
			this.buttonPast.onButtonClick = delegate(UIButton go)
			{
				this.SurveyPastClick(shotId);
			};
			// Going back hides Next and shows Submit, and sets the clip centre y to 738.
			this.buttonNext.gameObject.SetActive(false);
			this.buttonSubmit.gameObject.SetActive(true);
			this.SecondDrag.transform.localPosition = new Vector3(this.SecondDrag.transform.localPosition.x, this.ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, this.SecondDrag.transform.localPosition.z);
			UIPanel component = this.SecondDrag.GetComponent<UIPanel>();
			component.clipRange = new Vector4(component.clipRange.x, 738f, component.clipRange.z, component.clipRange.w);
			return;
		}
		this.FirstHome.SetActive(false);
		this.SecondDrag.SetActive(true);
		this.SecondButton.SetActive(true);
	}

	private void OnSubmitClick()
	{
		Debug.Log("MSG_INTENSIFY_PAGE_CLICK_SELECT");
		List<uint> list = new List<uint>();
		List<ushort> list2 = new List<ushort>();
		List<string> list3 = new List<string>();
		// Answers are gathered into three parallel lists: survey id, set id, and the text typed in
		// the matching input field.
		foreach (KeyValuePair<uint, PanelSurvey.surveyShot> keyValuePair in this.sSurveyShotMap)
		{
			if (keyValuePair.Value.surveyTable.Count != keyValuePair.Value.surveyObjSet.Count)
			{
				// If any page's lists do not line up, the method returns without submitting or
				// showing a message.
				return;
			}
			bool flag = false;
			for (int i = 0; i < keyValuePair.Value.surveyTable.Count; i++)
			{
				if (!(keyValuePair.Value.surveyTable[i] == null) && !(keyValuePair.Value.surveyObjSet[i] == null) && keyValuePair.Value.surveyTable[i].isChecked)
				{
					// Index i of the lists maps to surveys[i - 1] because of the null placeholder
					// at index 0.
					list.Add(keyValuePair.Value.surveySet.surveys[i - 1]);
					list2.Add(keyValuePair.Value.surveySet.SurveySetId);
					list3.Add(keyValuePair.Value.surveyObjSet[i].text);
					flag = true;
				}
			}
			if (keyValuePair.Value.surveySet.answerType == 0 || keyValuePair.Value.surveySet.answerType == 3)
			{
				// An answer type 0 or 3 page with no tick stops the submit. The view scrolls to
				// that page, in the same way as the check in LoadSurveyBut.
				if (!flag)
				{
					Main.ShowPopUpBox(Main.gGlobal.gameData.texts.GetErrorText("Prefab/UI/GuildShopItemBox"), 1, null);
					this.SecondDrag.transform.localPosition = new Vector3(this.SecondDrag.transform.localPosition.x, -keyValuePair.Value.gameObj.transform.localPosition.y + this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + this.ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, this.SecondDrag.transform.localPosition.z);
					UIPanel component = this.SecondDrag.GetComponent<UIPanel>();
					component.clipRange = new Vector4(component.clipRange.x, keyValuePair.Value.gameObj.transform.localPosition.y - this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, component.clipRange.z, component.clipRange.w);
					return;
				}
			}
		}
		// The request is sent only after every cached page passes, and then the panel is hidden.
		Main.ShowWaitingPanel(0, string.Empty);
		Main.gNetwork.SubmitSurveys(list, list2, list3);
		this.hideScript.ClickHide();
	}

	private void OnStartClick()
	{
		// The home view and the scroll area are both shown, and the page buttons are hidden.
		this.FirstHome.SetActive(true);
		this.SecondDrag.SetActive(true);
		this.SecondButton.SetActive(false);
	}
}
