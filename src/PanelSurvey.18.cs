/*
 * Drives a survey panel: a home page, a scrolling list of survey questions built from the mission
 * table, and submission of the chosen answers. ShowSurveyQuestions creates one question widget per
 * suitable mission, with its answer widgets as children, stacks them vertically and stores each in
 * sSurveyShotMap keyed by question index. The submit methods walk that map to collect checked
 * answers into three aligned lists. If a required question has no answer, they scroll to it and
 * stop; otherwise they send the lists through URLSurveyMessage and hide the panel. Each entry's
 * widget lists keep a null at index 0, so list index i matches submit parameter i - 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class PanelSurvey : MonoBehaviour {

    /// <summary>
    /// Returns without sending if any entry's checkbox and input lists differ in length, or if a
    /// question of type 0 or 6 has nothing checked.
    /// </summary>
    void SubmitSurvey() {
        Debug.Log("Char_Awake2ID");

        List<UInt32> idList = new List<UInt32>();
        List<UInt16> indexList = new List<UInt16>();
        List<string> answerList = new List<string>();

        foreach (var item in sSurveyShotMap) {
            // Both lists hold the index 0 placeholder plus one entry per answer, so equal counts
            // mean the entry was built in step.
            if (item.Value.uCheckbox.Count == item.Value.uInput.Count) {
                bool failed = true;

                // Starts at 1 to skip the placeholder. For example, the widget at i = 2 sends
                // mSubmitParameterList[1].
                for (int i=1; i<item.Value.uCheckbox.Count; i+=1) {
                    if (item.Value.uCheckbox[i] != null) {
                        if (item.Value.uInput[i] != null) {
                            if (item.Value.uCheckbox[i].isChecked) {
                                // Each checked answer adds one element to each of the three lists,
                                // so position k in all three describes the same answer.
                                idList.Add(item.Value.sSpecificMission.mSubmitParameterList[i - 1]);
                                indexList.Add(item.Value.sSpecificMission.mNQuestionIndex);
                                answerList.Add(item.Value.uInput[i].text);
                                failed = false;
                            }
                        }
                    }
                }
                
                // Only these two question types must have an answer here; other types may be left
                // empty.
                if (item.Value.sSpecificMission.mQuestionType == 0 || item.Value.sSpecificMission.mQuestionType == 6) {
                    if (failed) {
                        Main.ShowMessageBox(Main.gGlobal.mTableManager.mGlobalTXTTable.GetText("item_description")
                            , 1, null);
                        // Scrolls the drag panel so the unanswered question is in view, then
                        // shifts the clip range by the matching amount so the visible window
                        // follows.
                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -item.Value.surveyQ.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
                        UIPanel panel = SecondDrag.GetComponent<UIPanel>();
                        panel.clipRange = new Vector4(panel.clipRange.x, item.Value.surveyQ.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, panel.clipRange.z, panel.clipRange.w);
                        return;
                    }
                }
            } else {
                return;
            }
        }
        
        // Reached only when every entry passed the checks.
        Main.ShowWaitingPanel(8, string.Empty);
        Main.gNetGlobalData.URLSurveyMessage(idList, indexList, answerList);
        hideScript.Hide();
    }

    void ShowSurveyQuestions() {
        // Building is refused when a survey id is already set or the mission table has no entries.
        if (Main.gNetGlobalData.mSurveyInfo.mSurveyId != 0u || Main.gGlobal.mTableManager.mMissionTable.mMissionMap.Count == 0) {
            Main.ShowMessageBox(Main.gGlobal.mTableManager.mGlobalTXTTable.GetString("mission_frame1"), 0, null);
            return;
        }

        FirstHome.SetActive(false);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(true);

        // Running vertical offset. Each question is placed below the previous one by that
        // question's height plus a 1590 gap. For example, from 1408, a question totalling 300
        // moves the next one to 1408 + 300 + 1590 = 3298.
        float beforeClipPosition = 1408;

        foreach (var item in Main.gGlobal.mTableManager.mMissionTable.mMissionMap) {
            // A mission whose three per-answer lists differ in length is skipped and gets no
            // widgets.
            if (item.Value.mSubmitParameterList.Count == item.Value.mSelectType.Count && item.Value.mSubmitParameterList.Count == item.Value.mNUserValueType.Count) {
                SurveyShot surveyShot = new SurveyShot();
                surveyShot.sSpecificMission = item.Value;
                surveyShot.uCheckbox = new List<UICheckbox>();
                // These placeholders make answer i sit at list index i + 1 in all three lists.
                surveyShot.uCheckbox.Add(null);
                surveyShot.uInput = new List<UIInput>();
                surveyShot.uInput.Add(null);
                surveyShot.surveyA = new List<SurveyA>();
                surveyShot.surveyA.Add(null);
                surveyShot.surveyQ = SurveyQ.Create(SecondDrag, new Vector3(715, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - beforeClipPosition, 1517));
                surveyShot.surveyQ.ownDrag.target = SecondDrag.transform;
                // Setup returns the question's height, which becomes the offset for its first
                // answer.
                float localPosition = surveyShot.surveyQ.Setup(item.Value, 1);

                for (int i=0; i<item.Value.mSubmitParameterList.Count; i+=1) {
                    // Answers are parented to the question object, so destroying the question
                    // removes them too.
                    surveyShot.surveyA.Add(SurveyA.Create(surveyShot.surveyQ.gameObject, new Vector3(669, -localPosition, 1797)));
                    surveyShot.surveyA[i + 1].ownDrag.target = SecondDrag.transform;
                    // Each answer's Setup returns its height, which pushes the next answer below
                    // it.
                    localPosition += surveyShot.surveyA[i + 1].Setup(item.Value, i, surveyShot.surveyQ.transform);
                    surveyShot.uCheckbox.Add(surveyShot.surveyA[i + 1].ClickCheck);
                    surveyShot.uInput.Add(surveyShot.surveyA[i + 1].LongAnswerField);
                }
                
                beforeClipPosition += localPosition + 1590;
                // Records the cumulative offset reached after this question.
                surveyShot.flag = beforeClipPosition;
                sSurveyShotMap.Add((uint)item.Value.mNQuestionIndex, surveyShot);
            }
        }
        
        // Places the submit button below the last question, using the final offset.
        buttonSubmit.transform.localPosition = new Vector3(1604, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - beforeClipPosition - ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ, 746);
    }

    /// <summary>
    /// Plays the position tween in reverse and the alpha tween forward.
    /// </summary>
    public void ClosePanel() {
        tweenPosition.Play(false);
		tweenAlpha.Play(true);
    }

    /// <summary>
    /// Destroys each question object along with its answer children, then empties the map so the
    /// questions can be rebuilt.
    /// </summary>
    void ClearSurveyShots() {
        if (sSurveyShotMap.Count > 0) {
            foreach (var item in sSurveyShotMap) {
                Destroy(item.Value.surveyQ.gameObject);
            }
            sSurveyShotMap.Clear();
        }
    }

    /// <summary>
    /// Works like SubmitSurvey, but requires an answer for types 1 and 2, and the flag becomes true
    /// once something is checked. It then shows a loading panel and hides the panel at once.
    /// </summary>
    void SubmitSurveyAnswers() {
        Debug.Log("item_F04");

        List<UInt32> idList = new List<UInt32>();
        List<UInt16> indexList = new List<UInt16>();
        List<string> answerList = new List<string>();

        foreach (var item in sSurveyShotMap) {
            if (item.Value.uCheckbox.Count == item.Value.uInput.Count) {
                bool failed = false;

                // Index 0 holds null and fails the null check, so i - 1 is never evaluated as -1
                // for entries built by ShowSurveyQuestions.
                for (int i=0; i<item.Value.uCheckbox.Count; i+=1) {
                    if (item.Value.uCheckbox[i] != null) {
                        if (item.Value.uInput[i] != null) {
                            if (item.Value.uCheckbox[i].isChecked) {
                                idList.Add(item.Value.sSpecificMission.mSubmitParameterList[i - 1]);
                                indexList.Add(item.Value.sSpecificMission.mNQuestionIndex);
                                answerList.Add(item.Value.uInput[i].text);
                                failed = true;
                            }
                        }
                    }
                }
                
                if (item.Value.sSpecificMission.mQuestionType == 1 || item.Value.sSpecificMission.mQuestionType == 2) {
                    if (!failed) {
                        Main.ShowPopUpBox(Main.gGlobal.mTableManager.mGlobalTXTTable.GetText("Key Repeat. Key = ")
                            , 0, null);
                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -item.Value.surveyQ.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
                        UIPanel panel = SecondDrag.GetComponent<UIPanel>();
                        panel.clipRange = new Vector4(panel.clipRange.x, item.Value.surveyQ.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, panel.clipRange.z, panel.clipRange.w);
                        return;
                    }
                }
            } else {
                return;
            }
        }
        
        Main.ShowLoadingPanel(3, string.Empty);
        Main.gNetGlobalData.URLSurveyMessage(idList, indexList, answerList);
        hideScript.HideNow();
    }

    /// <summary>
    /// Fills the labels and reward picture from the text table, wires both buttons, and shows only
    /// the home page.
    /// </summary>
    void Start() {
        labelHeader.text = Main.gGlobal.mTableManager.mGlobalTXTTable.GetData("MSG_SURVEY_HEADER");
        labelInfo.text = Main.gGlobal.mTableManager.mGlobalTXTTable.GetData("MSG_SURVEY_INFO");
        labelReward.text = Main.gGlobal.mTableManager.mGlobalTXTTable.GetData("MSG_SURVEY_REWARD_NAME");
        Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, Main.gGlobal.mTableManager.mGlobalTXTTable.GetData("MSG_SURVEY_REWARD_PICTURE") + ".png", iconTextureA);
		buttonStart.onButtonClick = OnStartClick;
		buttonSubmit.onButtonClick = OnSubmitClick;
        FirstHome.SetActive(true);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(false);
    }

    /// <summary>
    /// Wires the submit button to OnSubmitAnswersClick and shows only the drag area, with the home
    /// page and button area hidden.
    /// </summary>
    void InitStartPage() {
        labelHeader.text = Main.gGlobal.mTableManager.mGlobalTXTTable.GetLabel("Prefab/UI/PageDot");
        labelInfo.text = Main.gGlobal.mTableManager.mGlobalTXTTable.GetLabel("Crit increases the chance of landing a critical strike");
        labelReward.text = Main.gGlobal.mTableManager.mGlobalTXTTable.GetTitle("rank_D");
        Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, Main.gGlobal.mTableManager.mGlobalTXTTable.GetName("THUNDER") + "Honor_ChapterID", iconTextureA);
		buttonStart.onButtonClick = OnStartClick;
		buttonSubmit.onButtonClick = OnSubmitAnswersClick;
        FirstHome.SetActive(false);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(false);
    }

    /// <summary>
    /// Wires both buttons to other handlers and shows both the home page and the drag area.
    /// </summary>
    void InitQuestionPage() {
        labelHeader.text = Main.gGlobal.mTableManager.mGlobalTXTTable.GetText("PacketBuff Pool Warning : Instance pool contains PacketBuff");
        labelInfo.text = Main.gGlobal.mTableManager.mGlobalTXTTable.GetName(">");
        labelReward.text = Main.gGlobal.mTableManager.mGlobalTXTTable.GetEntry("RTP_ChallengeChapter");
        Main.gImgManager.LoadTexture(ImageManager.imagePathOnlineItem, Main.gGlobal.mTableManager.mGlobalTXTTable.GetValue("\"") + "MSG_ATTR_INT", iconTextureA);
		buttonStart.onButtonClick = OnBeginClick;
		buttonSubmit.onButtonClick = OnConfirmClick;
        FirstHome.SetActive(true);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(false);
    }

    /// <summary>
    /// Plays the same tweens as ClosePanel.
    /// </summary>
    public void HidePanel() {
        tweenPosition.Play(false);
		tweenAlpha.Play(true);
    }

}
