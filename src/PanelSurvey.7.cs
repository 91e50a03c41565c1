/*
 * Drives a paged survey view. slotButtonSetting checks the page being left, builds the requested
 * page from stored survey data if it is not built yet, caches it in sSurveyShotMap by survey ID,
 * binds the next and previous buttons to that ID and resets the scroll panel. A cached page keeps
 * its objects and its saved height, so returning to a survey reuses them. slotButtonSettingSub
 * works on the same cache, and movePanelIn and movePanelOut play the shared tweens forward or in
 * reverse.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PanelSurvey : MonoBehaviour
{

    /// <summary>
    /// Shows every cached page again, then hides the page for SURVEY_ID, hides next and submit, and
    /// resets the scroll with clip Y 1872. An ID with no cached page switches from home to the drag
    /// view instead.
    /// </summary>
    void slotButtonSettingSub(uint SURVEY_ID)
    {
		UIPanel uip;

        foreach (KeyValuePair<uint, SurveyShot> _e in sSurveyShotMap)
        {
            _e.Value.targetGo.gameObject.SetActive(true);
        }
        if (sSurveyShotMap.ContainsKey(SURVEY_ID))
        {

            sSurveyShotMap[SURVEY_ID].targetGo.gameObject.SetActive(false);
			// Each delegate captures SURVEY_ID, and assigning it replaces the handler bound on the
			// previous call.
			buttonNext.onButtonClick = delegate(GameObject gameObject){
				panelSurveyPS(SURVEY_ID);
			};
			buttonPast.onButtonClick = delegate(GameObject gameObject) {
            	panelSurveyMS(SURVEY_ID);
       		};
            buttonNext.gameObject.SetActive(false);
            buttonSubmit.gameObject.SetActive(false);
			SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x,ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ,SecondDrag.transform.localPosition.z);
    		uip = SecondDrag.GetComponent<UIPanel>();
            uip.clipRange = new Vector4(uip.clipRange.x,1872f, uip.clipRange.z, uip.clipRange.w);	
        }
        else
        {
            FirstHome.SetActive(false);
            SecondDrag.SetActive(true);
            SecondButton.SetActive(true);
        }
    }

    public void movePanelIn()
    {
        tweenPosition.Play(true);
        tweenAlpha.Play(true);
    }

    void Update()
    {

    }

    void onSlotMainRussia()
    {
        slotButtonSettingMainRussia(1U);
    }

    void OnDropCharMainRussia()
    {

    }

    /// <summary>
    /// Undoes the view switch made in the fallback branch of slotButtonSettingSub.
    /// </summary>
    void OnClickHomeMainRussia()
    {
        FirstHome.SetActive(true);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(false);
    }

    /// <summary>
    /// Refuses with a popup once the survey is submitted or when no survey data is stored.
    /// Otherwise it returns to home and checks the page before SURVEY_ID before switching.
    /// </summary>
    void slotButtonSetting(uint SURVEY_ID)
    {
        if (Main.gUserData.sSurveyInfo.submitState != 0u || Main.gGlobal.gDataCenter.gStorageBoxManager.sSurveyDataList.Count == 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.gDataCenter.sPathManager.getLocalizeUITextPath("RTP/itemImg/"), 1, null);
            return;
        }

        FirstHome.SetActive(true);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(false);    
        // For SURVEY_ID 0 the uint subtraction wraps to uint.MaxValue, which is only a cache hit
        // if that key exists.
        if (sSurveyShotMap.ContainsKey(SURVEY_ID - 1))
        {
            // Index 0 of both lists is the null placeholder added at build time, so the null
            // checks skip it. bCheck turns true if any checkbox on the page is ticked.
            if (sSurveyShotMap[SURVEY_ID - 1].rtpQuestionList.Count == sSurveyShotMap[SURVEY_ID - 1].FillInTheBlankList.Count)
            {
                bool bCheck = false;
                for (int i = 0; i < sSurveyShotMap[SURVEY_ID - 1].rtpQuestionList.Count; i++)
                {
                    if (sSurveyShotMap[SURVEY_ID - 1].rtpQuestionList[i] != null)
                    {
                        if (sSurveyShotMap[SURVEY_ID - 1].FillInTheBlankList[i] != null)
                        {
                            if (sSurveyShotMap[SURVEY_ID - 1].rtpQuestionList[i].isChecked == true)
                            {
                                bCheck = true;
                            }
                        }
                    }
                }
                // Only AnswerNum 0 or 6 requires a ticked box. For example, AnswerNum 6 with
                // nothing ticked shows the popup and keeps the user on the old page, while
                // AnswerNum 3 lets them move on.
                if (sSurveyShotMap[SURVEY_ID - 1].srAnswer.AnswerNum == 0 || sSurveyShotMap[SURVEY_ID - 1].srAnswer.AnswerNum == 6)
                {
                    if (bCheck == false)
                    {
                        Main.ShowPopUpBox(Main.gGlobal.gDataCenter.sPathManager.getLocalizeUIText(": "), 0, null);
                        // With nothing checked, the drag panel scrolls back to the entry of the
                        // survey being left and the method returns without switching surveys.
                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x,-sSurveyShotMap[SURVEY_ID - 1].targetGo.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ,SecondDrag.transform.localPosition.z);
        				UIPanel uip = SecondDrag.GetComponent<UIPanel>();
            			uip.clipRange = new Vector4(uip.clipRange.x, sSurveyShotMap[SURVEY_ID - 1].targetGo.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, uip.clipRange.z, uip.clipRange.w);
	
                        return;
                    }
                }
            }
        }
        foreach (KeyValuePair<uint, SurveyShot> _e in sSurveyShotMap)
        {
            _e.Value.targetGo.gameObject.SetActive(true);
        }

        // A new page is placed at the offset field minus nowY. After building, nowY grows by the
        // summed answer heights plus 1939 and is stored as nowMinY. If drop ends at 400, nowY
        // becomes 608 + 400 + 1939 = 2947.
        float nowY = 608;
        if (Main.gGlobal.gDataCenter.gStorageBoxManager.sSurveyDataList.ContainsKey(SURVEY_ID))
        {
            if (sSurveyShotMap.ContainsKey(SURVEY_ID) == false)
            {
                //아직 질문 만들기 전이야
                SurveyData sSurveyData = Main.gGlobal.gDataCenter.gStorageBoxManager.sSurveyDataList[SURVEY_ID];
                // The page is built only when the three dictionaries have equal counts. Otherwise
                // nothing is cached, but the buttons below are still rebound.
                if (sSurveyData.qDictionaryData.Count == sSurveyData.aDictionaryData.Count && sSurveyData.qDictionaryData.Count == sSurveyData.sDictionaryData.Count)
                {
                    SurveyShot rtpShot = new SurveyShot();
                    rtpShot.srAnswer = sSurveyData;
                    rtpShot.rtpQuestionList = new List<UICheckbox>();
                    rtpShot.rtpQuestionList.Add(null);
                    rtpShot.FillInTheBlankList = new List<UIInput>();
                    rtpShot.FillInTheBlankList.Add(null);
                    rtpShot.srAnswerList = new List<SurveyA>();
                    rtpShot.srAnswerList.Add(null);

                    rtpShot.targetGo = SurveyQ.InitMenu(SecondDrag,new Vector3(465f,ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - nowY,1902f));
                    rtpShot.targetGo.ownDrag.target = SecondDrag.transform;
                    // drop starts at the header's returned height and adds each answer's returned
                    // height. Each SurveyA is therefore placed at y = -drop, below the one before
                    // it.
                    float drop = rtpShot.targetGo.onInitingAnswerMenu(sSurveyData,0);
                    for (int i = 0; i < sSurveyData.qDictionaryData.Count; i++)
                    {
                        rtpShot.srAnswerList.Add(SurveyA.cloneSurveyA(rtpShot.targetGo.gameObject,new Vector3(585f,-drop,699f)));
                        rtpShot.srAnswerList[i + 1].ownDrag.target = SecondDrag.transform;
                        drop += rtpShot.srAnswerList[i + 1].onInitingSurveyA(sSurveyData,i,rtpShot.targetGo.transform);
                        rtpShot.rtpQuestionList.Add(rtpShot.srAnswerList[i + 1].ClickCheck);
                        rtpShot.FillInTheBlankList.Add(rtpShot.srAnswerList[i + 1].LongAnswerField);
                    }
                    nowY += drop + 1939f;
                    rtpShot.nowMinY = nowY;
                    // The cache key comes from the data's own surveyId, not from the SURVEY_ID
                    // argument.
                    sSurveyShotMap.Add((uint)sSurveyData.surveyId, rtpShot);
                }
            }
            else
            {
                sSurveyShotMap[SURVEY_ID].targetGo.gameObject.SetActive(true);
                nowY = sSurveyShotMap[SURVEY_ID].nowMinY;
            }

			buttonNext.onButtonClick = delegate(GameObject gameObject){
				panelSurveyPS(SURVEY_ID);
			};
			buttonPast.onButtonClick = delegate(GameObject gameObject) {
            	panelSurveyMS(SURVEY_ID);
       		};

            // Submit appears only when no data exists for SURVEY_ID + 1. Next stays visible in
            // both cases.
            if (Main.gGlobal.gDataCenter.gStorageBoxManager.sSurveyDataList.ContainsKey(SURVEY_ID + 1))
            {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(false);
            }
            else
            {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(true);
            }
			SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x,ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ,SecondDrag.transform.localPosition.z);
    		UIPanel uip = SecondDrag.GetComponent<UIPanel>();
            // The clip Y here is 508, while slotButtonSettingSub uses 1872.
            uip.clipRange = new Vector4(uip.clipRange.x, 508f, uip.clipRange.z, uip.clipRange.w);
        }
        else
        {
            //서버에 아직 없는 얘면 안함
        }
    }

    /// <summary>
    /// This handler and ONBeginSurveyResultLofi both pass survey ID 0 to slotButtonSettingLofi.
    /// </summary>
    void OnClickHomeLofi()
    {
        slotButtonSettingLofi(0U);
    }

    /// <summary>
    /// Plays the same tweens as movePanelIn, but in reverse.
    /// </summary>
    public void movePanelOut()
    {
        tweenPosition.Play(false);
        tweenAlpha.Play(false);
    }

    void ONBeginSurveyResultLofi()
    {
        slotButtonSettingLofi(0U);
    }
}
