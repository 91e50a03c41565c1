/*
 * Builds the survey panel's question and answer widgets from the loaded survey data, either as one
 * stacked scrolling list or one page per survey number, and caches each built survey in
 * sSurveyShotMap keyed by its nSNo. Each cached SurveyShot keeps its question object, its answer
 * objects and parallel checkbox and input lists whose slot i matches answer i. InitPanel binds the
 * Start and Submit buttons and hides the three panel roots. ShowSurveyPage checks the previous
 * page's answers before it moves on, and rebinds Next and Past to the current number each time.
 * ClearSurveyShots destroys the cached question objects so that later calls rebuild them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/* -------------------------------------------------------------------------------- */
//PanelSurvey
//問卷調查介面
/* -------------------------------------------------------------------------------- */
public partial class PanelSurvey : MonoBehaviour
{
    /// <summary>
    /// Lays out every survey top to bottom in one scrolling list; yBase collects the height used so
    /// far so each new question starts below the last.
    /// </summary>
    void BuildAllSurveys()
    {
        // A nonzero survey flag or empty survey data stops the build with a popup, before any
        // widget is shown or created.
        if (Main.user.userInfo.nSurveyFlag != 0 || Main.gGlobal.gameData.surveyData.lstSurveyInfo.Count == 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.gameData.stringData.GetSurveyMessage(".png"), 0, null);
            return;
        }

        /* Show panel widget. */
        FirstHome.SetActive(false);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(true);

        // yBase starts at 1035 and grows per survey; for example, if a survey's question and
        // answers use yOfSet = 200, the next survey starts at 1035 + 200 + 363 = 1598.
        float yBase = 1035;
        //根據問卷list可顯示的table資料量，動態產生questino與answers的物件，並利用drag功能進行上下拉動，過去時利用clipping進行可視範圍的調整
        foreach (KeyValuePair<uint, SurveyInfo> shotInfo in Main.gGlobal.gameData.surveyData.lstSurveyInfo)
        {
            // Only surveys whose id, order and kind lists have equal length are built; a survey
            // with mismatched lists is skipped with no message.
            if (shotInfo.Value.lstId.Count == shotInfo.Value.lstQuestionOrder.Count && shotInfo.Value.lstId.Count == shotInfo.Value.lstSurveyKind.Count)
            {

                SurveyShot surveyShot = new SurveyShot();
                surveyShot.surveyInfo = shotInfo.Value;

                // Slot 0 of each list is filled with null so that list index i lines up with
                // answer index i, which starts at 1 in the loop below.
                surveyShot.boxChecked = new List<UICheckbox>();
                surveyShot.boxChecked.Add(null);
                surveyShot.boxInput = new List<UIInput>();
                surveyShot.boxInput.Add(null);
                surveyShot.listAnswer = new List<SurveyA>();
                surveyShot.listAnswer.Add(null);
                surveyShot.surveyQ = SurveyQ.Create(SecondDrag, new Vector3(1653, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - yBase, 1482));
                surveyShot.surveyQ.ownDrag.target = SecondDrag.transform;

                // SetInfo returns the height the question takes up, which becomes the vertical
                // offset of the first answer; each answer's SetInfo then adds its own height, so
                // answers stack downward.
                float yOfSet = surveyShot.surveyQ.SetInfo(shotInfo.Value, 1);
                for (int i = 1; i < shotInfo.Value.lstId.Count; i++)
                {
                    surveyShot.listAnswer.Add(SurveyA.Create(surveyShot.surveyQ.gameObject, new Vector3(1677, -yOfSet, 198)));
                    surveyShot.listAnswer[i].ownDrag.target = SecondDrag.transform;
                    yOfSet += surveyShot.listAnswer[i].SetInfo(shotInfo.Value, i, surveyShot.surveyQ.transform);
                    surveyShot.boxChecked.Add(surveyShot.listAnswer[i].ClickCheck);
                    surveyShot.boxInput.Add(surveyShot.listAnswer[i].LongAnswerField);

                }

                // fHeight stores the running bottom edge after this survey, not the survey's own
                // height.
                yBase = yBase + yOfSet + 363;
                surveyShot.fHeight = yBase;

                // The map key comes from the survey's own nSNo, not from the key of the survey
                // data entry.
                sSurveyShotMap.Add((uint)shotInfo.Value.nSNo, surveyShot);
            }
        }

