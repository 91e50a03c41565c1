/*
 * Runs a guild war popup whose tab pages (shop, town, info) are shown one at a time, with the page
 * on show held in page_Current_GO and switched through SwapPage or SwapPage_Info. Every frame,
 * Update copies the player's gold, the guild war score and the held count of the exchange material
 * from Main.instance into the currency labels, and RefreshCurrencyLabels does the same on request.
 * RefreshCanDoButton walks HonorDetailList and turns each mission row's do button on or off by its
 * CanDo result. Most handlers in the last region only forward to a few methods: SwapPage,
 * OpenChapter, SetItem, RefreshCanDoButton, InitProduct and Main.gNet.GetGuildWarInfo.
 */
using UnityEngine;
using Spine;
using System;
using System.Collections.Generic;
using Zalrilor;
public partial class PanelGuildWarMainPopup : MonoBehaviour {
    public HidePopup hideScript;
    public GameObject tweenPanel;
    public GameObject blackPanel;

    #region Shop
    /// <summary>
    /// Stays null until the first swap, so the first call to SwapPage or SwapPage_Info has nothing
    /// to hide and only activates its target.
    /// </summary>
    GameObject page_Current_GO;

    // button
    public GameObject BuildingTag;
    public GameObject FightingTag;

    public UILabel Label_Shop_ON;
    public UILabel Label_Shop_OFF;
    public UILabel Label_Town_ON;
    public UILabel Label_Town_OFF;
    public UILabel Label_Info_ON;
    public UILabel Label_Info_OFF;
    
    public GOButton tag_Shop;
    public GOButton tag_Town;
    public GOButton tag_Info;

    // 標籤(checkBox)
    public UICheckbox Checkbox_Shop;
    public UICheckbox Checkbox_Tower;
    public UICheckbox Checkbox_Info;
    //------------------------------------------------------------------------------------------------
    public GameObject page_Shop_GO;
    //----------------------------------商店:兌換-----------------------------------------
    public GameObject page_Town_GO;
    public GameObject page_Info_GO;

    public UIGrid gridElements_Town_Chapter;
    public UIGrid gridElements_Town_Quest;

    /// <summary>
    /// Starts at 0 before any chapter has been picked.
    /// </summary>
    public uint curChapterID = 0;
    public uint curMissionID;
    public uint curItemID;


    public GameObject elementTitleDrag;
    public GameObject elementDetailDrag;

    public Vector3 origTitleDragPos;
    public Vector4 origTitleDragClippingArea;

    public Vector3 origDetailDragPos;
    public Vector4 origDetailDragClippingArea;



    public UILabel labelProductTagHeader;
    public UILabel labelGW_ItemTagHeader;
    public UILabel labelExchangeTagHeader;

    public UILabel LabelHCoinNum;
    public UILabel LabelHCoinNum2;
    public UILabel LabelHCoinNum3;
    public UILabel LabelResourceNum;
    public UITexture ExchangeCostTexture;
    public UILabel LabelExchangeNum;
    #endregion
    #region Quest
    uint MissionReqLv = 0;
    uint nowGR = 0;
    TimeSpan Time = new TimeSpan();
    #region 討論串
    public PageGuildBBS pageBBS;
    #endregion
    #endregion
    #region 公會戰訊息
    public PageGuildWarMsg pageGuildWarMsg;
    #endregion
    #region Info

    public GameObject Button_Info_Build_ourselves;
    public GameObject Button_Info_Build_enemy;
    public GameObject Button_Info_Fight_ourselves;
    public GameObject Button_Info_Fight_enemy;

    public UILabel label_Button_Info_Build_ourselves;
    public UILabel label_Button_Info_Build_enemy;
    public UILabel label_Button_Info_Fight_ourselves;
    public UILabel label_Button_Info_Fight_enemy;
    public UILabel label_Button_Info_Message;
    public UILabel label_Button_Info_GWMsg;

    public UIGrid Grid_Info_Build_ourselves;
    public UIGrid Grid_Info_Build_enemy;
    public UIGrid Grid_Info_Fight_ourselves;
    public UIGrid Grid_Info_Fight_enemy;

    public GameObject Drag_Info_Build_ourselves;
    public GameObject Drag_Info_Build_enemy;

    public GameObject Scoreboard;
    public GameObject Drag_Info_Fight_ourselves;
    public GameObject Drag_Info_Fight_enemy;

