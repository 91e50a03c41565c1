/*
 * Builds and steps through a paged survey inside a scrollable NGUI panel, then sends the checked
 * answers. Each page is a SurveyShot built lazily from a chapter counter in the global data center
 * and cached in sSurveyShotMap, so going back re-shows the page instead of rebuilding it. The Next
 * and Past buttons are rebound on every page change to closures that capture the current shot ID,
 * which is how paging keeps its position. Moving to a page first checks the previous page, and
 * submitting checks every cached page. Either check scrolls SecondDrag back to the first page that
 * has no checked answer.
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
	/// Built survey pages. Pages are keyed by their chapter counter's ChapterID, and each page's
	/// lists hold a null placeholder at index 0 so list indexes line up with flow indexes.
	/// </summary>
	public Dictionary<uint, SurveyShot> sSurveyShotMap;

	/// <summary>
	/// Vertical offsets used when placing a page's bar and when scrolling or clipping SecondDrag
	/// back to it.
	/// </summary>
	private int SectionSize_0;

	private int SectionSize_1;

	/// <summary>
	/// Shows survey page shotID. Pages are built the first time they are shown and re-shown after
	/// that.
	/// </summary>
	private void notifyNetworkSurveyShowShotCallback(uint shotID)
	{
		if (Main.gdData.ondata.surveyAnswer != 0 || Main.gGlobal.dataCenter.chapterFlowInfoMap.chaptercounters.Count == 0)
		{
			Main.A_WhereAmI(Main.gGlobal.dataCenter.localizedstring.GetMessage("bar2_on"), 1, null);
			return;
		}
		FirstHome.SetActive(false);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(true);
		// Leaving an unfinished page (ChapterFinish 0) with nothing checked from index 1 up blocks
		// the move and scrolls back to that page's bar. For example, with a bar y of -1000,
		// SectionSize_0 50 and SectionSize_1 20, the panel moves to y 1070 and the clip center
		// goes to -1050.
		if (sSurveyShotMap.ContainsKey(shotID - 1))
		{
			if (sSurveyShotMap[shotID - 1].SurveyLongAnswer0List.Count == sSurveyShotMap[shotID - 1].LongAnswerFieldList.Count)
			{
				bool flag = true;
				for (int i = 1; i < sSurveyShotMap[shotID - 1].SurveyLongAnswer0List.Count; i++)
				{
					if (sSurveyShotMap[shotID - 1].SurveyLongAnswer0List[i] != null && sSurveyShotMap[shotID - 1].LongAnswerFieldList[i] != null && sSurveyShotMap[shotID - 1].SurveyLongAnswer0List[i].isChecked)
					{
						flag = false;
					}
				}
				if (sSurveyShotMap[shotID - 1].chaptercounter.ChapterFinish == 0)
				{
					if (flag)
					{
						Main.A_WhereAmI(Main.gGlobal.dataCenter.localizedstring.GetNotice("MSG_GENERAL_INFO_TOTAL_HP_HEADER"), 0, null);
						SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, 0f - ((Component)sSurveyShotMap[shotID - 1].BarQ).transform.localPosition.y + (float)SectionSize_0 + (float)SectionSize_1, SecondDrag.transform.localPosition.z);
						UIPanel component = SecondDrag.GetComponent<UIPanel>();
						component.clipRange = new Vector4(component.clipRange.x, ((Component)sSurveyShotMap[shotID - 1].BarQ).transform.localPosition.y - (float)SectionSize_0, component.clipRange.z, component.clipRange.w);
						return;
					}
				}
			}
		}
		// All cached bars are hidden before a new page is built, so only the current page stays
		// visible.
		foreach (KeyValuePair<uint, SurveyShot> item in sSurveyShotMap)
		{
			((Component)item.Value.BarQ).gameObject.SetActive(false);
		}
		float num = 487f;
		if (Main.gGlobal.dataCenter.chapterFlowInfoMap.chaptercounters.ContainsKey(shotID))
		{
			if (!sSurveyShotMap.ContainsKey(shotID))
			{
				RtpChapterCounter rtpChapterCounter = Main.gGlobal.dataCenter.chapterFlowInfoMap.chaptercounters[shotID];
				// A page is built only when the flow, choice and before-ID lists are the same
				// length. If they differ, nothing is cached and the old bars stay hidden.
				if (rtpChapterCounter.rtpChapterFlows.Count == rtpChapterCounter.rtpChapterChoices.Count && rtpChapterCounter.rtpChapterFlows.Count == rtpChapterCounter.ChapterBeforeIDlist.Count)
				{
					SurveyShot surveyQ = new SurveyShot();
					surveyQ.chaptercounter = rtpChapterCounter;
					surveyQ.SurveyLongAnswer0List = new List<UICheckbox>();
					surveyQ.SurveyLongAnswer0List.Add(null);
					surveyQ.LongAnswerFieldList = new List<UIInput>();
					surveyQ.LongAnswerFieldList.Add(null);
					surveyQ.RtpSurveyA = new List<SurveyA>();
					surveyQ.RtpSurveyA.Add(null);
					// The bar is placed 487 below SectionSize_0. SetUICells returns the bar's
					// height, and that height becomes the top offset for the first answer row.
					surveyQ.BarQ = SurveyQ.BarInit(SecondDrag, new Vector3(426f, (float)SectionSize_0 - num, 138f));
					surveyQ.BarQ.ownDrag.target = SecondDrag.transform;
					float num2 = surveyQ.BarQ.SetUICells(rtpChapterCounter, 0);
					// Each flow from index 1 gets a row stacked under the previous one. The row's
					// returned height is added to num2, and its checkbox and input are kept at the
					// same index for later checks.
					for (int i = 1; i < rtpChapterCounter.rtpChapterFlows.Count; i++)
					{
						surveyQ.RtpSurveyA.Add(SurveyA.SurveyInit(((Component)surveyQ.BarQ).gameObject, new Vector3(1764f, 0f - num2, 1848f)));
						surveyQ.RtpSurveyA[i].ownDrag.target = SecondDrag.transform;
						num2 += surveyQ.RtpSurveyA[i].SetUICells(rtpChapterCounter, i, ((Component)surveyQ.BarQ).transform);
						surveyQ.SurveyLongAnswer0List.Add(surveyQ.RtpSurveyA[i].ClickCheck);
						surveyQ.LongAnswerFieldList.Add(surveyQ.RtpSurveyA[i].LongAnswerField);
					}
					// The stored height is 487 + rows + 734. For example, rows totalling 300 give
					// 1521.
					num += num2 + 734f;
					surveyQ.PanelSurveyBaseHeight = num;
					sSurveyShotMap.Add(rtpChapterCounter.ChapterID, surveyQ);
				}
			}
			else
			{
				((Component)sSurveyShotMap[shotID].BarQ).gameObject.SetActive(true);
				num = sSurveyShotMap[shotID].PanelSurveyBaseHeight;
			}
			// The closures capture shotID, so on page 3 Next calls with 4 and Past calls with 2.
			buttonNext.onButtonClick = () => notifyNetworkSurveyShowShotCallback(shotID + 1);
			buttonPast.onButtonClick = () => notifyNetworkSurveyShowShotCallback(shotID - 1);
			// Next stays visible on every page, and Submit appears only when no chapter counter
			// exists for shotID + 1.
			if (Main.gGlobal.dataCenter.chapterFlowInfoMap.chaptercounters.ContainsKey(shotID + 1))
			{
				((Component)buttonNext).gameObject.SetActive(true);
				((Component)buttonSubmit).gameObject.SetActive(false);
			}
			else
			{
				((Component)buttonNext).gameObject.SetActive(true);
				((Component)buttonSubmit).gameObject.SetActive(true);
			}
			SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, SectionSize_1, SecondDrag.transform.localPosition.z);
			UIPanel component3 = SecondDrag.GetComponent<UIPanel>();
			component3.clipRange = new Vector4(component3.clipRange.x, 1778f, component3.clipRange.z, component3.clipRange.w);
		}
	}

	private void PanelSurveyPast()
	{
	}

	/// <summary>
	/// Fills the intro texts and icon from localized strings and binds Start and Submit. It then
	/// leaves the scroll area visible and hides the paging buttons.
	/// </summary>
	private void SimpleSetting()
	{
		labelHeader.text = Main.gGlobal.dataCenter.localizedstring.GetContent("item_atk");
		labelInfo.text = Main.gGlobal.dataCenter.localizedstring.GetContent("MSG_CHAPTERSTATUS_0");
		labelReward.text = Main.gGlobal.dataCenter.localizedstring.GetString("email");
		Main.gImgManager.loadWWWImage(ImageManager.imagePathOnlineItem, Main.gGlobal.dataCenter.localizedstring.GetText("MSG_ATTR_STR") + "knife03", iconTextureA);
		buttonStart.onButtonClick = OnClickStart;
		buttonSubmit.onButtonClick = PanelSurveySubmit;
		FirstHome.SetActive(false);
		SecondDrag.SetActive(true);
		SecondButton.SetActive(false);
	}

	/// <summary>
	/// Collects answers from every cached page and sends them as three parallel lists. At each
	/// position the lists hold a flow ID, its ChapterID and the typed text.
	/// </summary>
	private void rtpFBLoginAC()
	{
		Debug.Log("rtpFBLoginAC");
		List<uint> list = new List<uint>();
		List<ushort> list2 = new List<ushort>();
		List<string> list3 = new List<string>();
		foreach (KeyValuePair<uint, SurveyShot> item in sSurveyShotMap)
		{
			// A page whose checkbox and input lists differ in length ends the whole method, so
			// nothing is sent.
			if (item.Value.SurveyLongAnswer0List.Count == item.Value.LongAnswerFieldList.Count)
			{
				bool flag = false;
				for (int i = 0; i < item.Value.SurveyLongAnswer0List.Count; i++)
				{
					// Index 0 holds null placeholders and is skipped by the null checks. An answer
					// counts only when its checkbox is checked.
					if (item.Value.SurveyLongAnswer0List[i] != null && item.Value.LongAnswerFieldList[i] != null && item.Value.SurveyLongAnswer0List[i].isChecked)
					{
						list.Add(item.Value.chaptercounter.rtpChapterFlows[i]);
						list2.Add(item.Value.chaptercounter.ChapterID);
						list3.Add(item.Value.LongAnswerFieldList[i].text);
						flag = true;
					}
				}
				// Only pages with ChapterFinish 1 or 8 must have at least one checked answer.
				// Other pages are accepted even when empty.
				if (item.Value.chaptercounter.ChapterFinish != 1 && item.Value.chaptercounter.ChapterFinish != 8)
				{
					continue;
				}
				if (!flag)
				{
					// The first such empty page cancels sending and scrolls the panel to its bar,
					// using the same offsets as the page-change check.
					Main.A_WhereAmI(Main.gGlobal.dataCenter.localizedstring.GetString("Prefab/UI/Panel TrainHouseEndTraining_anim"), 0, null);
					SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, 0f - ((Component)item.Value.BarQ).transform.localPosition.y + (float)SectionSize_0 + (float)SectionSize_1, SecondDrag.transform.localPosition.z);
					UIPanel component = SecondDrag.GetComponent<UIPanel>();
					component.clipRange = new Vector4(component.clipRange.x, ((Component)item.Value.BarQ).transform.localPosition.y - (float)SectionSize_0, component.clipRange.z, component.clipRange.w);
					return;
				}
				continue;
			}
			return;
		}
		// Sending happens only after every page has passed. The loading indicator is shown before
		// the network call and the popup is hidden after it.
		Main.SetLoading(1, string.Empty);
		Main.gdData.notifyNetworkSurveyBattleStart(list, list2, list3);
		hideScript.Hide();
	}

	/// <summary>
	/// Every cached bar is shown and then the bar for shotID is hidden. Its buttons recurse with
	/// shotID ± 1, and when shotID has no page the view goes back to FirstHome.
	/// </summary>
	private void PanelSurveyNextTest(uint shotID)
	{
		foreach (KeyValuePair<uint, SurveyShot> item in sSurveyShotMap)
		{
			((Component)item.Value.BarQ).gameObject.SetActive(true);
		}
		if (sSurveyShotMap.ContainsKey(shotID))
		{
			((Component)sSurveyShotMap[shotID].BarQ).gameObject.SetActive(false);
			buttonNext.onButtonClick = () => PanelSurveyNextTest(shotID + 1);
			buttonPast.onButtonClick = () => PanelSurveyNextTest(shotID - 1);
			((Component)buttonNext).gameObject.SetActive(false);
			((Component)buttonSubmit).gameObject.SetActive(true);
			// Next is hidden and Submit shown, and the clip center is set to 573.
			SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, SectionSize_1, SecondDrag.transform.localPosition.z);
			UIPanel component = SecondDrag.GetComponent<UIPanel>();
			component.clipRange = new Vector4(component.clipRange.x, 573f, component.clipRange.z, component.clipRange.w);
		}
		else
		{
			FirstHome.SetActive(true);
			SecondDrag.SetActive(false);
			SecondButton.SetActive(true);
		}
	}

	/// <summary>
	/// Every cached bar is hidden, including the one for shotID. Its buttons recurse with shotID ±
	/// 1.
	/// </summary>
	private void PanelSurveyNextBattle(uint shotID)
	{
		foreach (KeyValuePair<uint, SurveyShot> item in sSurveyShotMap)
		{
			((Component)item.Value.BarQ).gameObject.SetActive(false);
		}
		if (sSurveyShotMap.ContainsKey(shotID))
		{
			((Component)sSurveyShotMap[shotID].BarQ).gameObject.SetActive(false);
			buttonNext.onButtonClick = () => PanelSurveyNextBattle(shotID + 1);
			buttonPast.onButtonClick = () => PanelSurveyNextBattle(shotID - 1);
			((Component)buttonNext).gameObject.SetActive(true);
			((Component)buttonSubmit).gameObject.SetActive(true);
			// Next and Submit are both shown, and the clip center is set to 785. When shotID has
			// no page, FirstHome and SecondDrag are shown.
			SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, SectionSize_1, SecondDrag.transform.localPosition.z);
			UIPanel component = SecondDrag.GetComponent<UIPanel>();
			component.clipRange = new Vector4(component.clipRange.x, 785f, component.clipRange.z, component.clipRange.w);
		}
		else
		{
			FirstHome.SetActive(true);
			SecondDrag.SetActive(true);
			SecondButton.SetActive(false);
		}
	}

	private void PanelSurveyPastTest()
	{
	}

	private void PanelSurveyPastBattle()
	{
	}

	/// <summary>
	/// Plays both the position and alpha tweens with a false direction argument.
	/// </summary>
	public void PanelSurveyHide()
	{
		tweenPosition.Play(false);
		tweenAlpha.Play(false);
	}
}
