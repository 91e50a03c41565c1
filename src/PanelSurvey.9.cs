/*
 * ShowSurvey displays one page of survey questions, chosen by survey_id, inside the scrollable
 * SecondDrag panel. It refuses to run when the session already holds a shot id or no survey data
 * is loaded. Before moving on, it checks the page before this one (survey_id - 1). If that page is
 * checkbox-type and nothing is ticked, it shows a popup and scrolls back to that page. Otherwise
 * it hides every page, builds this page on its first visit and caches it in sSurveyShotMap, then
 * shows either Next or Submit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class PanelSurvey : MonoBehaviour
{
	/// <summary>
	/// Shows the survey.
	/// </summary>
	//显示问卷界面
	/// <param name='survey_id'>
	/// Survey_id.
	/// </param>
	void ShowSurvey (uint survey_id)
	{
		// Either condition blocks the survey: a nonzero session shot id, or an empty global shot
		// map.
		if (Main.sSession.sSurvey.sSurveyShot_id != 0 || Main.gGlobal.sMainData.sSurveyDetailDic.sSurveyShotMap.Count == 0) {
			Main.ShowErrorBox (Main.gGlobal.sMainData.sResource.LoadPrefab ("Prefab/UI/Panel Intensify_anim"), ErrorBoxType.NoSurvey, null);
			return;
		}
		FirstHome.SetActive (true);
		//隐藏正在显示界面，显示下一个界面
		SecondDrag.SetActive (true);
		SecondButton.SetActive (false);
		//如果前面还有界面，需要验证前面界面是否有问题
		if (sSurveyShotMap.ContainsKey (survey_id - 1)) {
			// Both lists hold a null at index 0, so the null checks below skip that placeholder
			// slot.
			if (sSurveyShotMap [survey_id - 1].surveyDetailList.Count == sSurveyShotMap [survey_id - 1].texFieldList.Count) {//数量一致开始检查
				bool isAnswer = false;
				for (int i = 0; i < sSurveyShotMap [survey_id - 1].surveyDetailList.Count; i++) {
					if (sSurveyShotMap [survey_id - 1].surveyDetailList [i] != null && //选框对象不为空
						sSurveyShotMap [survey_id - 1].texFieldList [i] != null) {//输入框对象也不为空
						if (sSurveyShotMap [survey_id - 1].surveyDetailList [i].isChecked) {
							isAnswer = true;
						}
					}
				}
				// Only question types 0 and 4 require at least one ticked box; other types pass
				// even with nothing checked.
				if (sSurveyShotMap [survey_id - 1].question.survey_type == 0 || sSurveyShotMap [survey_id - 1].question.survey_type == 4) { //前面界面只有选框式才需要检查
					if (!isAnswer) {
						Main.ShowPopUpBox (Main.gGlobal.sMainData.sResource.LoadAsset (".png"), 1, null);
						// Moves the panel so the unanswered previous page is visible again, then
						// stops without showing the new page.
						SecondDrag.transform.localPosition = new Vector3 (SecondDrag.transform.localPosition.x, -(sSurveyShotMap [survey_id - 1].titleLabel.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ), SecondDrag.transform.localPosition.z);//将下一Showid界面定位到上一显示界面下方
						UIPanel QAScrollView = SecondDrag.GetComponent<UIPanel> ();
						QAScrollView.clipRange = new Vector4 (QAScrollView.clipRange.x, sSurveyShotMap [survey_id - 1].titleLabel.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, QAScrollView.clipRange.z, QAScrollView.clipRange.w);
						return;
					}
				}
			}
		}
		//全部检查没问题开始动作

		foreach (var item in sSurveyShotMap) {//隐藏所有问卷
			item.Value.titleLabel.gameObject.SetActive (false);
		}

		// The new title is placed at the first offset field minus this starting height of 1200.
		float heigtTemp = 1200;//加载list元素
		if (Main.gGlobal.sMainData.sSurveyDetailDic.sSurveyShotMap.ContainsKey (survey_id)) {//获取这一个ShowID是否有内容
			if (!sSurveyShotMap.ContainsKey (survey_id)) {//为初始加载
				SurveyShot Shot = Main.gGlobal.sMainData.sSurveyDetailDic.sSurveyShotMap [survey_id];//获取Shot_id数据
				// If the three maps differ in size, nothing is built or cached, so the page stays
				// empty.
				if (Shot.surveyDetailMap.Count == Shot.questionMap.Count && Shot.surveyDetailMap.Count == Shot.texMap.Count) {//问卷详细数量与问题数量一致 开始加载
					SurveyShotData surveyShotData = new SurveyShotData ();//开始填充数据
					surveyShotData.question = Shot;
					surveyShotData.surveyDetailList = new List<UICheckbox> ();
					// The null placeholder at index 0 makes list index i match answer index i,
					// which starts at 1.
					surveyShotData.surveyDetailList.Add (null);
					surveyShotData.texFieldList = new List<UIInput> ();
					surveyShotData.texFieldList.Add (null);
					surveyShotData.questionItemList = new List<SurveyA> ();
					surveyShotData.questionItemList.Add (null);
					surveyShotData.titleLabel = SurveyQ.InitMenu (SecondDrag, new Vector3 (554f, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - heigtTemp, 985f));//记录创建单例
					surveyShotData.titleLabel.ownDrag.target = SecondDrag.transform;//传递拖拽引用
					// SetInfo returns the height it used; each answer goes below the running
					// offset, which then grows by that answer's own height.
					float offset = surveyShotData.titleLabel.SetInfo (Shot, 1);//设置Q的信息，记录丢失的偏移高度
					for (int i = 1; i < Shot.surveyDetailMap.Count; i++) {//从第1个位置开始赋值，第0位是null，注意记录原始位置
						surveyShotData.questionItemList.Add (SurveyA.InitMenu (surveyShotData.titleLabel.gameObject, new Vector3 (1805, -offset, 438)));//创建A
						surveyShotData.questionItemList [i].ownDrag.target = SecondDrag.transform;//传递拖拽引用
						offset += surveyShotData.questionItemList [i].SetInfo (Shot, i, surveyShotData.titleLabel.transform);//设置A的信息
						surveyShotData.surveyDetailList.Add (surveyShotData.questionItemList [i].ClickCheck);
						surveyShotData.texFieldList.Add (surveyShotData.questionItemList [i].LongAnswerField);
					}
					// For example, answers totalling 300 give 1200 + 300 + 97 = 1597, stored as
					// the page height.
					heigtTemp = heigtTemp + offset + 97;//添加问卷信息 高度获取
					surveyShotData.windowsHight = heigtTemp;
					sSurveyShotMap.Add ((uint)Shot.surveyShot_id, surveyShotData);
				}
			} else {			//已经加载过的
				// A revisited page is only re-shown, and its stored height is reused rather than
				// rebuilt.
				sSurveyShotMap [survey_id].titleLabel.gameObject.SetActive (true);
				heigtTemp = sSurveyShotMap [survey_id].windowsHight;
			}

			buttonNext.onButtonClick = On_Next;//绑定Next
			buttonPast.onButtonClick = On_Past;//绑定Past
			// The last page, with no survey_id + 1 entry, swaps Next for Submit.
			if (Main.gGlobal.sMainData.sSurveyDetailDic.sSurveyShotMap.ContainsKey (survey_id + 1)) {//因为提交会执行此方法，判断如果有下一个界面就显示next
				buttonNext.gameObject.SetActive (true);
				buttonSubmit.gameObject.SetActive (false);
			} else {
				buttonNext.gameObject.SetActive (false);
				buttonSubmit.gameObject.SetActive (true);
			}
			//调节横向相机窗口位置
			SecondDrag.transform.localPosition = new Vector3 (SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
			UIPanel QAScrollView2 = SecondDrag.GetComponent<UIPanel> ();
			// Scroll position and clip range reset to fixed values, so every shown page starts at
			// the top.
			QAScrollView2.clipRange = new Vector4 (QAScrollView2.clipRange.x, 772, QAScrollView2.clipRange.z, QAScrollView2.clipRange.w);
		}
	}
	
	
}
