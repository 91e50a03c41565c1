/*
 * Drives a guild commission page. On each enable it records the drag panel's starting position and
 * clip range once, then shows the guild's commission resource and level. SetupList rebuilds the
 * grid from the guild table's commission resources whose minLevel is above zero, taking each one's
 * quantity from the server lists. It keys the boxes by resource ID so that UpdateStoreItem can
 * refresh a single box later.
 */
using UnityEngine;
using System.Collections.Generic;

public class PageGuildCommission : MonoBehaviour {
    public UILabel labelConHeader;
    public UILabel labelLvHeader;
    public UILabel labelCon;
    public UILabel labelLv;

    public UIPanel dragPanel;
    public UIGrid grid;

    private Vector3 centerPos;
    private Dictionary<uint, GuildCommissionBox> itemDict = new Dictionary<uint, GuildCommissionBox>();

    private Vector4 clipRange;
    private bool bIsRecordScrollViewposition = false;

    // Use this for initialization
    void Start() {
        labelConHeader.text = Main.gGlobal.mDataTable.messageTable.getMessage("MSG_GUILD_PAGE_COMMISSION_RESOURCE_HEADER");
        labelLvHeader.text = Main.gGlobal.mDataTable.messageTable.getMessage("MSG_GUILD_PAGE_STORE_LEVEL_HEADER");
    }

    void OnEnable() {
        Init();
        Main.Instance.ApplyResourceString();
    }

    public void Init() {
        // The layout is recorded only on the first enable, so later list rebuilds return to the
        // original layout and not to wherever the player last scrolled.
        if (bIsRecordScrollViewposition == false) {
            centerPos = dragPanel.gameObject.transform.localPosition;
            clipRange = dragPanel.clipRange;
            bIsRecordScrollViewposition = true;
        }
        UpdateResource(Main.Instance.mGuildInfo.commissionResource);
        UpdateLevel(Main.Instance.mGuildInfo.level);
    }

    public void Reset() {
    }

    public void UpdateResource(uint num) {
        labelCon.text = num.ToString();
    }

    public void UpdateLevel(uint value) {
        labelLv.text = value.ToString();
    }

    //根據從Server回傳的資料來產生列表內容
    public void SetupList(List<uint> itemList, List<uint> quantityList) {
        List<Transform> tChildren = grid.transform.GetChildren();
        //刪除舊元件
        grid.transform.DetachChildren();
        foreach (Transform old in tChildren) {
            Destroy(old.gameObject);
        }
        itemDict.Clear();
        foreach (KeyValuePair<uint, GuildCommissionResourceData> commissionData in Main.gGlobal.mDataTable.guildTable.commissionResourceDict) {
            GuildCommissionResourceData resourceData = commissionData.Value;
            //當最低等級大於0時才行動
            if (resourceData.minLevel > 0) {
                uint quantity = 0;
                // The first matching index wins, and the quantity stays 0 if the ID is absent or
                // the two lists differ in length; for example, itemList [5,7] with quantityList
                // [3,9] gives resource 7 a quantity of 9.
                for (int i = 0; i < itemList.Count; i++) {
                    //要檢查Item ID及品質與資源ID是否相同，再取Server端傳的量
                    if (itemList[i] == resourceData.resourceID && itemList.Count == quantityList.Count) {
                        quantity = quantityList[i];
                        break;
                    }
                }
                GuildCommissionBox itemBox = GuildCommissionBox.Create(grid.gameObject);
                itemBox.SetData(resourceData, quantity);
                // Dictionary.Add throws if two table entries share a resourceID.
                itemDict.Add(resourceData.resourceID, itemBox);
            }
        }

        //重置Panel位置
        dragPanel.gameObject.transform.localPosition = centerPos;
        dragPanel.clipRange = clipRange;
        grid.Reposition();
    }

    public void UpdateStoreItem(uint itemID, uint num) {
        GuildCommissionBox box = null;
        // IDs with no box in the current list are silently ignored.
        itemDict.TryGetValue(itemID, out box);
        if (box != null) {
            box.UpdateColdDownTime();
        }
    }

    // Update is called once per frame
    void Update() {
    }

}
