/*
 * Runs a multi-page survey panel in which each page holds one question category, and
 * sSurveyShotMap caches each built page by ID. The page holds the question view plus parallel
 * lists of answer rows, checkboxes and input fields. secondShotAdd builds a page or reuses a
 * cached one, and it will not advance while the previous category lacks a checked answer.
 * FirstToSecondClick, deleteShot and submitClick all walk the same map. submitClick turns checked
 * options into three parallel lists for the server. When an answer is missing, both the advance
 * and the submit paths scroll SecondDrag to that question before returning.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class PanelSurvey : MonoBehaviour
{

    /// <summary>
    /// Shows the page for category secondShotID, first checking that the previous category (ID
    /// minus one) has an answer. For ID 0 the unsigned subtraction wraps to uint.MaxValue, so that
    /// check only runs if such a key exists.
    /// </summary>
    void secondShotAdd(uint secondShotID)
    {
        SurveyQprefa sp;

        // Stops with a popup if the user's highestTitleId is nonzero or the survey data holds no
        // categories.
        if (Main.ServerCore.mUserInfo.highestTitleId != 0 || Main.gGlobal.gData.readSurveyInfo.questCategoryInfos.Count == 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.gData.gLanguageCsv.get("Lv"), 1, null);
            return;
        }


        FirstHome.SetActive(true);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(true);

        
        // The loop starts at 0, but the null placeholder at index 0 fails the null test, so only
        // real options count as answers.
        if(sSurveyShotMap.ContainsKey(secondShotID - 1))
        {
        if(sSurveyShotMap[secondShotID-1].sCheckboxs.Count == sSurveyShotMap[secondShotID-1].sInputFields.Count)
        {
            bool check = false; 
            for (int i = 0; i < sSurveyShotMap[secondShotID-1].sCheckboxs.Count; i++)
            {
                if (sSurveyShotMap[secondShotID-1].sCheckboxs[i] != null && sSurveyShotMap[secondShotID - 1].sInputFields[i] != null && sSurveyShotMap[secondShotID - 1].sCheckboxs[i].isChecked)
                {
                    check = true;
                }
            }
            if (sSurveyShotMap[secondShotID - 1].sQuestQData.isRequired == 1 || sSurveyShotMap[secondShotID - 1].sQuestQData.isRequired == 0)
            {
                if (check == false)
                {
                    Main.ShowPopUpBox(Main.gGlobal.gData.gLanguageCsv.get("Honor_OATE"), 1, null);
                    // Scrolls the drag panel so the unanswered question comes into view. It
                    // subtracts the question's local y and adds the two offset fields, then
                    // re-centres the clip range on the same question.
                    SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -sSurveyShotMap[secondShotID - 1].sData.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);

                    UIPanel p = SecondDrag.GetComponent<UIPanel>();
                    p.clipRange = new Vector4(p.clipRange.x, sSurveyShotMap[secondShotID - 1].sData.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, p.clipRange.z, p.clipRange.w);

                    return;
                }
            }
        }
        }

        // All cached pages are hidden before the requested one is built or looked up.
        foreach (KeyValuePair<uint, SurveyQprefa> s in sSurveyShotMap)
        {
            s.Value.sData.gameObject.SetActive(false);
        }

        

        float shotY = 871;

        // If the requested ID is not a known category, the method ends with every page hidden and
        // the buttons left as they were.
        if (Main.gGlobal.gData.readSurveyInfo.questCategoryInfos.ContainsKey(secondShotID))
        {
            if (sSurveyShotMap.ContainsKey(secondShotID) == false)
            {
                SurveyQuestInfo sq = Main.gGlobal.gData.readSurveyInfo.questCategoryInfos[secondShotID];
                // The probability, quest and name lists must all have the same length. Otherwise
                // no page is built, and nothing is cached for this ID.
                if (sq.questCategoryProbability.Count == sq.questList.Count && sq.questCategoryProbability.Count == sq.questCategoryName.Count)
                {
                    // Each list gets a null at index 0, so option i lines up with
                    // questCategoryProbability[i]. That is why the option loop and submitClick
                    // both start at 1.
                    sp = new SurveyQprefa();
                    sp.sQuestQData = sq;
                    sp.sCheckboxs = new List<UICheckbox>();
                    sp.sCheckboxs.Add(null);
                    sp.sInputFields = new List<UIInput>();
                    sp.sInputFields.Add(null);
                    sp.sSurveys = new List<SurveyA>();
                    sp.sSurveys.Add(null);

                    sp.sData = SurveyQ.addQprefab(SecondDrag, new Vector3(545, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - shotY, 494));
                    sp.sData.ownDrag.target = SecondDrag.transform;
                    // SetInfo returns the height used so far. Each CreateCheckbox adds its row's
                    // height, so every new row is placed just below the one before.
                    float shotLX = sp.sData.SetInfo(sq, 1);

                    for (int i = 1; i < sq.questCategoryProbability.Count; i++)
                    {
                        sp.sSurveys.Add(SurveyA.addAprefab(sp.sData.gameObject, new Vector3(947, -shotLX, 1625)));
                        sp.sSurveys[i].ownDrag.target = SecondDrag.transform;
                        shotLX += sp.sSurveys[i].CreateCheckbox(sq, i, sp.sData.transform);

                        sp.sCheckboxs.Add(sp.sSurveys[i].ClickCheck);
                        sp.sInputFields.Add(sp.sSurveys[i].LongAnswerField);

                    }
                    // Example: SetInfo returns 100 and two rows add 50 each, so shotLX is 200 and
                    // shotY becomes 871 + 200 + 916 = 1987. That value is stored in sSurvery.
                    shotY += shotLX + 916;

                    sp.sSurvery = shotY;
                    // The page is keyed by the category's questId, not by secondShotID. Later
                    // lookups therefore find it only when the two are equal.
                    sSurveyShotMap.Add(sq.questId, sp);
                }

            }
            else
            {
                sSurveyShotMap[secondShotID].sData.gameObject.SetActive(false);
                // For a page that is already built, its stored sSurvery value is read back instead
                // of being recomputed.
                shotY = sSurveyShotMap[secondShotID].sSurvery;

            }

            buttonNext.onButtonClick = delegate { NextClick(); };
            buttonPast.onButtonClick = delegate { PreviousClick(); };
            // Next is shown either way; Submit only when no following category exists.
            if (Main.gGlobal.gData.readSurveyInfo.questCategoryInfos.ContainsKey(secondShotID + 1))
            {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(false);
            }
            else
            {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(true);
            }

            // Resets the scroll to the base offset and sets a fixed clip-range centre for a fresh
            // page.
            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
            UIPanel q = SecondDrag.GetComponent<UIPanel>();
            q.clipRange = new Vector4(q.clipRange.x, 1523, q.clipRange.z, q.clipRange.w);
        }
    }

    void Awake()
    {
    }

    /// <summary>
    /// Destroys every cached page and empties the map, but only when it holds more than one entry.
    /// A single cached page is left in place.
    /// </summary>
    void deleteShot()
    {
        if (sSurveyShotMap.Count > 1)
        {
            foreach (KeyValuePair<uint, SurveyQprefa> s in sSurveyShotMap)
            {
                UnityEngine.Object.Destroy(s.Value.sData.gameObject);
            }
            sSurveyShotMap.Clear();
        }
    }



    /// <summary>
    /// Shows every cached page and then hides the given one. If that ID was never built, the three
    /// screen containers are hidden instead.
    /// </summary>
    void FirstToSecondClick(uint secondShotID)
    {

        foreach (KeyValuePair<uint, SurveyQprefa> s in sSurveyShotMap)
        {
            s.Value.sData.gameObject.SetActive(true);
        }

        if (sSurveyShotMap.ContainsKey(secondShotID))
        {
            sSurveyShotMap[secondShotID].sData.gameObject.SetActive(false);
            buttonNext.onButtonClick = delegate { NextClick(); };
            buttonPast.onButtonClick = delegate { PreviousClick(); };
            buttonNext.gameObject.SetActive(true);
            buttonSubmit.gameObject.SetActive(true);

            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
            UIPanel panel = SecondDrag.GetComponent<UIPanel>();
            
            panel.clipRange = new Vector4(panel.clipRange.x, 627, panel.clipRange.z, panel.clipRange.w);

        }
        else
        {
            FirstHome.SetActive(false);
            SecondDrag.SetActive(false);
            SecondButton.SetActive(false);
        }
    }


    /// <summary>
    /// Fills the first-screen labels and the reward icon from the language table and wires the
    /// start and submit buttons. It then leaves only SecondDrag visible.
    /// </summary>
    void resetData()
    {
        labelHeader.text = Main.gGlobal.gData.gLanguageCsv.get("MSG_PARTNER_FORCE_TITLE");
        labelInfo.text = Main.gGlobal.gData.gLanguageCsv.get("button_B_blue");
        labelReward.text = Main.gGlobal.gData.gLanguageCsv.get("Quest_Level");
        Main.gImgManager.AddDragIconImage(ImageManager.imagePathOnlineItem, Main.gGlobal.gData.gLanguageCsv.get("MSG_COUNTRYWAR_FORMATION_CHANGE_GUARD_MEMBER") + "RTP_CardListReward", iconTextureA);

        buttonStart.onButtonClick = StartClick;
        buttonSubmit.onButtonClick = delegate { submitClick(); };

        FirstHome.SetActive(false);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(false);
    }

    void submitClick()
    {
        Debug.Log(">");
        List<uint> sAnswerIndex = new List<uint>();
        List<ushort> sQType = new List<ushort>();
        List<string> sLongAnswer = new List<string>();

        // Each checked option adds one entry at the same position in all three lists: its
        // probability value, the category's questId and its input text. A category with two
        // checked options adds two entries.
        foreach (KeyValuePair<uint, SurveyQprefa> sQSurvey in sSurveyShotMap)
        {
            if (sQSurvey.Value.sCheckboxs.Count == sQSurvey.Value.sInputFields.Count)
            {
                bool noCheck = true;

                // Index 0 is the null placeholder, so it is skipped.
                for (int i = 1; i < sQSurvey.Value.sCheckboxs.Count; i++)
                {
                    if (sQSurvey.Value.sCheckboxs[i] != null && sQSurvey.Value.sInputFields[i] != null && sQSurvey.Value.sCheckboxs[i].isChecked)
                    {
                        sAnswerIndex.Add(sQSurvey.Value.sQuestQData.questCategoryProbability[i]);
                        sQType.Add(sQSurvey.Value.sQuestQData.questId);
                        sLongAnswer.Add(sQSurvey.Value.sInputFields[i].text);
                        noCheck = false;
                    }
                }
                // Categories whose isRequired is 1 or 5 need at least one checked option.
                // Otherwise the whole submit stops at the first such category and scrolls to it.
                if (sQSurvey.Value.sQuestQData.isRequired == 1 || sQSurvey.Value.sQuestQData.isRequired == 5)
                {
                    if (noCheck == true)
                    {
                        Main.ShowPopUpBox(Main.gGlobal.gData.gLanguageCsv.get("MSG_ASSET_BUNDLE_LOCATION_2"), 0, null);

                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -sQSurvey.Value.sData.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);

                        UIPanel p = SecondDrag.GetComponent<UIPanel>();
                        p.clipRange = new Vector4(p.clipRange.x, sQSurvey.Value.sData.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, p.clipRange.z, p.clipRange.w);

                        return;
                    }
                }
            }
            else
            {
                // If a category's checkbox and input lists differ in length, the submit ends with
                // no popup and nothing is sent.
                return;
            }
        }

        // The waiting panel is shown before the send, and the panel is hidden right after the
        // request is issued.
        Main.ShowWaitingPanel(7, string.Empty);
        Main.ServerCore.sendSurveyQ(sAnswerIndex, sQType, sLongAnswer);

        hideScript.HidePanel();
    }


    /// <summary>
    /// Plays the position tween forward and the alpha tween in reverse.
    /// </summary>
    public void setObjShow()
    {
        tweenPosition.Play(true);
        tweenAlpha.Play(false);
    }

}