    public UICheckbox Checkbox_Info_Build_ourselves;
    public UICheckbox Checkbox_Info_Build_enemy;
    public UICheckbox Checkbox_Info_Fight_ourselves;
    public UICheckbox Checkbox_Info_Fight_enemy;
    #region 積分榜
    //對手公會訊息
    public UILabel Label_Info_Fight_Rank;
    public UILabel Label_Info_Fight_Name;
    public UILabel Label_Info_Fight_Score;
    public UILabel Label_Info_Fight_Up;
    public UILabel Label_Info_Fight_Mid;
    public UILabel Label_Info_Fight_Down;

    //我的公會訊息
    public UILabel Label_Info_Fight_MyRank;
    public UILabel Label_Info_Fight_MyName;
    public UILabel Label_Info_Fight_MyScore;
    public UILabel Label_Info_Fight_MyUp;
    public UILabel Label_Info_Fight_MyMid;
    public UILabel Label_Info_Fight_MyDown;

    //公會名稱
    public UILabel Label_Name_self;
    public UILabel Label_Name_Enemy;
    #endregion
    #endregion

    /// <summary>
    /// Hides the page on show and activates the target, keeping one page active at a time. Passing
    /// the page already on show returns at once, so a repeated tab click does nothing.
    /// </summary>
    public void SwapPage(GameObject target)
    {
        if (page_Current_GO == target)
            return;

        if (page_Current_GO != null)
            page_Current_GO.SetActive(false);

        target.SetActive(true);

        page_Current_GO = target;
    }

    #region Init
    public void HideSelf()
    {
        hideScript.HideObject();
    }
    #endregion

    #region 商店：兌換
    void Update()
    {
        // Because this runs every frame, the labels follow userProfile.gold and guildWarScore with
        // no change events, and all three gold labels show the same value.
        LabelHCoinNum.text = Main.instance.userProfile.gold.ToString();
        LabelHCoinNum2.text = Main.instance.userProfile.gold.ToString();
        LabelHCoinNum3.text = Main.instance.userProfile.gold.ToString();
        LabelResourceNum.text = Main.instance.guildWarScore.ToString();
        InventoryItem exchangeMaterial = null;
        // TryGetValue leaves exchangeMaterial null when exchangeItemId is not in the list, so the
        // count falls back to 0 and no lookup exception is thrown.
        Main.instance.GWarExchangeMaterialList.TryGetValue(exchangeItemId, out exchangeMaterial);
        uint num = exchangeMaterial != null ? exchangeMaterial.inventory_item_num : 0;
        LabelExchangeNum.text = num.ToString();
    }
    void UpdateProductInfo()
    {
        
    }

    /// <summary>
    /// Does the same work as Update, but formats gold only once and reuses the string for all three
    /// labels. Calling it right after a change updates the labels without waiting for the next
    /// frame.
    /// </summary>
    public void RefreshCurrencyLabels()
    {
        string goldText = Main.instance.userProfile.gold.ToString();
        LabelHCoinNum.text = goldText;
        LabelHCoinNum2.text = goldText;
        LabelHCoinNum3.text = goldText;
        LabelResourceNum.text = Main.instance.guildWarScore.ToString();
        InventoryItem material = null;
        Main.instance.GWarExchangeMaterialList.TryGetValue(exchangeItemId, out material);
        LabelExchangeNum.text = (material != null ? material.inventory_item_num : 0).ToString();
    }

    void UpdateExchangeInfo()
    {

    }

    #endregion

    #region 點擊->兌換頁面
    /// <summary>
    /// Opens the town page with the scoreboard shown. OnClick_InfoIcon opens the same page but
    /// hides the scoreboard, and that is the only difference between the two.
    /// </summary>
    void OnClick_ExchangeIcon()
    {
        SwapPage(page_Town_GO);
        Scoreboard.SetActive(true);
    }



    public void RefreshCanDoButton()
    {


        bool FirstLock = true;
        // The check runs on every row, so a row that was turned off earlier turns back on once its
        // CanDo returns true, and the reverse.
        foreach (var iterator in HonorDetailList)
        {
            if (iterator.Value.CanDo() && FirstLock)
            {                
                // A usable row needs all four steps: doMission enabled, the buttonDoQuest
                // behaviour enabled, the sprite reset to white and the blocking overlay hidden. If
                // one is left out, the row keeps part of its locked look.
                iterator.Value.doMission.isEnabled = true;
                ((Behaviour)iterator.Value.buttonDoQuest).enabled = true;
                iterator.Value.doMissionSprite.color = Color.white;
                iterator.Value.buttonBlock.SetActive(false);
            }
            else
            {
                // Locked rows get the gray disabled color, the blocking overlay and setExecuteBG,
                // which undoes each step of the enabled branch.
                iterator.Value.doMission.isEnabled = false;
                iterator.Value.buttonDoQuest.enabled = false;
                iterator.Value.doMission.disabledColor = Color.gray;
                iterator.Value.buttonBlock.SetActive(true);
                iterator.Value.setExecuteBG();

            }
        }
    }

