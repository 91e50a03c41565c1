/*
 * Wires up and runs the guild war screen's popups. Start binds each tower, front-effect and
 * instruction button to a handler and hides every display object, and the small handlers forward
 * to routines that open pages. Each popup routine runs the same steps on the manager's GuildWar
 * panel: set the panel object active or inactive, reset it, show or hide it, tick the tower
 * checkbox and swap to the town page. Some routines refresh data first, and some then open a
 * chapter taken from honorTitleList. A coroutine sets an object's active flag after a delay.
 */
using UnityEngine;
using System.Collections;

public partial class PanelGuildWar : MonoBehaviour
{
    void GuildWarPopup()
    {
        Main.gUIManager.mPanelGuildWar.SetActive(true);
        Main.gUIManager.GuildWar.SetData();
		Main.gUIManager.GuildWar.Reset();
        Main.gUIManager.GuildWar.ShowPanel(true);
		Main.gUIManager.GuildWar.Checkbox_Tower.isChecked = true;

        Main.gUIManager.GuildWar.SwapPage(Main.gUIManager.GuildWar.page_Town_GO);
        // Build, ready and rest open the chapter in honor title slot 4, and fight and end open
        // slot 1. Any other state stays on the town page with no chapter opened, as does an empty
        // slot.
        if(GuildWarState==GW_STATE.GW_STATE_BUILD || GuildWarState==GW_STATE.GW_STATE_READY || GuildWarState==GW_STATE.GW_STATE_REST)        
        {
			if(Main.gUIManager.GuildWar.honorTitleList[4]!=null)
				Main.gUIManager.GuildWar.OpenChapter(Main.gUIManager.GuildWar.honorTitleList[4].chapterID);
        }
        else if(GuildWarState==GW_STATE.GW_STATE_FIGHT  || GuildWarState==GW_STATE.GW_STATE_END)   
		{
			if(Main.gUIManager.GuildWar.honorTitleList[1]!=null)
				Main.gUIManager.GuildWar.OpenChapter(Main.gUIManager.GuildWar.honorTitleList[1].chapterID);
		}  
    }

    void InstructionPopup()
    {
		Main.gUIManager.mPanelGuildWar.SetActive(true);
		// Unlike the other routines, this one skips SetData, calls ResetPanel after Reset and
		// leaves the panel hidden.
		Main.gUIManager.GuildWar.Reset();
		Main.gUIManager.GuildWar.ResetPanel();
        Main.gUIManager.GuildWar.ShowPanel(false);
		Main.gUIManager.GuildWar.Checkbox_Tower.isChecked = true;

		Main.gUIManager.GuildWar.SwapPage(Main.gUIManager.GuildWar.page_Town_GO);
		
		if(Main.gUIManager.GuildWar.honorTitleList[0]!=null)
			Main.gUIManager.GuildWar.OpenChapter(Main.gUIManager.GuildWar.honorTitleList[0].chapterID);
    }

    void GuildWarAnimation()
    {
        Main.gUIManager.mPanelGuildWar.SetActive(true);
        Main.gUIManager.GuildWar.SetData();
		Main.gUIManager.GuildWar.Reset();
        Main.gUIManager.GuildWar.ShowPanel(true);
		Main.gUIManager.GuildWar.Checkbox_Tower.isChecked = true;

        Main.gUIManager.GuildWar.SwapPage(Main.gUIManager.GuildWar.page_Town_GO);
		if(Main.gUIManager.GuildWar.honorTitleList[0]!=null)
			Main.gUIManager.GuildWar.OpenChapter(Main.gUIManager.GuildWar.honorTitleList[0].chapterID);
    }

