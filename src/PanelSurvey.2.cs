/*
 * Shows one page of a multi-page survey inside a scrolling panel, building each page's question
 * and answer widgets the first time it is shown and caching them in sSurveyShotMap by survey id.
 * Before it leaves the previous page (id minus one), it can require at least one checked answer
 * there, and if none is checked it scrolls back to that page and stops. After that it hides every
 * cached page, shows or builds the requested one, rewires the Next and Past buttons to this id,
 * and resets the scroll position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelSurvey : MonoBehaviour
{
    private void ShowSurveyPage(uint surveyId)
    {
        // The whole page flow is skipped, and only a popup is shown, when this player value is
        // nonzero or the global survey table is empty.
        if (Main.gPlayer.ʋʊʌʌʊʋʍʋʌʊʌʌʊʋʊʊʍʊʋʊʍʌʊ != 0u || Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ.Count == 0)
        {
            Main.ʌʊʋʋʋʍʊʊʋʊʊʍʌʍʌʍʍʊʍʊʋʍʊ(Main.gGlobal.texts.GetText("\n          > "), 1, null);
        }
        else
        {
            FirstHome.SetActive(value: false);
            SecondDrag.SetActive(value: true);
            SecondButton.SetActive(value: false);
            // The previous page can be checked only if it was built earlier; a first visit to page
            // 1 looks up id 0, and uint wraparound is possible only for surveyId 0.
            if (sSurveyShotMap.ContainsKey(surveyId - 1u))
            {
                // The previous page's required-answer check runs only when it is already built and its
                // checkbox and input lists have the same count.
                if (sSurveyShotMap[surveyId - 1u].ʊʊʋʋʍʍʌʌʌʌʍʊʊʊʊʋʍʋʋʍʌʋʊ.Count == sSurveyShotMap[surveyId - 1u].ʊʊʌʊʊʋʍʌʌʊʋʌʍʍʌʊʍʋʌʍʍʋʋ.Count)
                {
                    bool isAnswered = false;
                    // Index 0 of both lists holds null placeholders, so the null checks skip it
                    // and only real answers from index 1 onward are tested.
                    for (int i = 0; i < sSurveyShotMap[surveyId - 1u].ʊʊʋʋʍʍʌʌʌʌʍʊʊʊʊʋʍʋʋʍʌʋʊ.Count; i++)
                    {
                        if (
                            sSurveyShotMap[surveyId - 1u].ʊʊʋʋʍʍʌʌʌʌʍʊʊʊʊʋʍʋʋʍʌʋʊ[i] != null 
                            && sSurveyShotMap[surveyId - 1u].ʊʊʌʊʊʋʍʌʌʊʋʌʍʍʌʊʍʋʌʍʍʋʋ[i] != null
                            && sSurveyShotMap[surveyId - 1u].ʊʊʋʋʍʍʌʌʌʌʍʊʊʊʊʋʍʋʋʍʌʋʊ[i].isChecked
                        )
                        {
                            isAnswered = true;
                        }
                    }
                    // The answer is treated as required only when this field of the previous
                    // page's survey info is 0 or 1.
                    if (
                        sSurveyShotMap[surveyId - 1u].ʋʍʋʌʌʍʌʋʍʍʌʋʊʍʍʌʊʊʋʊʌʌʌ.ʌʊʊʊʍʋʋʌʌʊʋʋʍʌʍʍʋʊʋʋʊʌʊ == 1
                        || sSurveyShotMap[surveyId - 1u].ʋʍʋʌʌʍʌʋʍʍʌʋʊʍʍʌʊʊʋʊʌʌʌ.ʌʊʊʊʍʋʋʌʌʊʋʋʍʌʍʍʋʊʋʋʊʌʊ == 0
                    )
                    {
                        if (!isAnswered)
                        {
                            Main.ShowPopUpBox(Main.gGlobal.texts.GetText("MSG_REFRESH_TIME"), 0, null);
                            // Scrolls the panel back so the previous page's question is in view,
                            // and moves the clip range to match, so the user can see what they
                            // left unanswered.
                            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, 0f - sSurveyShotMap[surveyId - 1u].ʊʋʊʋʍʍʌʋʋʋʍʍʊʍʍʌʌʍʌʊʋʋʋ.transform.localPosition.y + (float)ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + (float)ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
                            UIPanel panel = SecondDrag.GetComponent<UIPanel>();
                            panel.clipRange = new Vector4(panel.clipRange.x, sSurveyShotMap[surveyId - 1u].ʊʋʊʋʍʍʌʋʋʋʍʍʊʍʍʌʌʍʌʊʋʋʋ.transform.localPosition.y - (float)ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, panel.clipRange.z, panel.clipRange.w);
                            return;
                        }
                    }
                }
            }
            // Every cached page is hidden first, so only the page activated or built below stays
            // visible.
            foreach (KeyValuePair<uint, ʍʋʋʌʋʋʌʊʋʋʍʋʋʍʋʍʌʌʊʋʍʊʊ> item in sSurveyShotMap)
            {
                item.Value.ʊʋʊʋʍʍʌʋʋʋʍʍʊʍʍʌʌʍʌʊʋʋʋ.gameObject.SetActive(value: false);
            }
            float pageOffset = 1098f;
            if (Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ.ContainsKey(surveyId))
            {
                if (!sSurveyShotMap.ContainsKey(surveyId))
                {
                    SurveyInfo surveyInfo = Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ[surveyId];
                    // A page is built only when the three per-answer lists in the survey info have
                    // equal counts; otherwise nothing is cached and the page stays empty, though
                    // the buttons below are still rewired.
                    if (surveyInfo.ʋʊʋʊʍʍʊʍʋʍʌʊʊʋʋʍʊʊʍʊʌʊʋ.Count == surveyInfo.ʋʌʍʋʍʍʍʋʌʍʌʌʌʊʊʋʋʊʋʍʊʊʍ.Count && surveyInfo.ʋʊʋʊʍʍʊʍʋʍʌʊʊʋʋʍʊʊʍʊʌʊʋ.Count == surveyInfo.ʌʌʌʍʋʌʌʌʋʌʌʊʍʊʋʋʍʋʌʌʍʍʍ.Count)
                    {
                        ʍʋʋʌʋʋʌʊʋʋʍʋʋʍʋʍʌʌʊʋʍʊʊ item = default(ʍʋʋʌʋʋʌʊʋʋʍʋʋʍʋʍʌʌʊʋʍʊʊ);
                        item.ʋʍʋʌʌʍʌʋʍʍʌʋʊʍʍʌʊʊʋʊʌʌʌ = surveyInfo;
                        item.ʊʊʋʋʍʍʌʌʌʌʍʊʊʊʊʋʍʋʋʍʌʋʊ = new List<UICheckbox>();
                        // The null placeholders at index 0 keep list index j equal to answer index
                        // j in the survey info.
                        item.ʊʊʋʋʍʍʌʌʌʌʍʊʊʊʊʋʍʋʋʍʌʋʊ.Add(null);
                        item.ʊʊʌʊʊʋʍʌʌʊʋʌʍʍʌʊʍʋʌʍʍʋʋ = new List<UIInput>();
                        item.ʊʊʌʊʊʋʍʌʌʊʋʌʍʍʌʊʍʋʌʍʍʋʋ.Add(null);
                        item.ʋʍʊʋʌʌʋʊʌʍʍʌʊʌʍʊʊʌʌʌʍʌʌ = new List<SurveyA>();
                        item.ʋʍʊʋʌʌʋʊʌʍʍʌʊʌʍʊʊʌʌʌʍʌʌ.Add(null);
                        item.ʊʋʊʋʍʍʌʋʋʋʍʍʊʍʍʌʌʍʌʊʋʋʋ = SurveyQ.ʍʌʌʍʍʊʌʋʌʊʋʍʍʋʊʋʋʊʌʍʍʋʋ(SecondDrag, new Vector3(200f, (float)ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - pageOffset, 1197f));
                        item.ʊʋʊʋʍʍʌʋʋʋʍʍʊʍʍʌʌʍʌʊʋʋʋ.ownDrag.target = SecondDrag.transform;
                        float questionHeight = item.ʊʋʊʋʍʍʌʋʋʋʍʍʊʍʍʌʌʍʌʊʋʋʋ.SetInfo(surveyInfo, 1);
                        // Each answer is stacked below the previous one, relative to the question.
                        // For example, if SetInfo returns 120 and the first answer returns 80, the
                        // answers sit at y = -120 and y = -200.
                        for (int j = 1; j < surveyInfo.ʋʊʋʊʍʍʊʍʋʍʌʊʊʋʋʍʊʊʍʊʌʊʋ.Count; j++)
                        {
                            item.ʋʍʊʋʌʌʋʊʌʍʍʌʊʌʍʊʊʌʌʌʍʌʌ.Add(SurveyA.ʊʍʌʌʋʍʌʊʊʌʍʊʍʍʋʌʊʋʍʊʍʋʋ(item.ʊʋʊʋʍʍʌʋʋʋʍʍʊʍʍʌʌʍʌʊʋʋʋ.gameObject, new Vector3(1841f, 0f - questionHeight, 197f)));
                            item.ʋʍʊʋʌʌʋʊʌʍʍʌʊʌʍʊʊʌʌʌʍʌʌ[j].ownDrag.target = SecondDrag.transform;
                            questionHeight += item.ʋʍʊʋʌʌʋʊʌʍʍʌʊʌʍʊʊʌʌʌʍʌʌ[j].ʍʌʍʌʌʋʌʌʊʌʋʌʋʊʋʍʌʌʋʍʋʌʌ(surveyInfo, j, item.ʊʋʊʋʍʍʌʋʋʋʍʍʊʍʍʌʌʍʌʊʋʋʋ.transform);
                            item.ʊʊʋʋʍʍʌʌʌʌʍʊʊʊʊʋʍʋʋʍʌʋʊ.Add(item.ʋʍʊʋʌʌʋʊʌʍʍʌʊʌʍʊʊʌʌʌʍʌʌ[j].ClickCheck);
                            item.ʊʊʌʊʊʋʍʌʌʊʋʌʍʍʌʊʍʋʌʍʍʋʋ.Add(item.ʋʍʊʋʌʌʋʊʌʍʍʌʊʌʍʊʊʌʌʌʍʌʌ[j].LongAnswerField);
                        }
                        // With the starting value 1098, a total question height of 300 gives 1098
                        // + 300 + 1210 = 2608, which is stored on the entry.
                        pageOffset += questionHeight + 1210f;
                        item.ʌʋʌʋʊʌʌʋʍʋʋʌʊʊʊʊʊʍʌʍʌʍʌ = pageOffset;
                        // The cache key comes from the id stored in the survey info, not from
                        // surveyId; Dictionary.Add throws if that key is already present.
                        sSurveyShotMap.Add((uint)surveyInfo.ʊʊʍʍʍʌʌʍʊʌʋʍʋʌʍʌʋʍʊʊʊʊʊ, item);
                    }
                }
                else
                {
                    sSurveyShotMap[surveyId].ʊʋʊʋʍʍʌʋʋʋʍʍʊʍʍʌʌʍʌʊʋʋʋ.gameObject.SetActive(value: true);
                    pageOffset = sSurveyShotMap[surveyId].ʌʋʌʋʊʌʌʋʍʋʋʌʊʊʊʊʊʍʌʍʌʍʌ;
                }
                // The delegates capture surveyId, so each click acts on the page shown most
                // recently.
                buttonNext.onButtonClick = delegate { OnButtonNextClick(surveyId); };
                buttonPast.onButtonClick = delegate { OnButtonPastClick(surveyId); };
                // Pages are looked up by consecutive ids, so a missing surveyId + 1 marks the last
                // page, and Submit takes the place of Next.
                if (!Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ.ContainsKey(surveyId + 1u))
                {
                    ((Component)buttonNext).gameObject.SetActive(value: false);
                    ((Component)buttonSubmit).gameObject.SetActive(value: true);
                }
                else
                {
                    ((Component)buttonNext).gameObject.SetActive(value: true);
                    ((Component)buttonSubmit).gameObject.SetActive(value: false);
                }
                // The scroll position and clip range are reset to the top for every page that
                // passes the checks above.
                SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
                UIPanel panel = SecondDrag.GetComponent<UIPanel>();
                panel.clipRange = new Vector4(panel.clipRange.x, 845f, panel.clipRange.z, panel.clipRange.w);
            }
        }
    }
}
