/*
 * Drives the commission panel's slot and mission flow: choosing a mission, picking cards for it,
 * cancelling it, listing available chapters and showing slot timers. ButtonSlotClick stores the
 * chosen mission in curMissionID and opens the card picker. ChangeCardList and MissionCancel later
 * read that field, so a mission must be chosen before either of them is called. UnlockSlot
 * rebuilds the chapter list from the mission database, filtered by time window and clear
 * conditions, while OnClick_Button_Slot_Coin refreshes per-slot countdowns from gMission.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using System.Linq;

public partial class PanelCommission : MonoBehaviour
{
    void OpenCommissionContribution(uint typeContribution)
    {
        Main.gUIManager.panel_Contribute.SetActive(true);
        // The gMission entry is looked up by the type value itself, so OpenTutorial's call with 0
        // shows the contribution message of the mission stored under key 0.
        Main.gUIManager.panelContribute.SetData(gMission[typeContribution].ContributionMsgID);
        Main.gUIManager.panelContribute.ShowPanel(true);
    }

    void OpenTutorial()
    {
        OpenCommissionContribution(0);
    }

    // User Choose Mission
    public void ButtonSlotClick(uint _id)
    {
        // curMissionID is shared state: ChangeCardList reads it to load the reward preview and
        // MissionCancel uses it to find the mission detail.
        curMissionID = _id;
        Tools.MissionStep preStep = Tools.MissionStep.MISSION;

        // Setting preUIPanel to the commission panel gives the card picker a panel to return to
        // when it closes.
        Main.gUIManager.panelCardListSlot.preUIPanel = Main.gUIManager.objPanelCommission;
        Main.gUIManager.EasyTurnOnPanel(Main.gUIManager.objPanelCardListSlot);
        // The picker's sort option and type are assigned after SetupCardList, and RefreshMenu runs
        // last so the list is drawn with those settings.
        Main.gUIManager.panelCardListSlot.SetupCardList(false, 1, 1, MaxSelectCount, GirlCardList.DB_TYPE.COMMISSION, preStep, Tools.ItemTypeID.ITEM_REST, Tools.Archievement.TOURNAMENT, 0);
        Main.gUIManager.panelCardListSlot.sortOption = SortCardOption;
        Main.gUIManager.panelCardListSlot.sortType = SortType;
        Main.gUIManager.panelCardListSlot.RefreshMenu((int)preStep);
    }

    public void MissionCancel()
    {
        MissionDetial o;
        // curMissionID is reset only when a non-null detail exists for it; otherwise the selection
        // stays as it was.
        if (gDetialDictionary.TryGetValue(curMissionID, out o))
        {
            if (o != null)
            {
                o.CancelAction();
                curMissionID = 0;
            }
        }
    }

    void UnlockSlot(byte _id)
    {
        // The drag list's spring is re-enabled before the list is rebuilt, even when the
        // running-count check below skips the rebuild.
        SpringPanel spring = DragList.GetComponent<SpringPanel>();
        if (spring != null)
        {
            spring.enabled = true;
        }

        // The chapter list is rebuilt only while fewer missions are running than LockSlot allows.
        if (runningCount < LockSlot)
        {
            curSlot = _id;
            DragSlot.SetActive(false);
            DragList.SetActive(true);
            // 왼쪽 리스트 닫기버튼
            ButtonListBackSlot.gameObject.SetActive(false);
            Standby.SetActive(true);

            //Reset
            Tools.DestroyChildren(GridList.transform);
            // DetachChildren empties the grid's transform at once, so the Reposition call and the
            // entries added below do not see the destroyed children.
            GridList.transform.DetachChildren();
            GridList.Reposition();
            // The chapter entry list is cleared so it holds only the entries created in this pass.
            ʍʍʌʊʌʍʌʍʌʊʍʊʍʍʊʍʋʌʋʌʌʍʊ.Clear();
            foreach (var obj in Main.gGlobal.DB.Mission.ChapterList)
            {
				// A chapter is listed only when its start time is before now plus 879 hours and
				// its end time is after now plus 72 hours.
				if(obj.Value.StartTime<DateTime.UtcNow.AddHours(879))
				{
					if(obj.Value.EndTime > DateTime.UtcNow.AddHours(72))
					{
						bool CanCommitCondition = false;
						// The conditions are checked in order and the first decisive one ends the
						// loop. An entry with MapID 0 rejects the chapter. A cleared ConditionID
						// with ClearMapID 0 accepts it. A cleared ConditionID whose ClearMapID
						// already reaches IsClearCount rejects it. Entries that match none of
						// these cases leave the result unchanged.
						foreach(CommissionInfo conditionMsgId in Main.gGlobal.DB.COMMISSION.GetCommissionCondition(obj.Value.ChapterID))
						{

							if(conditionMsgId.MapID == 0)
							{
								CanCommitCondition = false;
								break;
							}

							if(Main.R_BATTLEINFO.clearStageList.Contains(conditionMsgId.ConditionID))
							{
								if(conditionMsgId.ClearMapID == 0)
								{
									CanCommitCondition = true;
									break;		
								}
								else 
								{
									if(Main.R_BATTLEINFO.clearInfo.ContainsKey (conditionMsgId.ClearMapID))
                                    {
										// Example: with IsClearCount 3 and a recorded clearCount
										// of 3, the chapter is rejected here and the entries after
										// it are not examined.
										if(Main.R_BATTLEINFO.clearInfo[conditionMsgId.ClearMapID].clearCount >= conditionMsgId.IsClearCount)
										{
											CanCommitCondition = false;
											break;
										}
									}
								}
							}
						}
						if(CanCommitCondition)
						{
							CommissionChapter newChapterList = CommissionChapter.Instantiate(GridList.gameObject,new Vector3(295,939,821));
							// The entry's drag target is pointed at the grid so that dragging an
							// entry scrolls the whole list.
							newChapterList.ownDrag.target = GridList.gameObject.transform;
							newChapterList.SetCommissionSlot(obj.Value);
							ʍʍʌʊʌʍʌʍʌʊʍʊʍʍʊʍʋʌʋʌʌʍʊ.Add(newChapterList);
						}
					}
				}
            }

            // Once every entry has been added, the grid is repositioned and the drag list is moved
            // back to y 238. Its clip range y is set to 1186, and the other clip components are
            // kept.
            GridList.Reposition();
            DragList.transform.position = new Vector3(DragList.transform.position.x,238,DragList.transform.position.z);
            DragList.GetComponent<UIPanel>().clipRange = new Vector4(DragList.GetComponent<UIPanel>().clipRange.x, 1186, DragList.GetComponent<UIPanel>().clipRange.z, DragList.GetComponent<UIPanel>().clipRange.w);
        }
    }

    void OnClick_Button_Slot_One()
    {
        OpenSlot(1);
    }

    void OnClick_Button_Slot_Two()
    {
        OpenSlot(1);
    }

    void AdjustSlot(uint TargetSlot)
    {
        // The PopUpButtonFunction object carries the target slot and this panel, so its
        // ShowStandby callback can act on them when the first popup button is pressed.
        PopUpButtonFunction PopUpFunction = new PopUpButtonFunction();
        PopUpFunction.TargetSlot = TargetSlot;
        PopUpFunction.MyPanelCommission = this;
        Main.ShowPopUpBox2Button(Main.gGlobal.DB.MESSAGE_MENU.GetMenuMsg("Commission_Pre"),1,true,PopUpFunction.ShowStandby,null);
    }

    void OnClick_Button_Slot_Ticket()
    {
        UseTicketSlot(1);
    }

    void OnClick_Button_Slot_Coin()
    {
        // Slot indices run from 0 to LockSlot minus 1, and only indices that have an entry in
        // gMission are updated.
        for (int i = 0; i < LockSlot; i++)
        {
            if (gMission.ContainsKey((uint)i))
            {
                // EndTime is read as seconds since the Unix epoch in UTC and converted to local
                // time before it is compared with the server time.
                DateTime serverDeadLine = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(gMission[(uint)i].EndTime).ToLocalTime();

                TimeSpan diffTime = serverDeadLine.Subtract(Main.GetServerTime());

                // Example: with 3600 seconds left, the label shows that time and the speed-up,
                // stop and finish buttons are all shown. At 1760 seconds or less, the label shows
                // zero and only the finish button stays visible.
                if (diffTime.TotalSeconds> 1760)
                {
                    Label_Work_Time[i].text = Main.GetStringHMS((uint)diffTime.TotalSeconds);
                    Button_Work_SpeedUp[i].gameObject.SetActive(true);
                    Button_Work_Stop[i].gameObject.SetActive(true);
                    Button_Work_Finish[i].gameObject.SetActive(true);
                }
                else
                {
                    Label_Work_Time[i].text = Main.GetStringTime(0);
                    Button_Work_SpeedUp[i].gameObject.SetActive(false);
                    Button_Work_Stop[i].gameObject.SetActive(false);
                    Button_Work_Finish[i].gameObject.SetActive(true);
                }
            }
        }
    }


    public void ChangeCardList(List<GirlCard> selectCardList)
    {
        // standbyShown is set to true even when selectCardList is null.
        standbyShown= true;
        CommissionInfo cInfo = Main.gGlobal.DB.COMMISSION.GetCommissionData(curMissionID);
        // The preview image is chosen by reward type. Character rewards use Preview_Character,
        // type 8 uses Preview_Item, and the other handled types use Preview_Item_shop. A type not
        // matched below leaves all three preview objects as they were.
        if(cInfo.Reward_Type == 0)
        {
            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem,"Item_coin.png",Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);
        }
        else if(cInfo.Reward_Type == 2)
        {
            ShopItemInfo ShopItemInfofileName = Main.gGlobal.DB.SHOPITEMINFO.GetShopData(cInfo.Reward_Index);
            // If no shop data is found, the shop preview is still shown, holding whatever image it
            // had before.
            if (ShopItemInfofileName != null)
            {
                Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem,ShopItemInfofileName.shopImgName + ".png",Preview_Item_shop);
            }
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);
        }
        else if(cInfo.Reward_Type == 4)//energy
        {
            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem,"shopItem035.png",Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);
        }
        else if(cInfo.Reward_Type == 5)//commission ticket
        {
            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem,"shopItem087.png",Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);
        }
        else if(cInfo.Reward_Type == 6)//normal ticket
        {
            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem,"shopItem088.png",Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);
        }
        else if(cInfo.Reward_Type == 7)//girl
        {
            GirlDB.FileName GirlDBfileName = Main.gGlobal.DB.GIRLDB.GetGirlData(cInfo.Reward_Index);
            if (GirlDBfileName != null)
            {
                Main.gImgManager.LoadPic(ImageManager.imagePath, GirlDBfileName.currentImageName + ".png", Preview_Character);
            }
            Preview_Item_shop.gameObject.SetActive(false);
            Preview_Character.gameObject.SetActive(true);
            Preview_Item.gameObject.SetActive(false);
        }
        else if(cInfo.Reward_Type == 8)//item
        {
            ShopItemInfo ShopItemInfofileName = Main.gGlobal.DB.SHOPITEMINFO.GetShopData(cInfo.Reward_Index);
            if (ShopItemInfofileName != null)
            {
                Main.gImgManager.LoadPic(ImageManager.imagePathItem, ShopItemInfofileName.shopImgName + ".png", Preview_Item);
            }

            Preview_Item_shop.gameObject.SetActive(false);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(true);
        }
        else if (cInfo.Reward_Type == 13)//Guild
        {

            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "shopItem000.png", Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);
        }
        else if (cInfo.Reward_Type == 14)//EMoney
        {

            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, Main.gGlobal.DB.MESSAGE_MENU.GetMsg("MSG_CHARGE_SHOP_EMONEY_ICON") + ".png", Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);
        }
        else if (cInfo.Reward_Type == 15)//Girl Rental Ticket
        {

            Main.gImgManager.LoadPic(ImageManager.imagePathOnlineItem, "shopItem201.png", Preview_Item_shop);
            Preview_Item_shop.gameObject.SetActive(true);
            Preview_Character.gameObject.SetActive(false);
            Preview_Item.gameObject.SetActive(false);
        }


        Label_Standby_Name.text = cInfo.nameMsgID;
        Label_Standby_Description.text = cInfo.descriptionMsgID;

        if (selectCardList != null)
        {
            // SelectCardUIDs is rebuilt only when a list is passed. With null, the previous
            // selection is kept and its count is still shown in the info label below.
            SelectCardUIDs.Clear();
            for (int i = 0; i < selectCardList.Count; i++)
            {
                SelectCardUIDs.Add(selectCardList[i].baseinfo.girlMasterID);
                GirlDB.FileName GirlDBfileName = selectCardList[i].baseinfo.fileName;
                // Each card fills the GeneralTexture slot with the same index, so the list must
                // not hold more cards than GeneralTexture has entries.
                Main.gImgManager.LoadPic(ImageManager.imagePath, GirlDBfileName.currentImageName + ".png", GeneralTexture[i]);

                GeneralTexture[i].gameObject.SetActive(true);
            }

            // Texture slots beyond the selected cards are hidden. Example: 2 selected cards and 5
            // textures leave slots 2 to 4 hidden.
            for (int i = selectCardList.Count; i < GeneralTexture.Count; i++)
            {
                GeneralTexture[i].gameObject.SetActive(false);
            }

        }
        // The info message's format placeholder is filled with the number of selected card IDs.
        Label_Standby_Info.text = string.Format(Main.gGlobal.DB.MESSAGE_MENU.GetMsg("MSG_COMMISSION_STANDBY_INFO"), SelectCardUIDs.Count.ToString());

    }
    void OnClick_Button_Slot_Pass()
    {
        OpenSlot(1);
    }
    void OnClick_Button_Slot_Energy()
    {
        UseEnergySlot(1);
    }
}
