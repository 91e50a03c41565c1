/*
 * Builds and drives a scrollable survey panel: it turns the active survey table into on-screen
 * question blocks, checks the player's selections, and hands the chosen answers to
 * Main.auth.SetSurveyAnswers. SurveyStart lays out every active survey at once, while
 * detailSurveyStart builds or reuses one survey block per page. Both record built blocks in
 * sSurveyShotMap keyed by survey id, which OnDoubleClick and the per-page check in
 * detailSurveyStart later read back. Each block keeps three lists (answer rows, checkboxes, text
 * inputs) whose slot 0 is a null placeholder, so slot i lines up with question index i. The
 * remaining methods toggle the FirstHome, SecondDrag and SecondButton roots or play the two
 * tweens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public partial class PanelSurvey : MonoBehaviour
{
    #region - 설문조사 시작 -
    void SurveyStart()
    {
        // Opening is refused with a popup when remaining_survey_count is nonzero or no survey is
        // active, so nothing is built in either case.
        if (Main.auth.userInfo.remaining_survey_count != 0u || Main.gGlobal.dataTable.survey.activeSurveyList.Count == 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.dataTable.text.GetGameText("WP_minpoint"), 1, null);
            return;
        }



        FirstHome.SetActive(true);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(false);

        // iTemp is the running depth below the shared top offset; each block is placed at that
        // offset minus iTemp, and the depth grows after every block.
        float iTemp = 1347f;

        //Surve대이터 생성.
        foreach (KeyValuePair<uint, TypeSurveyView> pair in Main.gGlobal.dataTable.survey.activeSurveyList)
        {
            // Surveys whose question, answer and result lists differ in length are skipped, so a
            // later index i is valid in all three lists.
            if (!(pair.Value.surveyQuestionList.Count != pair.Value.surveyAnswerList.Count || pair.Value.surveyQuestionList.Count != pair.Value.resultList.Count))
            {
                TypeSurveyShot ts = new TypeSurveyShot();
                ts.typeSurveyView = pair.Value;
                ts.checkList = new List<UICheckbox>();
                // The null in slot 0 of each list keeps slot i matched to question index i, since
                // answer rows start at 1; readers of these lists skip nulls.
                ts.checkList.Add(null);
                ts.inlist = new List<UIInput>();
                ts.inlist.Add(null);
                ts.surveyAList = new List<SurveyA>();
                ts.surveyAList.Add(null);

                ts.SurveyQuestion = SurveyQ.ownInitHome(SecondDrag, new Vector3(846f, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - iTemp, 602f));
                ts.SurveyQuestion.ownDrag.target = SecondDrag.transform;
                // SetHomeInfo returns the height used by the question header; each answer row is
                // placed at minus that running height and then adds its own height, stacking rows
                // downward.
                float iSendY = ts.SurveyQuestion.SetHomeInfo(pair.Value, 0);
                for (int i = 1; i < pair.Value.surveyQuestionList.Count; i++)
                {
                    ts.surveyAList.Add(SurveyA.ownInitHome(ts.SurveyQuestion.gameObject, new Vector3(647f, -iSendY, 1154f)));
                    ts.surveyAList[i].ownDrag.target = SecondDrag.transform;
                    iSendY += ts.surveyAList[i].SetHomeInfo(pair.Value, i, ts.SurveyQuestion.transform);

                    ts.checkList.Add(ts.surveyAList[i].ClickCheck);
                    ts.inlist.Add(ts.surveyAList[i].LongAnswerField);
                }

                // Example: if iSendY ends at 200, iTemp goes from 1347 to 1347 + 200 + 1554 =
                // 3101, so the next block starts at the offset minus 3101; orthogonalTemp keeps
                // this depth for the block.
                iTemp += iSendY + 1554f;
                ts.orthogonalTemp = iTemp;
                sSurveyShotMap.Add((uint)pair.Value.survey_id, ts);
            }
        }

        // The submit button sits below the last block, a further fixed offset past the final
        // depth.
        buttonSubmit.transform.localPosition = new Vector3(1221f, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - iTemp - ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ, 1684f);
    }
    #endregion

    /// <summary>
    /// Collects every checked answer into three parallel lists, where entry n of each holds the
    /// question id, survey id and typed text of the same answer, then submits them, or stops at the
    /// first required survey left empty.
    /// </summary>
    void OnDoubleClick()
    {
        Debug.Log("OnDoubleClick");
        List<uint> list1 = new List<uint>();
        List<ushort> list2 = new List<ushort>();
        List<string> list3 = new List<string>();
        foreach (KeyValuePair<uint, TypeSurveyShot> pair in sSurveyShotMap)
        {
            // A block whose checkbox and input lists differ in length makes the whole method
            // return through the else below, so nothing is submitted.
            if (pair.Value.checkList.Count == pair.Value.inlist.Count)
            {
                bool noFlag = false;
                for (int i = 0; i < pair.Value.checkList.Count; i++)
                {
                    if (pair.Value.checkList[i] != null)
                    {
                        if (pair.Value.inlist[i] != null)
                        {
                            if (pair.Value.checkList[i].isChecked)
                            {
                                list1.Add(pair.Value.typeSurveyView.surveyQuestionList[i]);
                                list2.Add(pair.Value.typeSurveyView.survey_id);
                                list3.Add(pair.Value.inlist[i].text);
                                noFlag = true;
                            }
                        }
                    }
                }
                // multiple values 0 and 5 require at least one checked answer; other values let a
                // survey go through empty.
                if (pair.Value.typeSurveyView.multiple == 0 || pair.Value.typeSurveyView.multiple == 5)
                {
                    if (!noFlag)
                    {
                        Main.ChangeMessageAtWPError(Main.gGlobal.dataTable.text.GetMessageText("MSG_NOT_ENOUGH_ITEM_COUNT"), WP_ERROR_TYPE.INFO, null);
                        // Scrolls to the unanswered question: the panel moves to minus the
                        // question's y plus both offsets, while the clip centre moves to the
                        // question's y minus the first offset, so panel y plus clip y always
                        // equals the second offset and the content stays aligned with the clip
                        // window.
                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -pair.Value.SurveyQuestion.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
                        UIPanel ownPanel = SecondDrag.GetComponent<UIPanel>();
                        ownPanel.clipRange = new Vector4(ownPanel.clipRange.x, pair.Value.SurveyQuestion.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, ownPanel.clipRange.z, ownPanel.clipRange.w);
                        return;
                    }
                }
            }
            else return;
        }
        // Reached only after every block passed its check; the waiting panel is shown before the
        // answers are handed to Main.auth, and the panel is then closed through hideScript.
        Main.ShowWaitingPanel(1, string.Empty);
        Main.auth.SetSurveyAnswers(list1, list2, list3);
        hideScript.onClick();
    }

    public void rootActiveFalse()
    {
        // Both tweens play in reverse.
        tweenPosition.Play(false);
        tweenAlpha.Play(false);
    }

    #region - 설문조사 시작화면 -
    void SurveyIntro()
    {
        // Shows FirstHome and SecondDrag together, whereas SurveyStart keeps SecondDrag hidden.
        FirstHome.SetActive(true);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(false);
    }
    #endregion

    public void intoDetailSurvey()
    {
        // Same reverse playback of both tweens as rootActiveFalse.
        tweenPosition.Play(false);
        tweenAlpha.Play(false);
    }


    #region - 본격 설문조사 시작 -
    void GameDetail()
    {
        startDetailSurvey(1u);
    }
    #endregion

    #region - 본격적인 설문의 시작 -
    /// <summary>
    /// Shows one survey per page: validates the previous page (id minus 1), hides all built blocks,
    /// then builds or reactivates the block for the requested id and resets the scroll.
    /// </summary>
    void detailSurveyStart(uint iuStartSurveyId)
    {
        if (Main.auth.userInfo.remaining_survey_count != 0u || Main.gGlobal.dataTable.survey.activeSurveyList.Count == 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.dataTable.text.GetHelpText("S"), 1, null);
            return;
        }
        FirstHome.SetActive(false);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(false);
        // Only the previous page is checked, and only if its block was built and its checkbox and
        // input lists match in length.
        if (sSurveyShotMap.ContainsKey(iuStartSurveyId-1))
        {
            if (sSurveyShotMap[iuStartSurveyId - 1].checkList.Count == sSurveyShotMap[iuStartSurveyId - 1].inlist.Count)
            {
                // Despite its name, the flag turns true as soon as any one answer is checked.
                bool isAllChecked = false;
                for (int i = 0; i < sSurveyShotMap[iuStartSurveyId - 1].checkList.Count; i++)
                {
                    if (sSurveyShotMap[iuStartSurveyId - 1].checkList[i] != null)
                    {
                        if (sSurveyShotMap[iuStartSurveyId - 1].inlist[i] != null)
                        {
                            if (sSurveyShotMap[iuStartSurveyId - 1].checkList[i].isChecked)
                            {
                                isAllChecked = true;
                            }
                        }
                    }
                }
                // Here multiple values 1 and 2 are the ones that need a selection, unlike 0 and 5
                // in OnDoubleClick.
                if (sSurveyShotMap[iuStartSurveyId - 1].typeSurveyView.multiple == 1 || sSurveyShotMap[iuStartSurveyId - 1].typeSurveyView.multiple == 2)
                {
                    if (!isAllChecked)
                    {
                        Main.ShowPopUpBox(Main.gGlobal.dataTable.text.GetGameText("MSG_TOURNAMENT_GET_PRIZE_ERROR"), 1, null);
                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -sSurveyShotMap[iuStartSurveyId - 1].SurveyQuestion.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
                        UIPanel ownPanel = SecondDrag.GetComponent<UIPanel>();
                        ownPanel.clipRange = new Vector4(ownPanel.clipRange.x, sSurveyShotMap[iuStartSurveyId - 1].SurveyQuestion.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, ownPanel.clipRange.z, ownPanel.clipRange.w);
                        return;
                    }
                }
            }
        }
        // Hide every built question block before the target page is shown.
        foreach (KeyValuePair<uint, TypeSurveyShot> pair in sSurveyShotMap)
        {
            pair.Value.SurveyQuestion.gameObject.SetActive(false);
        }
        float iTemp = 1308f;

        if (Main.gGlobal.dataTable.survey.activeSurveyList.ContainsKey(iuStartSurveyId))
        {
            // Blocks are built once and reused; a lookup by page id finds a block only when its
            // survey_id equals the activeSurveyList key it was built from.
            if (!sSurveyShotMap.ContainsKey(iuStartSurveyId))
            {
                TypeSurveyView tv = Main.gGlobal.dataTable.survey.activeSurveyList[iuStartSurveyId];
                if (!(tv.surveyQuestionList.Count != tv.surveyAnswerList.Count || tv.surveyQuestionList.Count != tv.resultList.Count))
                {
                    TypeSurveyShot ts = new TypeSurveyShot();
                    ts.typeSurveyView = tv;
                    ts.checkList = new List<UICheckbox>();
                    ts.checkList.Add(null);
                    ts.inlist = new List<UIInput>();
                    ts.inlist.Add(null);
                    ts.surveyAList = new List<SurveyA>();
                    ts.surveyAList.Add(null);

                    ts.SurveyQuestion = SurveyQ.ownInit(SecondDrag, new Vector3(1127f, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - iTemp, 147f));
                    ts.SurveyQuestion.ownDrag.target = SecondDrag.transform;
                    // SetInfo receives start index 1 here, where SetHomeInfo in SurveyStart
                    // receives 0.
                    float iSendY = ts.SurveyQuestion.SetInfo(tv, 1);
                    for (int i = 1; i < tv.surveyQuestionList.Count; i++)
                    {
                        ts.surveyAList.Add(SurveyA.ownInit(ts.SurveyQuestion.gameObject, new Vector3(420f, -iSendY, 829f)));
                        ts.surveyAList[i].ownDrag.target = SecondDrag.transform;
                        iSendY += ts.surveyAList[i].SetInfo(tv, i, ts.SurveyQuestion.transform);
                        ts.checkList.Add(ts.surveyAList[i].ClickCheck);
                        ts.inlist.Add(ts.surveyAList[i].LongAnswerField);
                    }
                    // Example: an iSendY of 200 gives 1308 + 200 + 601 = 2109, stored in
                    // orthogonalTemp for this block.
                    iTemp += iSendY + 601f;
                    ts.orthogonalTemp = iTemp;
                    sSurveyShotMap.Add((uint)tv.survey_id, ts);
                }
            }
            else
            {
                sSurveyShotMap[iuStartSurveyId].SurveyQuestion.gameObject.SetActive(true);
                // A reused block restores its stored depth instead of being rebuilt.
                iTemp = sSurveyShotMap[iuStartSurveyId].orthogonalTemp;
            }
            // The Next and Past buttons are wired again on every page change.
            buttonNext.onButtonClick = detailSurveyNextStart;
            buttonPast.onButtonClick = detailSurveyPastStart;
            if (Main.gGlobal.dataTable.survey.activeSurveyList.ContainsKey(iuStartSurveyId))
            {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(true);
            }
            else
            {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(false);
            }

            // Resets the scroll to the top: panel y is the second offset minus 813 and clip y is
            // 813, keeping the same sum as the jump in OnDoubleClick.
            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ - 813f, SecondDrag.transform.localPosition.z);
            UIPanel ownPanel = SecondDrag.GetComponent<UIPanel>();
            ownPanel.clipRange = new Vector4(ownPanel.clipRange.x, 813f, ownPanel.clipRange.z, ownPanel.clipRange.w);
        }
    }
    #endregion

    #region - 설문조사 초기화 -
    /// <summary>
    /// Hides all three roots.
    /// </summary>
    void HomeOpen()//큰틀 초기화
    {
        FirstHome.SetActive(false);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(false);

    }
    #endregion

    public void intoSurvey()
    {
        // The position tween plays forward while the alpha tween plays in reverse, unlike
        // rootActiveFalse and intoDetailSurvey.
        tweenPosition.Play(true);
        tweenAlpha.Play(false);
    }

    void rootActiveTrue()
    {

    }

    void dragInto()
    {

    }

    void HomeOpen2nd()
    {

    }
    #region - 설문조사 초기화 -
    void SurveyOpen()//큰틀 초기화
    {
        // Shows the same roots as SurveyIntro.
        FirstHome.SetActive(true);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(false);

    }
    #endregion

}
