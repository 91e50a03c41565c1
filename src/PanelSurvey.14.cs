/*
 * Builds a survey panel from the keyed survey entries on Main.gGlobal and pages through it,
 * caching each built page in sSurveyShotMap. initPage moves forward. It first checks the page
 * being left: if that page has a questionType 1 entry and no ticked box, it shows a popup and
 * stays put. Otherwise it hides every cached page, then either builds the requested page under
 * SecondDrag or reactivates its cached copy, and rewires the next and back buttons to neighbouring
 * keys. initPastPage and the other next-page handler only show pages already in the map, and they
 * hide the panel areas when the key is absent. initAllPages instead builds every valid entry in
 * one pass, stacked down the scroll area.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class PanelSurvey :  MonoBehaviour {

    /**
     * showPageLock : 鎖目前顯示頁面
     * */
    void initPage(uint showPageLock) {
        // showPageLock is the key of the page to show, and showPageLock - 1 is the page being
        // left. With showPageLock 0 that subtraction wraps to uint.MaxValue in the default
        // unchecked context.
        Boolean isEmpty;
        int i;
        UIPanel iPanel;
        float height;
        // Filled only when the requested page has not been built yet, and then cached for that
        // key.
        PanelSurveyShotInformation tDictionary = new PanelSurveyShotInformation();
        float writeSpace;
        UIPanel tPanel;
        // 先判斷該注滿了嗎?沒滿直接關閉，檢查是否有問卷來開啟prefab
        if (Main.gPlayer.ʋʊʌʌʊʋʍʋʌʊʌʌʊʋʊʊʍʊʋʊʍʌʊ != 0u || Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ.Count == 0) {
            // Stops before touching any layout when the player's ʋʊʌʌʊʋʍʋʌʊʌʌʊʋʊʊʍʊʋʊʍʌʊ value is
            // nonzero or there are no survey entries at all.
            Main.ʌʊʋʋʋʍʊʊʋʊʊʍʌʍʌʍʍʊʍʊʋʍʊ(Main.gGlobal.texts.ʊʍʋʊʍʌʌʍʊʋʍʋʋʊʌʊʌʊʋʋʌʊʊ("Battle_unit_Frame (2)"), 0);
            return;
        }
        // 確定要來打了,把排版還原成最一開始來訂
        FirstHome.SetActive(true);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(true);
        
        // 最後一張來判定該不該開
        // 情況a.不隨機==後面無問卷
        //     b.不隨機==後面有問卷
        //     c.隨機==最後一張
        //     d.選擇題
        if (sSurveyShotMap.ContainsKey(showPageLock - 1) == true) {
            // a&b
            if(sSurveyShotMap[showPageLock-1].checkBoxFrom.Count== sSurveyShotMap[showPageLock-1].surveyBox.Count) {
                // The page counts as unanswered until some checkbox from index 1 on is checked.
                // Index 0 is the null placeholder, and pairs with a null checkbox or null input
                // are ignored.
                isEmpty = true;
                for (i = 1; i < sSurveyShotMap[showPageLock-1].checkBoxFrom.Count; i++) {
                    if(sSurveyShotMap[showPageLock-1].checkBoxFrom[i]!=null&&
                        sSurveyShotMap[showPageLock-1].surveyBox[i] != null) {
                        if (sSurveyShotMap[showPageLock-1].checkBoxFrom[i].isChecked == true) {
                            isEmpty = false;
                        }
                    }
                }
                // Only questionType 1 enforces the check. An unanswered page keeps the user on the
                // previous page, which is still visible because nothing has been hidden yet.
                if(sSurveyShotMap[showPageLock-1].surveyData.questionType==1|| sSurveyShotMap[showPageLock - 1].surveyData.questionType == 1) {
                    if (isEmpty == true) {
                        Main.ShowPopUpBox(Main.gGlobal.texts.GetText("Quest_Reward_id"), 0);
                        // Scrolls SecondDrag to the negated y of the previous page's SurveyFirst
                        // plus the two class offsets, and moves the clip centre to that page's y
                        // minus the first offset.
                        SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x,
                        -sSurveyShotMap[showPageLock - 1].SurveyFirst.transform.localPosition.y + ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ + ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ,
                        SecondDrag.transform.localPosition.z);
                        //swipe window
                        iPanel = SecondDrag.GetComponent<UIPanel>();
                        iPanel.clipRange = new Vector4(iPanel.clipRange.x, sSurveyShotMap[showPageLock - 1].SurveyFirst.transform.localPosition.y - ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ, iPanel.clipRange.z, iPanel.clipRange.w);
                        return;
                    }
                }
            }
        }
        // Every cached page is hidden, and only the requested one is reactivated or created below.
        foreach (KeyValuePair<uint, PanelSurveyShotInformation> kvp in sSurveyShotMap) {
            kvp.Value.SurveyFirst.gameObject.SetActive(false);
        }
        
        // Starting offset: a new page's SurveyFirst is placed at ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ minus
        // this value.
        height = 917;
        if (Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ.ContainsKey(showPageLock) == true) {
            if (sSurveyShotMap.ContainsKey(showPageLock) ==false) {
                var gInfo = Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ[showPageLock];
                
                // avoid empty
                if (gInfo.ʋʊʋʊʍʍʊʍʋʍʌʊʊʋʋʍʊʊʍʊʌʊʋ.Count == gInfo.ʋʌʍʋʍʍʍʋʌʍʌʌʌʊʊʋʋʊʋʍʊʊʍ.Count && gInfo.ʋʊʋʊʍʍʊʍʋʍʌʊʊʋʋʍʊʊʍʊʌʊʋ.Count == gInfo.ʌʌʌʍʋʌʌʌʋʌʌʊʍʊʋʋʍʋʌʌʍʍʍ.Count) {
                    // The page is built only when the entry's three per-question lists have equal
                    // counts, so index i is valid in each. Otherwise nothing is cached and no page
                    // appears.
                    tDictionary.surveyData = gInfo;
                    tDictionary.checkBoxFrom = new List<UICheckbox>();
                    //方便for loop重算問卷的. 都要+1
                    tDictionary.checkBoxFrom.Add(null);
                    tDictionary.surveyBox = new List<UIInput>();
                    tDictionary.surveyBox.Add(null);
                    tDictionary.surveySurvey = new List<SurveyA>();
                    tDictionary.surveySurvey.Add(null);

                    tDictionary.SurveyFirst = SurveyQ.ʍʌʌʍʍʊʌʋʌʊʋʍʍʋʊʋʋʊʌʍʍʋʋ(SecondDrag, new Vector3(420, this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - height, 1403));
                    tDictionary.SurveyFirst.ownDrag.target = SecondDrag.transform;
                    // 套所有問卷要實心寫在這裡才對
                    writeSpace = tDictionary.SurveyFirst.ʌʊʌʋʊʋʊʌʋʊʍʋʊʍʌʌʌʌʌʌʌʍʌ(gInfo, 0);
                    for (i = 0; i < gInfo.ʋʊʋʊʍʍʊʍʋʍʌʊʊʋʋʍʊʊʍʊʌʊʋ.Count; i++) {
                        tDictionary.surveySurvey.Add(SurveyA.ʊʌʌʊʍʍʍʍʍʋʍʌʋʍʊʋʊʍʋʊʊʋʌ(tDictionary.SurveyFirst.gameObject, new Vector3(117, -writeSpace, 130 + 325)));
                        tDictionary.surveySurvey[i + 1].ownDrag.target = SecondDrag.transform;
                        writeSpace += tDictionary.surveySurvey[i + 1].ʋʋʌʌʍʊʌʌʍʊʊʍʍʌʊʊʍʍʋʍʋʊʊ (gInfo, i, tDictionary.SurveyFirst.transform);
                        tDictionary.checkBoxFrom.Add(tDictionary.surveySurvey[i + 1].ClickCheck);
                        tDictionary.surveyBox.Add(tDictionary.surveySurvey[i + 1].LongAnswerField);
                    }
                    // lockHeight lets a revisit skip rebuilding; writeSpace 450 gives 917 + 450 +
                    // 1865 = 3232.
                    height += writeSpace + 1865;
                    tDictionary.lockHeight = height;
                    // Cached under the entry's own ʊʊʍʍʍʌʌʍʊʌʋʍʋʌʍʌʋʍʊʊʊʊʊ value rather than
                    // showPageLock, so a revisit finds it only when the two match.
                    sSurveyShotMap.Add((uint)gInfo.ʊʊʍʍʍʌʌʍʊʌʋʍʋʌʍʌʋʍʊʊʊʊʊ, tDictionary);
                }
            } else {
                // Already built: the cached objects are reused and its stored height restored.
                sSurveyShotMap[showPageLock].SurveyFirst.gameObject.SetActive(true);
                height = sSurveyShotMap[showPageLock].lockHeight;
            }
            // 初始化按鈕內容
            buttonNext.onButtonClick = delegate {
                // The handler captures this page's key, so the next press checks this page through
                // showPageLock - 1 in the recursive call.
                initPage(showPageLock + 1);
            };
            buttonPast.onButtonClick = delegate {
                initPastPage(showPageLock - 1);
            };
            // Next appears only when an entry with the following key exists, while submit is shown
            // either way.
            if (Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ.ContainsKey(showPageLock+1) == true) {
                buttonNext.gameObject.SetActive(true);
                buttonSubmit.gameObject.SetActive(true);
            } else {
                buttonNext.gameObject.SetActive(false);
                buttonSubmit.gameObject.SetActive(true);
            }
            // Returns the scroll to its top offset and sets a fixed clip centre for the page now
            // shown.
            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x,
                        ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ,
                        SecondDrag.transform.localPosition.z);
            tPanel = SecondDrag.GetComponent<UIPanel>();
            tPanel.clipRange = new Vector4(tPanel.clipRange.x, 1162, tPanel.clipRange.z, tPanel.clipRange.w);
        }
    }
    
    // 看下一頁前的處理
    private void initPage_20180710(uint showPageLock) {
        // Shows only an already cached page and never builds one; its next button carries its own
        // answer check.
        UIPanel tPanel;
        
        // 隱藏原先的表單
        foreach (KeyValuePair<uint, PanelSurveyShotInformation> kvp in sSurveyShotMap) {
            kvp.Value.SurveyFirst.gameObject.SetActive(false);
        }
        if (sSurveyShotMap.ContainsKey(showPageLock) == true) {
            sSurveyShotMap[showPageLock].SurveyFirst.gameObject.SetActive(true);
            // 套按鍵
            buttonNext.onButtonClick = delegate {
                // A page whose first question block has questionType 1, in an entry with
                // randomFlag 1, advances without checking answers.
                if (sSurveyShotMap[showPageLock].surveySurvey.Count > 1 && sSurveyShotMap[showPageLock].surveySurvey[1] != null) {
                    if (sSurveyShotMap[showPageLock].surveySurvey[1].questionData.questionType == 1 && sSurveyShotMap[showPageLock].surveyData.randomFlag == 1) {
                        initPage(showPageLock + 1);
                        return;
                    }
                }
                // Otherwise at least one checkbox from index 1 on must be checked. With only the
                // placeholder the loop does not run, and the popup is shown.
                bool isEmpty = true;
                for (var i = 1; i < sSurveyShotMap[showPageLock].checkBoxFrom.Count; i++) {
                    if (sSurveyShotMap[showPageLock].checkBoxFrom[i].isChecked == true) {
                        isEmpty = false;
                    } // empty is still true;
                }
                if (isEmpty == false) {
                    initPage(showPageLock + 1);
                } else {
                    Main.ShowPopUpBox( Main.gGlobal.texts.GetText("Quest_Reward_id"), 0);
                }
            };
            buttonPast.onButtonClick = delegate {
                initPastPage(showPageLock + -1);
            };
            buttonNext.gameObject.SetActive(true);
            buttonSubmit.gameObject.SetActive(true);
            // 位置導回原點
            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
            // winslide
            tPanel = SecondDrag.GetComponent<UIPanel>();
            tPanel.clipRange = new Vector4(tPanel.clipRange.x, 1732, tPanel.clipRange.z, tPanel.clipRange.w);
        }
        else {
            // No cached page for the key: the header and scroll areas are hidden and only
            // SecondButton stays visible.
            FirstHome.SetActive(false);
            SecondDrag.SetActive(false);

            SecondButton.SetActive(true);
        }
    }

    private void setupAwardItem() {
    }

    // 看上一頁前的處理
    private void initPastPage(uint showPageLock) {
        // Back navigation shows cached pages without any answer check, but rewires next to
        // initPage, so moving forward again runs that check.
        UIPanel tPanel;
        foreach (KeyValuePair<uint, PanelSurveyShotInformation> kvp in sSurveyShotMap) {
            kvp.Value.SurveyFirst.gameObject.SetActive(false);
        }
        if (sSurveyShotMap.ContainsKey(showPageLock) == true) {
            sSurveyShotMap[showPageLock].SurveyFirst.gameObject.SetActive(true);
            buttonNext.onButtonClick = delegate {
                initPage(showPageLock + 1);
            };
            buttonPast.onButtonClick = delegate {
                initPastPage(showPageLock + -1);
            };
            buttonNext.gameObject.SetActive(true);
            buttonSubmit.gameObject.SetActive(true);
            // 位置導回原點
            SecondDrag.transform.localPosition = new Vector3(SecondDrag.transform.localPosition.x, ʍʊʌʊʌʌʊʌʋʋʍʋʍʍʋʊʌʌʍʌʍʍʋ, SecondDrag.transform.localPosition.z);
            // winslide
            tPanel = SecondDrag.GetComponent<UIPanel>();
            // Uses its own fixed clip centre, unlike the two forward paths.
            tPanel.clipRange = new Vector4(tPanel.clipRange.x, 89, tPanel.clipRange.z, tPanel.clipRange.w);
        }
        else {
            FirstHome.SetActive(false);
            SecondDrag.SetActive(false);
            
            SecondButton.SetActive(true);
        }
    }

    // 一次建立全部問卷
    private void initAllPages() {
        // Builds every entry at once instead of page by page, after hiding all three panel areas.
        float height;
        float writeSpace;
        int i;
        PanelSurveyShotInformation tDictionary;
        if (Main.gPlayer.ʋʊʌʌʊʋʍʋʌʊʌʌʊʋʊʊʍʊʋʊʍʌʊ != 0u || Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ.Count == 0) {
            // Same guard as initPage, with a different popup text.
            Main.ShowPopUpBox(Main.gGlobal.texts.GetText("MSG_POPUP_CONFIRM_BUTTON"), 0);
            return;
        }
        FirstHome.SetActive(false);
        SecondDrag.SetActive(false);
        SecondButton.SetActive(false);
        // Each built entry adds writeSpace + 9. Entries with writeSpace 400 and 300 sit at
        // ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ minus 915 and minus 1324, leaving height 1633.
        height = 915;
        tDictionary = new PanelSurveyShotInformation();
        foreach (var kvp in Main.gGlobal.ʋʌʍʍʊʍʌʋʋʊʍʍʍʋʍʌʌʋʊʌʊʌʋ.ʍʍʊʊʍʋʌʌʍʊʊʍʋʌʌʋʌʋʊʋʌʍʍ) {
            // avoid empty
            if (kvp.Value.ʋʊʋʊʍʍʊʍʋʍʌʊʊʋʋʍʊʊʍʊʌʊʋ.Count == kvp.Value.ʋʌʍʋʍʍʍʋʌʍʌʌʌʊʊʋʋʊʋʍʊʊʍ.Count && kvp.Value.ʋʊʋʊʍʍʊʍʋʍʌʊʊʋʋʍʊʊʍʊʌʊʋ.Count == kvp.Value.ʌʌʌʍʋʌʌʌʋʌʌʊʍʊʋʋʍʋʌʌʍʍʍ.Count) {
                tDictionary.surveyData = kvp.Value;
                tDictionary.checkBoxFrom = new List<UICheckbox>();
                tDictionary.checkBoxFrom.Add(null);
                tDictionary.surveyBox = new List<UIInput>();
                tDictionary.surveyBox.Add(null);
                tDictionary.surveySurvey = new List<SurveyA>();
                tDictionary.surveySurvey.Add(null);

                tDictionary.SurveyFirst = SurveyQ.InitMenu(SecondDrag, new Vector3(60, this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - height, 1634));
                tDictionary.SurveyFirst.ownDrag.target = SecondDrag.transform;
                // Here the header is called with 1 and question blocks start at index 1, so
                // surveySurvey[i] lines up with question i without the i + 1 shift used in
                // initPage.
                writeSpace = tDictionary.SurveyFirst.ʌʊʌʋʊʋʊʌʋʊʍʋʊʍʌʌʌʌʌʌʌʍʌ(kvp.Value, 1);
                for (i = 1; i < kvp.Value.ʋʊʋʊʍʍʊʍʋʍʌʊʊʋʋʍʊʊʍʊʌʊʋ.Count; i++) {
                    tDictionary.surveySurvey.Add(SurveyA.ʋʊʍʌʍʌʌʊʌʊʊʋʋʌʊʊʋʌʋʊʍʋʌ(tDictionary.SurveyFirst.gameObject, new Vector3(355, -writeSpace, 1770)));
                    tDictionary.surveySurvey[i].ownDrag.target = SecondDrag.transform;
                    writeSpace += tDictionary.surveySurvey[i].ʊʍʌʌʍʌʋʌʍʍʊʋʍʌʍʌʍʋʌʊʌʊʍ(kvp.Value, i, tDictionary.SurveyFirst.transform);
                    tDictionary.checkBoxFrom.Add(tDictionary.surveySurvey[i].ClickCheck);
                    tDictionary.surveyBox.Add(tDictionary.surveySurvey[i].LongAnswerField);
                }
                height += writeSpace + 9;
                tDictionary.lockHeight = height;
                sSurveyShotMap.Add((uint)kvp.Value.ʊʊʍʍʍʌʌʍʊʌʋʍʋʌʍʌʋʍʊʊʊʊʊ, tDictionary);
            }
        }
        // The submit button goes below the last entry, at ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ minus the total
        // height minus ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ; with height 1633 that is 1633 plus that offset
        // below the base.
        buttonSubmit.transform.localPosition = new Vector3(846, this.ʌʋʌʌʊʍʌʊʌʍʍʊʍʍʌʌʍʋʍʌʊʌʍ - height - this.ʍʍʌʌʊʍʍʍʌʋʌʍʌʋʊʍʋʌʌʋʊʌʋ, 1284);
    }

}