    #endregion
    #region 點擊->控制各頁面開關
    /// <summary>
    /// Has the same logic as SwapPage and uses the same page_Current_GO, so a page opened here and
    /// a page opened through SwapPage still replace each other.
    /// </summary>
    public void SwapPage_Info(GameObject target)
    {
        if (page_Current_GO == target)
            return;

        if (page_Current_GO != null)
            page_Current_GO.SetActive(false);

        target.SetActive(true);

        page_Current_GO = target;
    }
    void OnClick_InfoIcon()
    {
        SwapPage_Town(page_Town_GO);
        Scoreboard.SetActive(false);
    }

    void OnPageClosed()
    {

    }

    #endregion

    #region 其他名稱
    // The shop's tiles by goods id, the exchange item, the goods chosen and the page shown, under
    // the names that the other pieces give them.
    uint guildHonorCoinsItemID { get { return exchangeItemId; } }
    uint selectedGoodsId;

    // The tabs: each shows its page.
    void OnShopTabButton() { SwapPage(page_Shop_GO); }
    /// <summary>
    /// The town and info tabs, and the Click forms below, all go through SwapPage, so clicking a
    /// tab that is already open changes nothing.
    /// </summary>
    void OnTownTabButton() { SwapPage(page_Town_GO); }
    void OnInfoTabButton() { SwapPage(page_Info_GO); }
    void OnShopTabClick() { OnShopTabButton(); }
    void OnTownTabClick() { OnTownTabButton(); }
    void OnInfoTabClick() { OnInfoTabButton(); }
    /// <summary>
    /// The type argument is not used, so every call opens the shop page the same way.
    /// </summary>
    void ShowShopTapByType(string type) { OnShopTabButton(); }
    void SelectPage(GameObject page) { SwapPage(page); }
    void SwapPage_Town(GameObject page) { SwapPage(page); }

    // The shop's goods again, and its info lists asked for again.
    void RefreshProduct(Dradenia.Network.GWShopData shopData) { InitProduct(shopData); }
    /// <summary>
    /// Both names send the same GetGuildWarInfo request, so the build lists and the fight dates are
    /// refreshed by one call.
    /// </summary>
    void RefreshBuildInfo() { Main.gNet.GetGuildWarInfo(); }
    void CallFightingDate() { Main.gNet.GetGuildWarInfo(); }

    // Particles draw in their page's layer.
    void SetParticleSortingLayerOrder(GameObject page)
    {
        // The true argument also returns particle systems on inactive children, so they already
        // have the page's layer when they are turned on later.
        foreach (ParticleSystem particle in page.GetComponentsInChildren<ParticleSystem>(true))
        {
            particle.gameObject.layer = page.layer;
        }
    }

    // The chapters and their missions under the names that the rows and the war's page use.
    void SelectHonorTitle(uint chapter) { OpenChapter(chapter); }
    public void PreviewChapter(uint chapter) { OpenChapter(chapter); }
    public void ShowChapterInfo(uint chapter) { OpenChapter(chapter); }
    public void ResetSelection() { ClearSelection(); }
    /// <summary>
    /// These three names all run RefreshCanDoButton again, so calling any of them only updates the
    /// mission row buttons.
    /// </summary>
    public void Refresh() { RefreshCanDoButton(); }
    public void RefreshAll() { RefreshCanDoButton(); }
    public void RefreshButtons() { RefreshCanDoButton(); }

    // A town item chosen for the current mission, and the mission rows shown again with it.
    public void OpenGuildWarSearchMemberBox(uint itemId) { SetItem(itemId); }
    public void SetGuildBuffID(uint itemId) { SetItem(itemId); }
    public void SetGuildItemID(uint itemId) { SetItem(itemId); }
    /// <summary>
    /// The three effect methods change no state of their own here; each one only checks the mission
    /// rows' CanDo state again through RefreshCanDoButton.
    /// </summary>
    public void UpdateGuildWarEffect() { RefreshCanDoButton(); }
    public void RefreshGuildWarEffect() { RefreshCanDoButton(); }
    public void ResetGuildWarEffect() { RefreshCanDoButton(); }
    #endregion
}
