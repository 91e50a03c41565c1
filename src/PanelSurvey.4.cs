/*
 * Runs a multi-page survey popup with three stages: a start page, then one question at a time
 * built on demand into a draggable panel, then a submit step that gathers the checked answers and
 * posts them to the session. onClickStart, onClickNext and onClickPast all go through setShot,
 * which checks the question below the requested number before building or showing the requested
 * one. Each built question is kept in sSurveyShotMap with its checkboxes and text fields, and
 * onClickSubmit later reads those same lists. nowShot holds the page on screen, so Next and Past
 * move relative to it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelSurvey : MonoBehaviour {

	public TweenPosition tweenPosition;
    public TweenAlpha tweenAlpha;
    public HidePopup hideScript;
    public UILabel labelHeader;
    public UILabel labelInfo;
    public UITexture iconTextureA;
    public UILabel labelReward;  
    public GOButton buttonStart;  
    public GOButton buttonSubmit;  
    public GameObject FirstHome;
    public GameObject SecondDrag;
    public GameObject SecondButton;
    public GOButton buttonNext;
    public GOButton buttonPast;
    /// <summary>
    /// Built questions, stored under the question's surveyID. In each entry the checkbox, field and
    /// answer lists start with a null placeholder, so list slot i holds answer i-1 and slot 0 never
    /// counts as an answer.
    /// </summary>
    public Dictionary<uint, SecondClick> sSurveyShotMap = new Dictionary<uint, SecondClick>();
    /// <summary>
    /// Number of the question on screen; it is set only when setShot finds that number in the
    /// survey data.
    /// </summary>
    private uint nowShot;
    private int setTitleNumber;
    private int setAnswerNumber;

    /// <summary>
    /// Returns the popup to its start page each time it is enabled. Built questions in
    /// sSurveyShotMap are kept, so a later setShot shows them again instead of rebuilding them.
    /// </summary>
    private void setButton() {
        labelHeader.text = Main.gGlobal.gameData.localization.GetLocalization("item_FunctionDetail3");
        labelInfo.text = Main.gGlobal.gameData.localization.GetLocalization("MSG_ENCHANT_CONFIRM_MESSAGE_ENCHANT_LOCK");
        labelReward.text = Main.gGlobal.gameData.localization.GetMessage(")");

        Main.gImgManager.LoadImage(ImageManager.imagePathOnlineItem, Main.gGlobal.gameData.localization.GetText("MSG_ARMY_TYPE_LONG_") + ": ", iconTextureA);
		buttonStart.onButtonClick = onClickStart;
        buttonSubmit.onButtonClick = onClickSubmit;
        FirstHome.SetActive(true);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(false);
    }

    void OnEnable() {
        setButton();
    }

    void Awake() {

    }

    void onClickStart() {
		FirstHome.SetActive(false);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(false);
        setShot(1);
    }

    /// <summary>
    /// Walks every built question and collects three parallel lists, adding one item to each per
    /// checked answer: the answer index, the question's surveyID and the field text. If an entry's
    /// checkbox and field counts differ, the method ends with nothing sent. A type 0 or 5 question
    /// with no checked answer shows a message, scrolls back to that question and returns, so
    /// nothing is posted until every such question is answered.
    /// </summary>
    void onClickSubmit() {
        Debug.Log("1/");
        List<uint> sendIndex = new List<uint>();
        List<ushort> sendIndexType = new List<ushort>();
        List<string> sendAnswer = new List<string>();
        foreach (KeyValuePair<uint, SecondClick> j in sSurveyShotMap) {
            if (j.Value.cboxSsurveyA.Count == j.Value.cfieldSsurveyA.Count) {
                bool checkbox = false;
                for (int i = 0; i < j.Value.cboxSsurveyA.Count; i++) {
                    if (j.Value.cboxSsurveyA[i] != null) {
                        if (j.Value.cfieldSsurveyA[i] != null) {
                            if (j.Value.cboxSsurveyA[i].isChecked) {
                                // Because of the leading null placeholder, list slot i matches
                                // answer index i-1. Slot 0 is null and fails the check above, so
                                // i-1 is never -1 here.
                                sendIndex.Add(j.Value.surveyUserA.surverUserAnswerIndex[i - 1]);
                                sendIndexType.Add(j.Value.surveyUserA.surveyID);
                                sendAnswer.Add(j.Value.cfieldSsurveyA[i].text);
                                checkbox = true;
                            }
                        }
                    }
                }
                if (j.Value.surveyUserA.ssurverSelectAtype == 0 || j.Value.surveyUserA.ssurverSelectAtype == 5) {
                    if (checkbox == false) {
                        Main.ShowMessageBox(Main.gGlobal.gameData.localization.GetMessage("DownloadCSVModel"), 0, null);
                        // Moves the panel so the unanswered question comes into view, and moves
                        // the clip center the opposite way so the visible window follows it.
                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -j.Value.sSurveyQgameObject.transform.localPosition.y + setTitleNumber + setAnswerNumber, SecondDrag.transform.localPosition.z);
                        UIPanel panel = SecondDrag.GetComponent<UIPanel>();
                        panel.clipRange = new Vector4(panel.clipRange.x, j.Value.sSurveyQgameObject.transform.localPosition.y - setTitleNumber, panel.clipRange.z, panel.clipRange.w);

                        return;
                    }
                }

            } else {
                return;
            }
        }
        // Reached only when every entry passed both checks; the popup is then hidden while the
        // post is made.
        Main.ShowWaitingPanel(0, string.Empty);
        Main.gSession.PostSurveyComplete(sendIndex, sendIndexType, sendAnswer);
        hideScript.hideMyObject();
    }

    /// <summary>
    /// Moves one question forward. setShot refuses the move if the current question has no required
    /// answer checked.
    /// </summary>
    void onClickNext() {
        setShot(nowShot + 1);
    }

    // 設問填空生成
    private void setShot(uint surveyNumber) {
        // A nonzero surveyMenuAnswer on the user, or an empty question list, stops the method
        // before any page changes.
        if (Main.gSession.loggedInUser.surveyMenuAnswer != 0 || Main.gGlobal.gameData.surveyData.surveyMenuQAList.Count == 0) {

			Main.ShowPopUpBox(Main.gGlobal.gameData.localization.GetPopupText("D2"), 1, null);

            return;
        }
        FirstHome.SetActive(false);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(false);
        // Before moving to a question, the entry one below the requested number is checked:
        // setShot(3) checks entry 2, and setShot(1) checks entry 0. For type 0 or 1, at least one
        // answer slot from 1 upward must be checked. Otherwise the view scrolls back to that
        // question and the move is refused.
        if (sSurveyShotMap.ContainsKey(surveyNumber - 1)) {
            if (sSurveyShotMap[surveyNumber - 1].cboxSsurveyA.Count == sSurveyShotMap[surveyNumber - 1].cfieldSsurveyA.Count) {
                bool checkbox = false;
                for (int i = 1; i < sSurveyShotMap[surveyNumber - 1].cboxSsurveyA.Count; i++) {
                    if (sSurveyShotMap[surveyNumber - 1].cboxSsurveyA[i] != null) {
                        if (sSurveyShotMap[surveyNumber - 1].cfieldSsurveyA[i] != null) {
                            if (sSurveyShotMap[surveyNumber - 1].cboxSsurveyA[i].isChecked) {
                                checkbox = true;
                            }
                        }
                    }
                }
                if (sSurveyShotMap[surveyNumber - 1].surveyUserA.ssurverSelectAtype == 1 || sSurveyShotMap[surveyNumber - 1].surveyUserA.ssurverSelectAtype == 0) {
                    if (checkbox == false) {

						Main.ShowPopUpBox(Main.gGlobal.gameData.localization.GetText("Prefab/UI/compositeItem"), 0, null);

                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -sSurveyShotMap[surveyNumber - 1].sSurveyQgameObject.transform.localPosition.y + setTitleNumber + setAnswerNumber, SecondDrag.transform.localPosition.z);

                        UIPanel panel = SecondDrag.GetComponent<UIPanel>();
                        panel.clipRange = new Vector4(panel.clipRange.x, sSurveyShotMap[surveyNumber - 1].sSurveyQgameObject.transform.localPosition.y - setTitleNumber, panel.clipRange.z, panel.clipRange.w);

                        return;
                    }
                }
            }
        }
        // Vertical layout cursor; the new question is placed at setTitleNumber minus this value.
        float nowPos = 649f;
        if (Main.gGlobal.gameData.surveyData.surveyMenuQAList.ContainsKey(surveyNumber)) {
            // Only one question is visible at a time, so every built question is hidden before the
            // requested one is shown or built.
            foreach (KeyValuePair<uint, SecondClick> j in sSurveyShotMap) {
                j.Value.sSurveyQgameObject.gameObject.SetActive(false);
            }
            nowShot = surveyNumber;
            if (!sSurveyShotMap.ContainsKey(surveyNumber)) {
                SurveyUser su = Main.gGlobal.gameData.surveyData.surveyMenuQAList[surveyNumber];
                // A question is built only when its answer index, answer and question lists have
                // equal length. If they differ, it is skipped and no question is shown.
                if (su.surverUserAnswerIndex.Count == su.cSurverUserAnswerList.Count && su.surverUserAnswerIndex.Count == su.surveyListQ.Count) {
                    SecondClick ss = new SecondClick();
                    ss.surveyUserA = su;
                    ss.cboxSsurveyA = new List<UICheckbox>();
                    ss.cboxSsurveyA.Add(null);
                    ss.cfieldSsurveyA = new List<UIInput>();
                    ss.cfieldSsurveyA.Add(null);
					ss.sSurveyAlist = new List<SurveyA>();
					ss.sSurveyAlist.Add(null);
                    ss.sSurveyQgameObject = SurveyQ.InitMenu(SecondDrag, new Vector3(27f, setTitleNumber - nowPos, 766f));
                    ss.sSurveyQgameObject.ownDrag.target = SecondDrag.transform;
                    // SetInfo returns where the first answer starts, and each answer's SetInfo returns
                    // the height it adds below it.
                    float nowAPos = ss.sSurveyQgameObject.SetInfo(su, 0);
                    for (int i = 0; i < su.surverUserAnswerIndex.Count; i++) {
						ss.sSurveyAlist.Add(SurveyA.InitMenu(ss.sSurveyQgameObject.gameObject, new Vector3(991f, -nowAPos, 1205f)));
						ss.sSurveyAlist[i + 1].ownDrag.target = SecondDrag.transform;
						nowAPos += ss.sSurveyAlist[i + 1].SetInfo(su, i, ss.sSurveyQgameObject.transform);
                        ss.cboxSsurveyA.Add(ss.sSurveyAlist[i + 1].ClickCheck);
                        ss.cfieldSsurveyA.Add(ss.sSurveyAlist[i + 1].LongAnswerField);
                    }
                    // Worked example: if the answers add up to nowAPos 300, the result is 649 +
                    // 300 + 225 = 1174. That value is stored on the entry and reused when the
                    // question is shown again.
                    nowPos = nowPos + nowAPos + 225f;
                    ss.setTitleNumber = nowPos;
                    sSurveyShotMap.Add(su.surveyID, ss);
                }
            } else {
                // Already built, so its object is shown again and the stored offset is reused
                // instead of building a second copy.
                sSurveyShotMap[surveyNumber].sSurveyQgameObject.gameObject.SetActive(true);
                nowPos = sSurveyShotMap[surveyNumber].setTitleNumber;
            }

            buttonNext.onButtonClick = onClickNext;
            buttonPast.onButtonClick = onClickPast;

            // Submit is shown only on the last question; Next is shown either way.
            if (Main.gGlobal.gameData.surveyData.surveyMenuQAList.ContainsKey(surveyNumber + 1)) {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(false);

            } else {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(true);

            }

            // Resets the drag position and clip center for the question just shown, so it starts
            // scrolled to the top.
            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, setAnswerNumber, SecondDrag.transform.localPosition.z);

            UIPanel panel = SecondDrag.GetComponent<UIPanel>();
            panel.clipRange = new Vector4(panel.clipRange.x, 1497f, panel.clipRange.z, panel.clipRange.w);

        } else {
        }
    }

    /// <summary>
    /// Shows the back-navigation button row and asks setShot for the previous number. As with Next,
    /// the check runs on the entry one below the requested number.
    /// </summary>
    void onClickPast() {
        FirstHome.SetActive(false);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(true);
        setShot(nowShot - 1);
    }

    /// <summary>
    /// Opens the popup by playing the position tween forward and the alpha tween in reverse;
    /// hideMyObject plays both the other way.
    /// </summary>
    public void showMyObject() {
        tweenPosition.Play(true);
        tweenAlpha.Play(false);
    }

	public void hideMyObject() {
        tweenPosition.Play(false);
        tweenAlpha.Play(true);
    }

    void onClickCheck() {

    }

    /// <summary>
    /// Destroys every built question object and empties the map, so the next setShot builds each
    /// question again from the survey data.
    /// </summary>
    void createSurveyItemList() {
        if (sSurveyShotMap.Count > 0) {
            foreach (KeyValuePair<uint, SecondClick> j in sSurveyShotMap) {
				Destroy(j.Value.sSurveyQgameObject.gameObject);
            }
            sSurveyShotMap.Clear();
        }
    }
}