        // The submit button goes below the last built survey, using the final yBase.
        buttonSubmit.transform.localPosition = new Vector3(1954, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - yBase - ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ, 1663);
    }

    void InitPanel()
    {

        labelHeader.text = Main.gGlobal.gameData.stringData.GetHeaderText(": ");
        labelInfo.text = Main.gGlobal.gameData.stringData.GetText("skill_ani");
        labelReward.text = Main.gGlobal.gameData.stringData.GetRewardText("Audio/rtp_sfx23");
        Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, Main.gGlobal.gameData.stringData.GetIconName("Prefab/UI/Dungeon/Panel DungeonComplete_anim") + "MSG_PLAYER_DETAIL_GOCOIN_HEADER", iconTextureA);

        // The handlers are bound once here; Next and Past are bound later, per page, because they
        // must capture the current survey number.
        buttonStart.onButtonClick = () =>
        {
            OnStartClick();
        };
        buttonSubmit.onButtonClick = () =>
        {
            OnSubmitClick();
        };

        FirstHome.SetActive(false);
        SecondDrag.SetActive(false);
        //SecondButton.
        SecondButton.SetActive(false);
    }

    public void ClosePanel()
    {
        tweenPosition.Play(false);
        tweenAlpha.Play(false);
    }

    /// <summary>
    /// Shows only the cached survey nSNo with Submit in place of Next; if that survey was never
    /// built, all three panel roots are hidden instead.
    /// </summary>
    void ShowSubmitPage(uint nSNo)
    {
        /* Reset history shot. */
        foreach (KeyValuePair<uint, SurveyShot> history in sSurveyShotMap)
            history.Value.surveyQ.gameObject.SetActive(false);
        if (sSurveyShotMap.ContainsKey(nSNo))
        {
            sSurveyShotMap[nSNo].surveyQ.gameObject.SetActive(true);
            buttonNext.onButtonClick = () =>
            {
                OnNextClick(nSNo);
            };
            buttonPast.onButtonClick = () =>
            {
                OnPastClick(nSNo);
            };

            buttonNext.gameObject.SetActive(false);
            buttonSubmit.gameObject.SetActive(true);
            // Resets the scroll position and moves the clip center to 1094 so that the shown
            // survey starts in view.
            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
            UIPanel p = SecondDrag.GetComponent<UIPanel>();
            p.clipRange = new Vector4(p.clipRange.x, 1094, p.clipRange.z, p.clipRange.w);

        }
        else
        {
            FirstHome.SetActive(false);
            SecondDrag.SetActive(false);
            SecondButton.SetActive(false);
        }
    }

    void OnSubmitPageShown()
    {

    }

    public void FadeInPanel()
    {
        tweenPosition.Play(false);
        tweenAlpha.Play(true);
    }

    void OnPanelFadeIn()
    {

    }

    /// <summary>
    /// Destroys every cached question object and empties the map, so later ShowSurveyPage calls
    /// build fresh pages instead of reusing old ones.
    /// </summary>
    void ClearSurveyShots()
    {
        if (sSurveyShotMap.Count > 0)
        {
            foreach (KeyValuePair<uint, SurveyShot> history in sSurveyShotMap)
                Destroy(history.Value.surveyQ.gameObject);
            sSurveyShotMap.Clear();
        }
    }

    void OnShotsCleared()
    {

    }

    void OnPanelReset()
    {

    }

    void HideAll()
    {
        FirstHome.SetActive(false);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(false);
    }

    void OnPanelHidden()
    {

    }

    /// <summary>
    /// Shows one survey per page; before leaving page nSNo - 1 it checks that a required choice was
    /// made there, and it creates page nSNo only on its first visit.
    /// </summary>
    void ShowSurveyPage(uint nSNo)
    {
        if (Main.user.userInfo.nSurveyFlag != 0 || Main.gGlobal.gameData.surveyData.lstSurveyInfo.Count == 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.gameData.stringData.GetPopupText("skill_functionDes"), 1, null);
            return;
        }

        FirstHome.SetActive(false);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(true);

        // With nSNo = 0, nSNo - 1 wraps around to uint.MaxValue in an unchecked context, so this
        // lookup finds no previous page to check.
        if (sSurveyShotMap.ContainsKey(nSNo - 1))
        {
            if (sSurveyShotMap[nSNo - 1].boxChecked.Count == sSurveyShotMap[nSNo - 1].boxInput.Count)
            {
                bool bCheck = false;
                // Counts a choice only where both a checkbox and an input exist at that slot, so
                // the null slot 0 is always ignored.
                for (int i = 0; i < sSurveyShotMap[nSNo - 1].boxChecked.Count; i++)
                {
                    if (sSurveyShotMap[nSNo - 1].boxChecked[i] != null)
                        if (sSurveyShotMap[nSNo - 1].boxInput[i] != null)
                            if (sSurveyShotMap[nSNo - 1].boxChecked[i].isChecked)
                                bCheck = true;
                }

                // Only kinds 1 and 2 need a checked box; for any other kind the page is left
                // without a check.
                if (sSurveyShotMap[nSNo - 1].surveyInfo.nSurveyKind == 1 || sSurveyShotMap[nSNo - 1].surveyInfo.nSurveyKind == 2)
                    if (!bCheck)
                    {
                        Main.ShowPopUpBox(Main.gGlobal.gameData.stringData.GetText("weather_skillType1"), 1, null);
                        // On a missing answer, scrolls back and shifts the clip range so the
                        // previous question is brought into view, and returns without changing
                        // pages.
                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -sSurveyShotMap[nSNo - 1].surveyQ.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
                        UIPanel p = SecondDrag.GetComponent<UIPanel>();
                        p.clipRange = new Vector4(p.clipRange.x, sSurveyShotMap[nSNo - 1].surveyQ.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, p.clipRange.z, p.clipRange.w);

                        return;
                    }
            }
        }

        // Hides every cached page first so that only the requested page is visible afterward; if
        // nSNo has no survey data, the drag area stays shown but empty.
        foreach (KeyValuePair<uint, SurveyShot> history in sSurveyShotMap)
            history.Value.surveyQ.gameObject.SetActive(false);

        // Unlike BuildAllSurveys, yBase restarts at 883 for each page, so pages do not stack; for
        // example, yOfSet = 300 gives fHeight = 883 + 300 + 1145 = 2328.
        float yBase = 883;
        if (Main.gGlobal.gameData.surveyData.lstSurveyInfo.ContainsKey(nSNo))
        {
            if (!sSurveyShotMap.ContainsKey(nSNo))
            {
                SurveyInfo shotInfo = Main.gGlobal.gameData.surveyData.lstSurveyInfo[nSNo];
                if (shotInfo.lstId.Count == shotInfo.lstQuestionOrder.Count && shotInfo.lstId.Count == shotInfo.lstSurveyKind.Count)
                {
                    SurveyShot surveyShot = new SurveyShot();
                    surveyShot.surveyInfo = shotInfo;

                    surveyShot.boxChecked = new List<UICheckbox>();
                    surveyShot.boxChecked.Add(null);
                    surveyShot.boxInput = new List<UIInput>();
                    surveyShot.boxInput.Add(null);
                    surveyShot.listAnswer = new List<SurveyA>();
                    surveyShot.listAnswer.Add(null);
                    surveyShot.surveyQ = SurveyQ.CreatePage(SecondDrag, new Vector3(1475, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - yBase, 1491));
                    surveyShot.surveyQ.ownDrag.target = SecondDrag.transform;

                    float yOfSet = surveyShot.surveyQ.SetPageInfo(shotInfo, 1);
                    for (int i = 1; i < shotInfo.lstId.Count; i++)
                    {
                        surveyShot.listAnswer.Add(SurveyA.CreatePage(surveyShot.surveyQ.gameObject, new Vector3(106, -yOfSet, 1161)));
                        surveyShot.listAnswer[i].ownDrag.target = SecondDrag.transform;
                        yOfSet += surveyShot.listAnswer[i].SetPageInfo(shotInfo, i, surveyShot.surveyQ.transform);
                        surveyShot.boxChecked.Add(surveyShot.listAnswer[i].ClickCheck);
                        surveyShot.boxInput.Add(surveyShot.listAnswer[i].LongAnswerField);

                    }

                    yBase = yBase + yOfSet + 1145;
                    surveyShot.fHeight = yBase;

                    sSurveyShotMap.Add((uint)shotInfo.nSNo, surveyShot);
                }
            }
            else
            {
                // A page that is already cached is only shown again, so answers entered earlier on
                // it are kept.
                sSurveyShotMap[nSNo].surveyQ.gameObject.SetActive(true);
                yBase = sSurveyShotMap[nSNo].fHeight;
            }

            buttonNext.onButtonClick = () =>
            {
                OnNextClick(nSNo);
            };
            buttonPast.onButtonClick = () =>
            {
                OnPastClick(nSNo);
            };

            // Submit is hidden unless no survey with number nSNo + 1 exists, which makes this the
            // last page.
            if (Main.gGlobal.gameData.surveyData.lstSurveyInfo.ContainsKey(nSNo + 1))
            {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(false);
            }
            else
            {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(true);
            }
            // Scrolls back to the start and sets the clip center to 15 so that each page opens at
            // its top.
            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
            UIPanel p = SecondDrag.GetComponent<UIPanel>();
            p.clipRange = new Vector4(p.clipRange.x, 15, p.clipRange.z, p.clipRange.w);
        }
    }
}
