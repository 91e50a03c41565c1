/*
 * Works out which card a press-and-release on the card grid landed on, then runs the action that
 * menuType selects. UpClickCard and DownClickCard first drop the gesture if the pointer ended too
 * far from pressStartPosition. They then scan gridObject's descendants for cards that have a
 * BoxCollider and hit-test the pointer against a screen rectangle built around each collider. On
 * the first hit, menuType chooses the action. It is either a direct ClickCard or SelectCard call,
 * or a selectCardPanel setup driven by the main card of firstCardDetailPanel or
 * Collect_DetialPanel.
 */
using UnityEngine;

public partial class SelectCardDrag : MonoBehaviour
{
    //menuType: 0 == 视听  1==合成  2==强化  3==收藏合成
    void UpClickCard()
    {
        // Input.mousePosition is in screen pixels, the same space pressStartPosition is compared
        // in here.
        Vector2 posA = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        // For example, a press at (0,0) and a release at (3,4) give a distance of 5; any distance
        // above 1108 ends the method with no card handled.
        float distance = (posA - pressStartPosition).magnitude;
        if (distance > 1108)
        {
            return;
        }

        // GetComponentsInChildren returns gridObject's own transform first, followed by every
        // nested descendant in hierarchy order. The index i used below is therefore a position in
        // this whole array, not a count of cards.
        Transform[] cardArray = gridObject.GetComponentsInChildren<Transform>();

        // Starting at 1 skips gridObject's own transform.
        for (int i = 1; i < cardArray.Length; i++ )
        {
            // Children that carry none of the three card components, such as labels or sprites
            // inside a card, are passed over. They still occupy an index.
            Transform card = cardArray[i];

            //只给单位设置按钮等级
            if (card.gameObject.GetComponent<SingleCard>() == null &&
                card.gameObject.GetComponent<FunctionCard>() == null &&
                card.gameObject.GetComponent<SacriCard>() == null)
            {
                continue;
            }

            // A card without a BoxCollider can never be hit.
            BoxCollider objcollider = card.GetComponent<BoxCollider>();

            if (objcollider != null)
            {
                Vector3 v = objcollider.bounds.center;//物体的世界座标，是不变的。        
                v = UICamera.currentCamera.WorldToScreenPoint(v);//将物体的世界座标转化为屏幕座标,其值般会随场景左，下，后移动而变大，右，上，前移动而减小。      
                // sx and sy become the width and height of the hit rectangle, and they are the
                // same for every card.
                float sx = ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
                float sy = ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;

                // The rectangle's corner sits only slightly below and left of the collider centre.
                // For example, with sx = 200 and v.x = 500 the box spans x from about 499.85 to
                // 699.85, so it lies almost entirely toward larger x and y.
                Rect guiTest = new Rect(v.x - sx / 1291f, v.y - sy / 979f, sx, sy);//生成一个屏幕矩形范围。      
                // WorldToScreenPoint and Input.mousePosition both use a bottom-left screen origin,
                // so the rectangle and the pointer can be compared directly.
                if (guiTest.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))//刷新是否会触发     
                {
                    //点击在哪个面板上
                    if (menuType == 0)
                    {
                        // Passes the transform-array index, which counts non-card descendants as
                        // well.
                        Main.gUIManager.selectCardPanel.ClickCard(i);
                    }
                    else if (menuType == 1)
                    {
                        // These defaults survive only when the main card has neither partnerInfo
                        // nor ItemInfo.
                        uint partner_index = 0;
                        bool isshow = true;
                        uint unique_id = 0;

                        SHOW_TYPE show_type = SHOW_TYPE.SHOW_TYPE_ITEM_ALL;
                        ITEM_STATUS item_status = ITEM_STATUS.ITEM_SPEC;

                        if (Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo != null)
                        {
                            show_type = SHOW_TYPE.SHOW_TYPE_ITEM_ALL;

                            // partnerInfo is checked first, so a main card that has both partner
                            // and item data is treated as a partner.
                            partner_index = Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.partner_index;
                            unique_id = Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.partner_index;
                            // When the owner uid equals mainMngPartner's uid, isshow is cleared,
                            // which sends the flow to SetupCardList below.
                            if (Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.owner_uid == Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.mainMngPartner.uid)
                            {
                                isshow = false;
                            }
                        }
                        else if (Main.gUIManager.firstCardDetailPanel.mainCard.ItemInfo != null)
                        {
                            //第二个界面的道具属性判断现在有所不同
                            ORG_ITEM orgitem = Main.gGlobal.gameDB.itemDB.getORGItemWrap(Main.gUIManager.firstCardDetailPanel.mainCard.ItemInfo.base_item_id);

                            // Affection types 1 and 4 give ITEM_ATK and type 0 gives ITEM_ATK_DEF.
                            // Any type matching none of the tests, for example 2, ends as
                            // ITEM_NONE.
                            if (orgitem.item_affection_type == 1 || orgitem.item_affection_type == 4)
                            {
                                item_status = ITEM_STATUS.ITEM_ATK;
                            }
                            else if (orgitem.item_affection_type == 0)
                            {
                                item_status = ITEM_STATUS.ITEM_ATK_DEF;
                            }
                            else if (orgitem.item_affection_type == 0)
                            {
                                item_status = ITEM_STATUS.ITEM_DEF;
                            }
                            else
                            {
                                item_status = ITEM_STATUS.ITEM_NONE;
                            }
                            // An item main card switches show_type to SHOW_TYPE_ALL and leaves
                            // unique_id at 0.
                            show_type = SHOW_TYPE.SHOW_TYPE_ALL;

                            partner_index = Main.gUIManager.firstCardDetailPanel.mainCard.ItemInfo.partner_index;
                        }

                        // preUIPanel is assigned before the current UI is hidden and before the
                        // selection panel is set up.
                        Main.gUIManager.selectCardPanel.preUIPanel = Main.gUIManager.secondCardDetailPanel; //从合体panel过来的
                        Main.gUIManager.HideUI(Main.gUIManager.UIorder_page_num);

                        // Needs both isshow and a partner main card. An item card, a missing main
                        // card, or a cleared isshow all take the SetupCardList path.
                        if (isshow && Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo != null)
                        {
                            Main.gUIManager.selectCardPanel.showCardPanel(false, partner_index,
                                Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.posIndex,
                                2,
                                SELECTCARD_FROM_STATUS.INTENSIFY, show_type, item_status, GameGlobal.TOURNAMENT_TYPE.TOURNAMENT,
                                unique_id);
                        }
                        else
                        {
                            Main.gUIManager.selectCardPanel.SetupCardList(false, partner_index, 1,
                            CardPanelBase.PanelOrderPage.SecondPanel,
                            SELECTCARD_FROM_STATUS.INTENSIFY, show_type, item_status, GameGlobal.TOURNAMENT_TYPE.TOURNAMENT,
                            unique_id);

                        }
                        // The final show_type, after any branch changes, is passed as an int.
                        Main.gUIManager.selectCardPanel.RefreshMenu((int)show_type);

                        if (!Main.gGameState.doingTutorial)
                        {
                            Main.gUIManager.gTutorialUI.NextTutorial();
                        }

                    }
                    else if (menuType == 2)
                    {//从强化点过去的
                        // Handles the collection detail panel's main card rather than
                        // firstCardDetailPanel.
                        uint partner_index = 0;
                        bool isshow = true;
                        uint unique_id = 0;

                        SHOW_TYPE show_type = SHOW_TYPE.SHOW_TYPE_ITEM_NOWAR;
                        ITEM_STATUS item_status = ITEM_STATUS.ITEM_ATK;

                         if (Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo != null)
                         {
                             partner_index = Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.partner_index;
                             unique_id = Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.partner_index;

                             // isshow already starts true and nothing in this branch sets it
                             // false.
                             if (Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.owner_uid == Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.partner_uid)
                             {
                                 isshow = true;
                             }
                         }

                         Main.gUIManager.selectCardPanel.preUIPanel = Main.gUIManager.favoriteM2Panel;
                         Main.gUIManager.HidePreUI(Main.gUIManager.UIorder_page_num);
                         // Because isshow stays true, this choice rests only on whether
                         // partnerInfo exists.
                         if (isshow && Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo != null)
                         {
                             Main.gUIManager.selectCardPanel.showCardPanel(false, partner_index,
                                 Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.posIndex, 8,
                                 SELECTCARD_FROM_STATUS.FORMATION, show_type, item_status, GameGlobal.TOURNAMENT_TYPE.TOURNAMENT,
                                 unique_id);
                         }
                         else
                         {
                             // A missing partner is sent as FORMATION_EMPTY with the NORMAL
                             // tournament type, unlike the TOURNAMENT type used just above.
                             Main.gUIManager.selectCardPanel.showCardPanel(false, partner_index, 1, 
                                CardPanelBase.PanelOrderPage.SecondPanel,
                                SELECTCARD_FROM_STATUS.FORMATION_EMPTY, show_type, item_status, GameGlobal.TOURNAMENT_TYPE.NORMAL,
                                unique_id);
                         }
                        Main.gUIManager.selectCardPanel.RefreshMenu((int)show_type);

                        if (!Main.gGameState.doingTutorial)
                        {
                            Main.gUIManager.gTutorialUI.TutorialFormationSelectCardClickBtn();
                        }
                    }

                    // Only the first card hit in hierarchy order is handled. This holds even when
                    // menuType matches none of the branches.
                    break;
                }
            }
        }
    }
    void DownClickCard()
    {
        Vector2 posA = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        float distance = (posA - pressStartPosition).magnitude;
        // Same pointer-travel test as UpClickCard, with a limit of 1001 instead of 1108.
        if (distance > 1001)
        {
            return;
        }

        Transform[] cardArray = gridObject.GetComponentsInChildren<Transform>();

        // Starting at 0 lets gridObject's own transform reach the component filter, which skips it
        // unless it carries a card component.
        for (int i = 0; i < cardArray.Length; i++ )
        {
            Transform card = cardArray[i];

            //只给单位设置按钮等级
            if (card.gameObject.GetComponent<SingleCard>() == null &&
                card.gameObject.GetComponent<FunctionCard>() == null &&
                card.gameObject.GetComponent<SacriCard>() == null)
            {
                continue;
            }

            BoxCollider objcollider = card.GetComponent<BoxCollider>();

            if (objcollider != null)
            {
                Vector3 v = objcollider.bounds.center;//物体的世界座标，是不变的。        
                v = UICamera.currentCamera.WorldToScreenPoint(v);//将物体的世界座标转化为屏幕座标,其值般会随场景左，下，后移动而变大，右，上，前移动而减小。      
                float sx = ʌʍʌʍʍʋʌʋʍʍʋʍʍʌʌʊʊʌʌʍʋʋʊ;
                float sy = ʍʊʋʋʌʋʊʌʊʌʋʊʊʊʋʋʋʍʍʋʍʋʍ;

                // Uses different divisors from UpClickCard, so the same press can fall inside one
                // rectangle and outside the other near the edges.
                Rect guiTest = new Rect(v.x - sx / 1467f, v.y - sy / 1733f, sx, sy);//生成一个屏幕矩形范围。      
                if (guiTest.Contains(new Vector2(Input.mousePosition.x, Input.mousePosition.y)))//刷新是否会触发     
                {
                    //点击在哪个面板上
                    if (menuType == 0)
                    {
                        // SelectCard receives the same kind of transform-array index that
                        // ClickCard gets on release.
                        Main.gUIManager.selectCardPanel.SelectCard(i);
                    }
                    else if (menuType == 1)
                    {
                        // With no main card, these defaults apply: partner index 1, SHOW_TYPE_ALL
                        // and ITEM_ATK_DEF.
                        uint partner_index = 1;
                        bool isshow = true;

                        SHOW_TYPE show_type = SHOW_TYPE.SHOW_TYPE_ALL;
                        ITEM_STATUS item_status = ITEM_STATUS.ITEM_ATK_DEF;

                        uint unique_id = 0;

                        if (Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo != null)
                        {
                            show_type = SHOW_TYPE.SHOW_TYPE_ITEM_ALL;

                            partner_index = Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.partner_index;
                            unique_id = Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.partner_index;
                            if (Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.owner_uid == Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.mainMngPartner.uid)
                            {
                                isshow = false;
                            }
                        }
                        else if (Main.gUIManager.firstCardDetailPanel.mainCard.ItemInfo != null)
                        {
                            //第二个界面的道具属性判断现在有所不同
                            ORG_ITEM orgitem =  Main.gGlobal.gameDB.itemDB.getORGItem( Main.gUIManager.firstCardDetailPanel.mainCard.ItemInfo.base_item_id);
                            // Affection types 1 and 5 give ITEM_DEF and type 8 gives ITEM_ATK_DEF.
                            // Type 3 and every other value give ITEM_NONE.
                            if (orgitem.item_affection_type == 1 || orgitem.item_affection_type == 5)
                            {
                                item_status = ITEM_STATUS.ITEM_DEF;
                            }
                            else if (orgitem.item_affection_type == 3)
                            {
                                item_status = ITEM_STATUS.ITEM_NONE;
                            }
                            else if (orgitem.item_affection_type == 8)
                            {
                                item_status = ITEM_STATUS.ITEM_ATK_DEF;
                            }
                            else
                            {
                                item_status = ITEM_STATUS.ITEM_NONE;
                            }
                            // An item main card here uses SHOW_TYPE_ITEM_FUSION, and unique_id
                            // stays 0.
                            show_type = SHOW_TYPE.SHOW_TYPE_ITEM_FUSION;

                            partner_index = Main.gUIManager.firstCardDetailPanel.mainCard.ItemInfo.partner_index;
                        }

                        Main.gUIManager.selectCardPanel.preUIPanel = Main.gUIManager.secondCardDetailPanel; //从合体panel过来的
                        Main.gUIManager.HideCurrentUI(Main.gUIManager.UIorder_page_num);

                        // On this path a partner card with isshow set goes to SetupCardList. Every
                        // other case opens showCardPanel at position 0.
                        if (isshow && Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo != null)
                        {
                            Main.gUIManager.selectCardPanel.SetupCardList(false, partner_index,
                                Main.gUIManager.firstCardDetailPanel.mainCard.partnerInfo.posIndex,
                                8,
                                SELECTCARD_FROM_STATUS.FORMATION, show_type, item_status, GameGlobal.TOURNAMENT_TYPE.NORMAL,
                                unique_id);
                        }
                        else
                        {
                            Main.gUIManager.selectCardPanel.showCardPanel(false, partner_index, 
                                0, CardPanelBase.PanelOrderPage.SecondPanel,
                                SELECTCARD_FROM_STATUS.FORMATION, show_type, item_status, GameGlobal.TOURNAMENT_TYPE.NORMAL,
                                unique_id);
                        }
                        Main.gUIManager.selectCardPanel.RefreshMenu((int)show_type);

                        if (!Main.gGameState.doingTutorial)
                        {
                            Main.gUIManager.gTutorialUI.TutorialFormationSelectCardClickBtn();
                        }

                    }
                    else if (menuType == 3)
                    {//从收藏点过去的
                        uint partner_index = 0;
                        // Unlike the other branches, isshow starts false here.
                        bool isshow = false;
                        uint unique_id = 0;

                        SHOW_TYPE show_type = SHOW_TYPE.SHOW_TYPE_ITEM_COLLECT;
                        ITEM_STATUS item_status = ITEM_STATUS.ITEM_SPEC;

                        if (Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo != null)
                        {
                            partner_index = Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.partner_index;
                            unique_id = Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.partner_index;

                            if (Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.owner_uid == Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.partner_uid)
                            {
                                // isshow can only become true inside the partnerInfo check, so the
                                // posIndex read below is reached only when partnerInfo is
                                // non-null.
                                isshow = true;
                            }
                        }

                        Main.gUIManager.selectCardPanel.preUIPanel = Main.gUIManager.favoriteM2Panel;
                        Main.gUIManager.HidePreUI_TAK(Main.gUIManager.UIorder_page_num);
                        if (isshow)
                        {
                            // This is the only call in either method that passes true as the first
                            // argument.
                            Main.gUIManager.selectCardPanel.showCardPanel(true, partner_index,
                                Main.gUIManager.Collect_DetialPanel.mainCard.partnerInfo.posIndex, 8,
                                SELECTCARD_FROM_STATUS.COLLECTION, show_type, item_status, GameGlobal.TOURNAMENT_TYPE.NORMAL,
                                unique_id);
                        }
                        else
                        {
                            // Without a matching owner, the panel opens as FORMATION_EMPTY under
                            // the TOURNAMENT type.
                            Main.gUIManager.selectCardPanel.showCardPanel(false, partner_index, 0, 
                                CardPanelBase.PanelOrderPage.SecondPanel,
                                SELECTCARD_FROM_STATUS.FORMATION_EMPTY, show_type, item_status, GameGlobal.TOURNAMENT_TYPE.TOURNAMENT,
                                unique_id);
                        }
                        Main.gUIManager.selectCardPanel.RefreshMenu((int)show_type);

                        if (!Main.gGameState.doingTutorial)
                        {
                            Main.gUIManager.gTutorialUI.ShowTutorialCollectM1();
                        }
                    }

                    // Stops the scan after the first hit, so overlapping rectangles further along
                    // the array are ignored.
                    break;
                }
            }
        }
    }
}
