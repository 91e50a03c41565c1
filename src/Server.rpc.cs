/*
 * Drives the tutorial as a state machine, one step per call. ProceedTutorialStep reads the shared
 * currentState field and switches on it as a TutorialState. Most cases show one tutorial panel,
 * passing it an integer argument, and then pick the following state with SetNextTutorialState,
 * WaitForTutorialState or SetTutorialState. Some cases also turn blockerGO on or off, configure
 * panels on Main.gUIManager, or call Main.gameClient. The last case ends the tutorial and restores
 * the normal UI.
 */
using System;
using UnityEngine;

public partial class PanelTutorial : MonoBehaviour {    
    /// <summary>
    /// Each call handles exactly one step. For example, with currentState at Select_Startup_General
    /// it shows the main panel with argument 1 and passes To_Mission_Page to SetNextTutorialState.
    /// The next call, at To_Mission_Page, shows the target panel with 1 and waits for
    /// Wait_First_Battle_Start.
    /// </summary>
    public void ProceedTutorialStep() {
        // currentState is read once into this local. The switch acts on that snapshot, so a state
        // setter called inside a case cannot change which case runs during this call.
        TutorialState Prepare = (TutorialState)currentState;
        // There is no default branch. A state value with no case here, End included, makes the
        // call do nothing and leaves currentState unchanged.
        switch (Prepare) {
            case TutorialState.Select_Startup_General:
                ShowMainTutorialPanel(1);
                // Cases hand over to the next state with one of three setters:
                // SetNextTutorialState, WaitForTutorialState or SetTutorialState. When editing a
                // step, keep the setter that the step already uses, because the choice of setter
                // is the only thing that differs between otherwise similar cases.
                SetNextTutorialState(TutorialState.To_Mission_Page);   
                break;
            case TutorialState.To_Mission_Page:
                ShowTargetTutorialPanel(1);
                WaitForTutorialState(TutorialState.Wait_First_Battle_Start);
                break;
            case TutorialState.Mission_Induction_Normal:
                ShowMainTutorialPanel(-1);
                // The panel argument -1 is often paired with turning blockerGO on here. Later
                // steps such as Intensify_Confirm and To_Information_Page turn it off again.
                blockerGO.SetActive(true);
                WaitForTutorialState(TutorialState.Select_Startup_General);  
                break;
            case TutorialState.Wait_Normal_Mission_Reward:
                ShowPopupTutorialPanel(4);
                WaitForTutorialState(TutorialState.Wait_Bonus_Mission_Reward);
                break;
            case TutorialState.Mission_Induction_Bonus_Reward:
                ShowMenuTutorialPanel(-1);
                blockerGO.SetActive(true);
                SetTutorialState(TutorialState.Mission_Induction_Normal);   
                break;        
            case TutorialState.Wait_Bonus_Mission_Reward:
                ShowMissionTutorialPanel(1);
                SetNextTutorialState(TutorialState.Wait_Normal_Mission_Reward);
                // All current missions are disabled in the mission panel while this tutorial step
                // is active.
                Main.gUIManager.missionPanel.SetAllCurrentMissionEnable(false);
                // This assignment runs after ShowMissionTutorialPanel(1) has already executed.
                // That call therefore sees the previous panelOffsetY; only code that reads the
                // field afterwards sees 349.
                panelOffsetY = 349; 
                break;
            case TutorialState.Mission_List_Induction:
                ShowMissionTutorialPanel(5);
                // The mission panel is put into tutorial mode and its scrolling is switched off.
                // It is then moved to mission 1 before the state advances.
                Main.gUIManager.missionPanel.SetTutorialMode(true);
                Main.gUIManager.missionPanel.SetScrollEnable(false);
                Main.gUIManager.missionPanel.GoToMission(1);
                SetTutorialState(TutorialState.Mission_Induction_Bonus_Reward);
                break;
            case TutorialState.Mission_Induction_Enemy:
                // Tutorial mode on the mission panel is enabled before the card panel is shown.
                // This is the reverse of the order used in Mission_List_Induction.
                Main.gUIManager.missionPanel.SetTutorialMode(true);
                ShowCardTutorialPanel(-1);
                blockerGO.SetActive(true);
                SetTutorialState(TutorialState.Mission_Induction_Normal);   
                break;
            case TutorialState.Wait_First_Battle_Start:
                ShowMissionTutorialPanel(-1);
                blockerGO.SetActive(true);
                SetTutorialState(TutorialState.Wait_Normal_Mission_Reward);
                break;
            case TutorialState.Wait_First_Battle_Complete:
                ShowCardTutorialPanel(2);
                WaitForTutorialState(TutorialState.Select_Target_Card);
                break;
            case TutorialState.Battle_Result_Congratulation:
                ShowBattleTutorialPanel(1);
                WaitForTutorialState(TutorialState.Wait_Second_Battle_Complete);
                break;
            case TutorialState.To_Market_Page:
                ShowPopupTutorialPanel(2);
                SetNextTutorialState(TutorialState.Select_Market_General_Tag);   
                break;            
            case TutorialState.Select_Market_General_Tag:
                ShowBattleTutorialPanel(-77);
                SetNextTutorialState(TutorialState.Buy_General_Package);   
                break;                
            case TutorialState.Buy_General_Package:
                ShowListTutorialPanel(-1);
                SetNextTutorialState(TutorialState.Wait_Market_Buy_Popup_Show);
                break;
            case TutorialState.Wait_Market_Buy_Popup_Show:
                ShowPopupTutorialPanel(-93);
                SetNextTutorialState(TutorialState.Confirm_Package_Buy);
                break;
            case TutorialState.Confirm_Package_Buy:
                ShowListTutorialPanel(-1);
                blockerGO.SetActive(true);
                SetTutorialState(TutorialState.Wait_Card_Get_Anim_Finish);
                break;
            case TutorialState.Wait_Card_Get_Anim_Finish:
                ShowPopupTutorialPanel(-77);
                SetTutorialState(TutorialState.Select_Position);
                break;
            case TutorialState.To_First_Page:
                ShowMenuTutorialPanel(8);
                SetTutorialState(TutorialState.Select_Position);
                break;            
            case TutorialState.Select_Position:
                ShowMainTutorialPanel(30);
                // The formation panel enters tutorial mode and the general panel shows its
                // position guide in the same step. Both are set before moving on to
                // Select_Position_Slot.
                Main.gUIManager.formationPanel.SetTutorialMode(true);
                Main.gUIManager.generalPanel.ShowPositionGuide(true);
                SetTutorialState(TutorialState.Select_Position_Slot);
                break;
            case TutorialState.Select_Position_Slot:
                ShowListTutorialPanel(57);
                // Slot selection on the formation panel and the general list are both disabled
                // together at this step.
                Main.gUIManager.formationPanel.SetSlotEnable(false);
                Main.gUIManager.generalPanel.SetListEnable(false);
                SetTutorialState(TutorialState.Wait_Formation_Change_Popup_Hide);
                break;
            case TutorialState.Select_General:
                ShowMissionTutorialPanel(-67);
                SetTutorialState(TutorialState.Select_Main_Card_Slot);
                break;
            case TutorialState.General_Confirm:
                ShowMissionTutorialPanel(-111);
                SetNextTutorialState(TutorialState.Select_Formation_Change);   
                break;            
            case TutorialState.Select_Formation_Change:
                ShowBattleTutorialPanel(-1);
                SetTutorialState(TutorialState.Wait_Formation_Change_Popup_Show);   
                break;
            case TutorialState.Wait_Formation_Change_Popup_Show:
                ShowMissionTutorialPanel(45);
                WaitForTutorialState(TutorialState.Wait_System_Snatch_Predict);
                break;
            case TutorialState.Change_Formation:
                ShowMainTutorialPanel(-79);
                SetTutorialState(TutorialState.Formation_Confirm);
                break;
            case TutorialState.Formation_Confirm:
                ShowCardTutorialPanel(-1);
                WaitForTutorialState(TutorialState.Wait_Formation_Change_Popup_Hide);
                break;
            case TutorialState.Wait_Formation_Change_Popup_Hide:
                ShowPopupTutorialPanel(87);
                SetNextTutorialState(TutorialState.To_Intensify_Page);
                break;
            case TutorialState.To_Intensify_Page:
                ShowTargetTutorialPanel(-49);
                SetTutorialState(TutorialState.To_Intensify_Page_Next);
                break;
            case TutorialState.To_Intensify_Page_Next:
                ShowCardTutorialPanel(-30);
                WaitForTutorialState(TutorialState.Select_Target_Card);
                break;
            case TutorialState.Select_Main_Card_Slot:
                ShowBattleTutorialPanel(11);
                SetNextTutorialState(TutorialState.General_Confirm);
                break;
            case TutorialState.Select_Target_Card:
                ShowTargetTutorialPanel(-23);
                WaitForTutorialState(TutorialState.Target_Card_Confirm); 
                break;
            case TutorialState.Target_Card_Confirm:
                // This step shows no tutorial panel. The wait target is set first, then the
                // waiting panel is shown with 6 and an empty string, and only then is
                // SendTutorialRequest(8) called on the game client. Keep this order when changing
                // the step.
                WaitForTutorialState(TutorialState.Wait_System_Oblation);
                Main.ShowWaitingPanel(6, string.Empty);
                Main.gameClient.SendTutorialRequest(8); 
                break;
            case TutorialState.Wait_System_Oblation:
                // The waiting panel shown at Target_Card_Confirm is hidden here before the menu
                // panel appears.
                Main.HideWaitingPanel();
                ShowMenuTutorialPanel(-57);
                SetNextTutorialState(TutorialState.Select_Oblation_Card_Slot);
                break;
            case TutorialState.Select_Oblation_Card_Slot:
                ShowBattleTutorialPanel(97);
                SetTutorialState(TutorialState.Select_Oblation_Card);
                break;            
            case TutorialState.Select_Oblation_Card:
                // This is a guard on the oblation card selection. With 5 cards selected, Count is
                // less than 8, so the method returns before showing a panel or changing state, and
                // the next call checks again. With 8 or more selected, it shows the card panel and
                // moves to Oblation_Card_Confirm.
                if (Main.gUIManager.intensifyPanel.GetSelectedOblationCards().Count < 8) {
                    return;
                }                
                ShowCardTutorialPanel(-37);
                SetTutorialState(TutorialState.Oblation_Card_Confirm);
                break;
            case TutorialState.Oblation_Card_Confirm:
                ShowBattleTutorialPanel(7);            
                WaitForTutorialState(TutorialState.Intensify_Confirm);
                break;
            case TutorialState.Intensify_Confirm:
                ShowMissionTutorialPanel(-1);
                // blockerGO is switched off here, after it was switched on at earlier steps such
                // as Confirm_Package_Buy.
                blockerGO.SetActive(false);
                WaitForTutorialState(TutorialState.Wait_System_Enemy_List);   
                break;
            case TutorialState.Wait_Intensify_Anim_Finish:
                ShowCardTutorialPanel(-8);
                SetNextTutorialState(TutorialState.To_Fighting_Page);
                break;
            case TutorialState.To_Fighting_Page:
                ShowMissionTutorialPanel(99);
                SetNextTutorialState(TutorialState.Select_Main_Card_Slot);
                break;
            case TutorialState.To_Fighting_Page_Next:
                ShowPopupTutorialPanel(-1);
                WaitForTutorialState(TutorialState.Mission_List_Induction);
                break;
            case TutorialState.Wait_System_Enemy_List:
                ShowListTutorialPanel(-62);
                WaitForTutorialState(TutorialState.Select_Enemy);
                break;
            case TutorialState.Select_Enemy:
                ShowListTutorialPanel(-1);
                SetTutorialState(TutorialState.Wait_System_Fight_Predict);
                // The loading panel is shown with 5 and an empty string, after SetTutorialState
                // has already been called. Wait_System_Fight_Predict calls HideWaitingPanel on the
                // following step.
                Main.ShowLoadingPanel(5, string.Empty);
                break;
            case TutorialState.Wait_System_Fight_Predict:
                // HideWaitingPanel runs before the battle panel is shown for this step.
                Main.HideWaitingPanel();
                ShowBattleTutorialPanel(-1);
                SetTutorialState(TutorialState.Wait_Fight_Predict_Popup_Show);
                break;
            case TutorialState.Wait_Fight_Predict_Popup_Show:
                ShowPopupTutorialPanel(-95);
                SetNextTutorialState(TutorialState.Confirm_Fight_Predict);
                break;
            case TutorialState.Confirm_Fight_Predict:
                ShowPopupTutorialPanel(-1);
                SetTutorialState(TutorialState.Wait_Second_Battle_Start);
                break;
            case TutorialState.Wait_Second_Battle_Start:
                ShowMainTutorialPanel(-1);
                blockerGO.SetActive(false);
                SetTutorialState(TutorialState.Mission_Induction_Bonus_Reward);
                break;
            case TutorialState.Wait_Second_Battle_Complete:
                ShowPopupTutorialPanel(121);
                SetNextTutorialState(TutorialState.Confirm_Level_Up);
                break;
            case TutorialState.Confirm_Level_Up:
                ShowMenuTutorialPanel(57);
                SetTutorialState(TutorialState.Wait_Snatch_Predict_Popup_Show);
                break;
            case TutorialState.Confirm_Fight_Result:
                ShowPopupTutorialPanel(-75);
                WaitForTutorialState(TutorialState.To_Composite_Page);
                break;
            case TutorialState.To_Composite_Page:
                ShowMenuTutorialPanel(80);
                SetTutorialState(TutorialState.Select_Composite_Material);
                break;
            case TutorialState.Select_Composite_Material:
                ShowListTutorialPanel(-1);
                SetTutorialState(TutorialState.Wait_System_Target_List);
                break;
            case TutorialState.Wait_System_Target_List:
                ShowMainTutorialPanel(86);
                SetTutorialState(TutorialState.Select_Snatch_Target);
                break;
            case TutorialState.Select_Snatch_Target:
                ShowMissionTutorialPanel(-1);
                SetNextTutorialState(TutorialState.Wait_System_Snatch_Predict);
                // The loading panel is shown with 0 and an empty string, after
                // SetNextTutorialState. Wait_System_Snatch_Predict calls HideWaitingPanel when it
                // is reached.
                Main.ShowLoadingPanel(0, string.Empty);
                break;
            case TutorialState.Wait_System_Snatch_Predict:
                // HideWaitingPanel is called on entry to this step, before the battle panel is
                // shown.
                Main.HideWaitingPanel();
                ShowBattleTutorialPanel(-1);
                WaitForTutorialState(TutorialState.Wait_Fight_Predict_Popup_Show);
                break;
            case TutorialState.Wait_Snatch_Predict_Popup_Show:
                ShowMenuTutorialPanel(54);
                WaitForTutorialState(TutorialState.To_Intensify_Page);
                break;
            case TutorialState.Confirm_Snatch_Predict:
                ShowMissionTutorialPanel(-1);
                SetNextTutorialState(TutorialState.Battle_Result_Congratulation);
                break;
            case TutorialState.Wait_Third_Battle_Start:
                ShowMissionTutorialPanel(-1);
                blockerGO.SetActive(false);
                WaitForTutorialState(TutorialState.Wait_Third_Battle_Complete);
                break;
            case TutorialState.Wait_Third_Battle_Complete:
                ShowCardTutorialPanel(-5);
                SetTutorialState(TutorialState.Battle_Result_Congratulation);
                break;
            case TutorialState.Confirm_Snatch_Result:
                ShowMainTutorialPanel(-24);
                WaitForTutorialState(TutorialState.To_Information_Page);
                break;
            case TutorialState.To_Information_Page:
                ShowBattleTutorialPanel(-1);
                blockerGO.SetActive(false);
                SetTutorialState(TutorialState.Wait_Information_Close);
                break;
            case TutorialState.Wait_Information_Close:
                ShowTargetTutorialPanel(-1);
                // This case is the end of the tutorial. The state is set to End before
                // TutorialComplete runs, and because End has no case, later calls to this method
                // do nothing.
                SetTutorialState(TutorialState.End);
                TutorialComplete();
                // The check is made on returnPanel, but the panel is opened by returnPanelType.
                // When returnPanel is null, no panel is opened.
                if (Main.gUIManager.returnPanel != null) {
                    Main.gUIManager.OpenPanel(Main.gUIManager.returnPanelType);
                }
                // isTutorial on the game client is cleared only here, after TutorialComplete and
                // after the return panel has been opened.
                Main.gameClient.isTutorial = false;
                // A daily reward popup deferred during the tutorial is shown here. The flag is
                // then cleared so the popup is shown at most once from this path.
                if (Main.isDailyRewardPopupWait) {
                    Main.gUIManager.dailyRewardPopup.SetActive(true);
                    Main.isDailyRewardPopupWait = false;
                }                
                break;            
        }
    }
}