    void CloseGuildWarPopup()
    {
		// The panel object is deactivated first, but its data, checkbox and page are still rebuilt
		// while it is inactive.
		Main.gUIManager.mPanelGuildWar.SetActive(false);
		Main.gUIManager.GuildWar.SetData();
		Main.gUIManager.GuildWar.Reset();

        Main.gUIManager.GuildWar.ShowPanel(false);    
		Main.gUIManager.GuildWar.Checkbox_Tower.isChecked = true;

        Main.gUIManager.GuildWar.SwapPage(Main.gUIManager.GuildWar.page_Town_GO);
        // Ready, idle and fit open slot 3. Because ready is matched by this first test, only end
        // reaches the branch that opens slot 0.
        if(GuildWarState==GW_STATE.GW_STATE_READY ||  GuildWarState==GW_STATE.GW_STATE_IDLE ||  GuildWarState==GW_STATE.GW_STATE_FIT )
		{
			if(Main.gUIManager.GuildWar.honorTitleList[3]!=null)
				Main.gUIManager.GuildWar.OpenChapter(Main.gUIManager.GuildWar.honorTitleList[3].chapterID);
		}
        else if( GuildWarState==GW_STATE.GW_STATE_READY || GuildWarState==GW_STATE.GW_STATE_END)
		{
			if(Main.gUIManager.GuildWar.honorTitleList[0]!=null)
				Main.gUIManager.GuildWar.OpenChapter(Main.gUIManager.GuildWar.honorTitleList[0].chapterID);
		}
    }

    void Start()
    {
        // Handlers are bound by array position, so reordering TowerPopup or FrontEffect elements
        // changes which routine each button runs.
        MainPopup.onButtonClick =    OpenMainPopup;
		TowerPopup[0].onButtonClick = OpenTowerPopup;
		TowerPopup[1].onButtonClick = GuildWarAnimation;
		TowerPopup[2].onButtonClick = ChangeChapter2;
        TowerPopup[3].onButtonClick = ChangeToStatusPage;
        TowerPopup[4].onButtonClick = ChangeToMemberPage;
		TowerPopup[5].onButtonClick = OnButtonClick_Help;
		TowerPopup[6].onButtonClick = GuildWarPopup;
		TowerPopup[7].onButtonClick = ChangeChapter;
		// FrontEffect slots form three groups of three: 0 to 2 play the animation popup, 3 to 5
		// open the entry page, and 6 to 8 show war info.
		FrontEffect[0].onButtonClick = GuildWarAnimation;
		FrontEffect[1].onButtonClick = GuildWarAnimation;
		FrontEffect[2].onButtonClick = GuildWarAnimation;
		FrontEffect[3].onButtonClick = ChangeChapter2;
		FrontEffect[4].onButtonClick = ChangeChapter2;
		FrontEffect[5].onButtonClick = ChangeChapter2;
		FrontEffect[6].onButtonClick = ChangeToStatusPage;
		FrontEffect[7].onButtonClick = ChangeToStatusPage;
		FrontEffect[8].onButtonClick = ChangeToStatusPage;

		foreach(GameObject displaygameObject in AllButtonDisplay){
			displaygameObject.SetActive(false);
		}

		// 操作説明
        ButtonInstruction.onButtonClick = OnButtonClick_Instruction;
		// アニメーション再生
        ButtonGuildWarAnim.onButtonClick = OnButtonClick_GuildWarAnim;
		
    }

    // The wiring's handlers: each opens the page that its button names.
    void OpenMainPopup() { GuildWarPopup(); }
    void OpenTowerPopup() { OnTowerPopup(); }
    void ChangeChapter() { OnTowerPopupTown(); }
    void ChangeChapter2() { OnTowerPopupEntry(); }
    void ChangeToStatusPage() { ShowGuildWarInfo(); }
    void ChangeToMemberPage() { InstructionPopup(); }
    void OnButtonClick_Help() { GuildBattleInstructionButton_Clicked(); }
    void OnButtonClick_Instruction() { GuildWarInstruction_Show(); }
    void OnButtonClick_GuildWarAnim() { PlayGuildWarAnim(); }

    IEnumerator SetActiveAfterDelay(GameObject target, bool active, float delay)
    {
        // If the target is already in the requested state, the coroutine ends at once without
        // waiting. Otherwise, with a delay of 0.5 and active set to true on an inactive object,
        // the object turns on half a second later. The state is not checked again after the wait.
        if(target.activeSelf != active)
        {
            yield return new WaitForSeconds(delay);
            target.SetActive(active);
        }
    }
}
