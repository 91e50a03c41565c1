/*
 * A chapter button in a scrolling home list that opens and closes when clicked, inserting or
 * removing Commission entries directly beneath itself. SetInfo fills the labels and chapterID from
 * a FunctionUnlockTable row. CanDo runs on enable, in SetInfo and on each click; it checks that
 * row's time window and shows NotAvailable when the check fails. OnClick filters the chapter's
 * BreakawayChapterTable rows against the player's progress and adds a Commission for each row that
 * passes. CommissionList and isOpened keep the open state between clicks, and curChapterID on the
 * home UI records which chapter is open.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CommissionChapter : MonoBehaviour
{
    private const uint COMMISSION_BREAKAWAY_CHAPTER_TIMER = 86400u;

    public UISprite bg;
    public UIDragObject ownDrag;

    private enum CANDO_FAIL_TYPE {
        CANDO_FAIL_TYPE_CHAPTER_NOT_FINISH = 0,
        CANDO_FAIL_TYPE_LV_NOT_MET,
    }
    /// <summary>
    /// Entries created by the last open; on close they are destroyed and the list is cleared.
    /// </summary>
    public List<Commission> CommissionList = new List<Commission>();

    public UILabel chatpaterName;

    public uint chapterID;

    public UILabel chatpaterDescription;
    public UILabel NotAvailable;

    /// <summary>
    /// Set only when at least one entry was added, so if a chapter's rows all fail the filter it
    /// stays closed and the next click tries to open it again.
    /// </summary>
    private bool isOpened = false;

    public UIGrid Grid;

	// Use this for initialization
	void Start () {
	
	}

    void Update () {

    }

    private void OnEnable()
    {
        // Refreshes the sprite and the NotAvailable label each time the object becomes active.
        CanDo();
    }

    public void SetInfo(ProtoTable.FunctionUnlockTable table)
    {
        chatpaterName.text = table.Title;
        chatpaterDescription.text = table.Description;
        chapterID = table.ID;
        CanDo();
    }

    void OnClick()
    {
        if (CanDo())
        {
            if (isOpened == false)
            {
                bg.spriteName = "mission_frame2";
                Main.gUIManager.mHomeUI.curChapterID = chapterID;
                List<ProtoTable.BreakawayChapterTable> templates = Main.gGlobal.m_tableConfig.Breakaway.GetChapterID(this.chapterID);
                // Counting starts from this button's position, so entries follow it directly; a
                // button at index 3 puts its entries at 4, 5, 6 and so on.
                int siblingIndex = transform.GetSiblingIndex();

                foreach (var temple in templates)
                {
                    // A row passes if it has no prerequisite (PreID 0) or the prerequisite's
                    // recorded mStar reaches the row's Star; rows with nonzero IfCanShow also need
                    // their ID in m_CommissionId.
                    bool canSet = false;
                    if (temple.PreID == 0)
                    {
                        canSet = true;
                    }
                    else
                    {
                        if (Main.mGPropertyValue.m_breakawayNumber.ContainsKey(temple.PreID) && Main.mGPropertyValue.m_breakawayNumber[temple.PreID].mStar >= temple.Star)
                        {
                            canSet = true;
                        }
                    }
                    if (canSet && temple.IfCanShow != 0)
                    {
                        if (!Main.mGPropertyValue.m_CommissionId.Contains(temple.ID))
                        {
                            canSet = false;
                        }
                    }

                    {
                        if (canSet)
						{
							Commission commission = Commission.InitMenu(Main.gUIManager.mHomeUI.GridList.gameObject, new Vector3(0, 0, -1));
							commission.ownDrag.target = Main.gUIManager.mHomeUI.GridList.gameObject.transform;
                            // If the player has no m_breakawayNumber record for this row, target
                            // stays 0 and canReach stays false.
                            ushort     target     = 0;
                            ushort     curr       = 1;
                            bool       canReach   = false;
                            if (Main.mGPropertyValue.m_breakawayNumber.ContainsKey(temple.ID))
                            {
                                target = (ushort)Main.mGPropertyValue.m_breakawayNumber[temple.ID].mStar;
                                if (Main.mGPropertyValue.m_breakawayNumber[temple.ID].RewardState != 0)
                                {
                                    canReach = true;
                                }
                            }
                            commission.SetInfo(temple, target, curr, canSet, canReach);
							CommissionList.Add(commission);
							// Incremented before use so each new entry lands just after the
							// previous one.
							siblingIndex++;
							commission.transform.SetSiblingIndex(siblingIndex);
							isOpened = true;
                        }
					}
				}

				Main.gUIManager.mHomeUI.GridList.Reposition();
                UIPanel panel = Main.gUIManager.mHomeUI.DragList.GetComponent<UIPanel>();
                // Bottom edge of the last inserted entry minus the visible height; for example,
                // siblingIndex 9, cellHeight 100 and clipRange.w 600 give 1000 − 600 = 400.
                float offfsetY = (siblingIndex + 1) * Main.gUIManager.mHomeUI.GridList.cellHeight - panel.clipRange.w;
                if ((siblingIndex + 1) * Main.gUIManager.mHomeUI.GridList.cellHeight > panel.clipRange.w)
                {
                    if (panel.transform.localPosition.y < offfsetY)
                    {
                        // Clip y and panel y shift by the same amount in opposite directions so
                        // content stays aligned with the clip; this only scrolls further down,
                        // never back up.
                        panel.clipRange = new Vector4(panel.clipRange.x, 0 - offfsetY, panel.clipRange.z, panel.clipRange.w);
                        panel.transform.localPosition = new Vector3(panel.transform.localPosition.x,
                                                         0 + offfsetY, panel.transform.localPosition.z);
                    }
                }
			}
			else
			{
				if(isOpened == true)
				{
					for(int i = CommissionList.Count -1; i >= 0; i--)
					{
						// Immediate destruction makes childCount below count only the rows that
						// remain.
						GameObject.DestroyImmediate(CommissionList[i].gameObject);
					}
					CommissionList.Clear();
					isOpened = false;
                    Main.gUIManager.mHomeUI.curChapterID = 0;
					Main.gUIManager.mHomeUI.GridList.Reposition();
                    UIPanel panel = Main.gUIManager.mHomeUI.DragList.GetComponent<UIPanel>();
                    // Maximum scroll offset after removal; if the content fits the view this is
                    // negative and the panel is left where it is.
                    float offfsetY = (Main.gUIManager.mHomeUI.GridList.transform.childCount) * Main.gUIManager.mHomeUI.GridList.cellHeight - panel.clipRange.w;
                    if (offfsetY >= 0.0f)
                    {
                        if (panel.transform.localPosition.y > offfsetY)
                        {
                            panel.clipRange = new Vector4(panel.clipRange.x, 0 - offfsetY, panel.clipRange.z, panel.clipRange.w);
                            panel.transform.localPosition = new Vector3(panel.transform.localPosition.x,
                                                             0 + offfsetY, panel.transform.localPosition.z);
                        }
                    }
                }

			}
       }
    }

    public bool CanDo()
    {
        ProtoTable.FunctionUnlockTable table = Main.gGlobal.m_tableConfig.FunctionUnlock.GetDataByID(chapterID);
        if (table != null)
        {
            // Both bounds are strict, and the current time is taken as UTC plus eight hours.
            if (table.LimitLevel < DateTime.UtcNow.AddHours(8) && table.LimitTime > DateTime.UtcNow.AddHours(8))
            {
                bg.spriteName = "mission_frame1";
                NotAvailable.gameObject.SetActive(false);
                return true;
            }
            else
            {
                bg.spriteName = "mission_frame1";
                NotAvailable.gameObject.SetActive(true);
                return false;
            }

        }
        // An unknown chapterID returns false without changing the sprite or the label.
        return false;
    }

    /**
	 * \brief 创建一个布告栏章节按钮
	 * \param parentcObject 需要挂载的父节点
	 * \param localPosition 相对于父节点的位置
	 * \return Chapter 创建的章节脚本对象
	 */
    public static CommissionChapter InitMenu(GameObject parentcObject, Vector3 localPosition)
    {
        // The prefab is loaded from Resources on every call; the parent is set after
        // instantiation, then local position and scale are reset.
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/UI/CommissionChapter")
            as GameObject, new Vector3(0f,0f,5f), Quaternion.identity);
        go.transform.parent = parentcObject.transform;
        go.transform.localPosition = localPosition;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
        return go.GetComponent<CommissionChapter>();
    }
}
