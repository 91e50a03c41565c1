/*
 * Switches the survey UI from the home view to a scrollable page for one survey ID, refusing when
 * a minimum show ID is set or no survey data is loaded. If the previous page (ID - 1) is cached
 * and has interview type 1 or 3, it must have a checked answer first; otherwise the view scrolls
 * back to it. Pages are built lazily from the survey data map and cached in sSurveyShotMap, so
 * later visits only reactivate them. The next and submit buttons depend on whether ID + 1 exists.
 */
using UnityEngine;
using System.Collections.Generic;
using OutGameResponse;

public partial class PanelSurvey : MonoBehaviour
{    
    void ShowSurveyPage(uint ID)
    {
        // Any nonzero MinShowSurveyID, or an empty survey data map, shows the close message and
        // leaves the home view untouched.
        if (Main.gCurrent.sCurrentSurvey.MinShowSurveyID != 0 || Main.gGlobal.gData.SurveyData.sSurveyDataMap.Count == 0)
        {
            Main.ShowPopUpBox(Main.gGlobal.gData.Language.GetDialogLanguage("MSG_SURVEY_CLOSE"), 0);
            return;
        }
        FirstHome.SetActive(false);
        SecondDrag.SetActive(true);
        SecondButton.SetActive(true);
        
        if (sSurveyShotMap.ContainsKey(ID - 1))
        {
            // Both lists start with a null placeholder at index 0 and gain one entry per question,
            // so equal counts mean they line up index by index.
            if (sSurveyShotMap[ID - 1].sCheckBoxList.Count == sSurveyShotMap[ID - 1].sAnswerInputList.Count)
            {
                bool check = false;
                // Starting at 1 skips the placeholder; a single checked box anywhere on the
                // previous page is enough to pass.
                for (int i = 1; i < sSurveyShotMap[ID - 1].sCheckBoxList.Count; i++)
                {
                    if (sSurveyShotMap[ID - 1].sCheckBoxList[i] != null)
                    {
                        if (sSurveyShotMap[ID - 1].sAnswerInputList[i] != null)
                        {
                            if (sSurveyShotMap[ID - 1].sCheckBoxList[i].isChecked)
                            {
                                check = true;
                            }
                        }
                    }
                }
                if ((sSurveyShotMap[ID - 1].Info.InterviewType == 1 || sSurveyShotMap[ID - 1].Info.InterviewType == 3 )  )
                {
                    if (!check)
                    {
             
                            Main.ShowPopUpBox(Main.gGlobal.gData.Language.GetDialogLanguage("MSG_SURVEY_ANSWER_NULL"), 0);
                        // Scrolls and re-clips the drag panel so the previous page's menu is in
                        // view, then returns before anything is hidden or built.
                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, -sSurveyShotMap[ID - 1].g_Menu.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
                        UIPanel nPanel = SecondDrag.GetComponent<UIPanel>();
                        nPanel.clipRange = new Vector4(nPanel.clipRange.x, sSurveyShotMap[ID-1].g_Menu.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, nPanel.clipRange.z, nPanel.clipRange.w);
                        return;
                }
                }
            }
        }


        // Every cached page is hidden; only the requested one is shown again below.
        foreach (KeyValuePair<uint, PanelSurveyShotInfo> data in sSurveyShotMap)
        {
            data.Value.g_Menu.gameObject.SetActive(false);
        } 
      
        // localY is still 0 when a new page is built, so its menu sits at the first offset;
        // afterwards it holds the page height.
        float localY = 0.0f;
       
        if(Main.gGlobal.gData.SurveyData.sSurveyDataMap.ContainsKey(ID))
        {
            if (!sSurveyShotMap.ContainsKey(ID))
            {
                SurveyItem data = Main.gGlobal.gData.SurveyData.sSurveyDataMap[ID];
                // A page is built only when the Info, Question and Answer counts match; otherwise
                // nothing is cached and no page is shown.
                if (data.Info.Count == data.Question.Count && data.Info.Count == data.Answer.Count)
                {
                    PanelSurveyShotInfo sShotInfo = new PanelSurveyShotInfo();
                    sShotInfo.Info = data;
                    sShotInfo.sCheckBoxList = new List<UICheckbox>();
                    sShotInfo.sCheckBoxList.Add(null);
                    sShotInfo.sAnswerInputList = new List<UIInput>();
                    sShotInfo.sAnswerInputList.Add(null);
                    sShotInfo.Question = new List<SurveyA>();
                    sShotInfo.Question.Add(null);
					sShotInfo.g_Menu = SurveyQ.InitMenu(SecondDrag, new Vector3(0.0f, ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ-localY, -1.0f));
                    sShotInfo.g_Menu.ownDrag.target = SecondDrag.transform;
                    // HighIndex accumulates heights: with a header of 100 and questions of 80 and
                    // 60, the questions sit at -100 and -180, HighIndex ends at 240 and
                    // SurveyHight is 270.
                    float HighIndex = sShotInfo.g_Menu.SetInfo(data,0);
                    for (int i = 1; i < data.Info.Count; i++)
                    {
						sShotInfo.Question.Add(SurveyA.InitMenu(sShotInfo.g_Menu.gameObject, new Vector3(0.0f, -HighIndex, -1.0f)) as SurveyA);
                        sShotInfo.Question[i].ownDrag.target = SecondDrag.transform;
						HighIndex += sShotInfo.Question[i].SetInfo(data, i,sShotInfo.g_Menu.transform);
                        sShotInfo.sCheckBoxList.Add(sShotInfo.Question[i].ClickCheck);
                        sShotInfo.sAnswerInputList.Add(sShotInfo.Question[i].LongAnswerField);
                    } 
                    localY += HighIndex+30f;
                    sShotInfo.SurveyHight = localY;
                    // The cache key is data.SurveyID, while the lookup above uses ID.
                    sSurveyShotMap.Add( (uint)data.SurveyID, sShotInfo);
                }
            }
            else
            {
				sSurveyShotMap[ID].g_Menu.gameObject.SetActive ( true );
                localY = sSurveyShotMap[ID].SurveyHight;
            }
            buttonNext.onButtonClick =ButtomNext;
            buttonPast.onButtonClick = ButtomPast;
            // With no entry for ID + 1 this is the last page, so submit replaces next.
            if (Main.gGlobal.gData.SurveyData.sSurveyDataMap.ContainsKey(ID+1))
            {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(false);
            }
            else
            {
                buttonNext.gameObject.SetActive(false);
                buttonSubmit.gameObject.SetActive(true);
            }
            // Resets the scroll position and clip y to the top for the page now shown.
            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
            
            UIPanel panel = SecondDrag.GetComponent<UIPanel>();
            panel.clipRange = new Vector4(panel.clipRange.x, 0, panel.clipRange.z, panel.clipRange.w);
        }
       

    }
}
