/*
 * Runs the guided tutorial one step per call. AdvanceTutorial reads currentState, and most steps
 * then show a guide element: a panel, arrow, dialog, finger, mask, highlight, focus or target
 * panel. Each handled step then moves on through SetTutorialState, ChangeTutorialState or
 * QueueTutorialState. Some steps also toggle the shared blockerGO overlay, lock or unlock controls
 * on the mission, formation and menu panels, or show and hide the global waiting panel around a
 * server request. The last step ends tutorial mode on the game client and shows any panel or daily
 * reward popup that was held back.
 */
using System;
using UnityEngine;

public partial class PanelTutorial : MonoBehaviour
{
	/// <summary>
	/// Each case shows the guide for the step held in currentState and names the next state. A step
	/// can also return early without changing anything when its condition is not met. States with
	/// no case fall through the switch and do nothing, so calling this in such a state is harmless.
	/// </summary>
	public void AdvanceTutorial()
	{
		// The state is read once into a local. The switch acts on the value at entry, so a
		// transition made inside a case cannot run a second case in the same call; reaching the
		// next step takes another call.
		PanelTutorial.Tutorial_State tutorial_State = this.currentState;
		switch (tutorial_State)
		{
		case PanelTutorial.Tutorial_State.Select_Startup_General:
			this.ShowGuidePanel(0);
			this.QueueTutorialState(PanelTutorial.Tutorial_State.To_Mission_Page);
			break;
		case PanelTutorial.Tutorial_State.To_Mission_Page:
			this.ShowTargetTutorialPanel(4);
			this.QueueTutorialState(PanelTutorial.Tutorial_State.Mission_List_Induction);
			break;
		// This step and several below pass -1 to a Show* helper and then flip blockerGO. The
		// overlay's active flag at each step is part of the flow, so moving or dropping one of
		// these SetActive calls changes what the player can touch in the following step.
		case PanelTutorial.Tutorial_State.Mission_Induction_Normal:
			this.ShowGuideArrow(-1);
			this.blockerGO.SetActive(true);
			this.ChangeTutorialState(PanelTutorial.Tutorial_State.To_Mission_Page);
			break;
		case PanelTutorial.Tutorial_State.Wait_Normal_Mission_Reward:
			this.ShowGuideArrow(1);
			this.SetTutorialState(PanelTutorial.Tutorial_State.To_Mission_Page);
			break;
		case PanelTutorial.Tutorial_State.Mission_Induction_Bonus_Reward:
			this.ShowGuideHighlight(-1);
			this.blockerGO.SetActive(true);
			this.SetTutorialState(PanelTutorial.Tutorial_State.Wait_First_Battle_Start);
			break;
		// Freezes scrolling of the mission list before the following list step, so the entry the
		// guide points at stays where the guide expects it.
		case PanelTutorial.Tutorial_State.Wait_Bonus_Mission_Reward:
			this.ShowTargetTutorialPanel(2);
			this.SetTutorialState(PanelTutorial.Tutorial_State.Mission_List_Induction);
			Main.gUIManager.panelMission.SetListScrollEnable(false);
			// Stores the fixed 1210 offset in the shared tutorialOffset field at the same moment
			// the list is frozen. The value is set only here in this method.
			this.tutorialOffset = 1210f;
			break;
		// Drag on the mission detail and the tabs are both disabled, and the mission at index 0 is
		// selected. The view is then fixed on the first entry whatever the player last had open.
		case PanelTutorial.Tutorial_State.Mission_List_Induction:
			this.ShowTargetTutorialPanel(3);
			Main.gUIManager.panelMission.SetMissionDetailDragEnable(false);
			Main.gUIManager.panelMission.SetTabEnable(false);
			Main.gUIManager.panelMission.SelectMission(0);
			this.QueueTutorialState(PanelTutorial.Tutorial_State.Mission_Induction_Bonus_Reward);
			break;
		case PanelTutorial.Tutorial_State.Mission_Induction_Enemy:
			Main.gUIManager.panelMission.SetMissionDetailDragEnable(false);
			this.ShowGuideFinger(-1);
			this.blockerGO.SetActive(false);
			this.ChangeTutorialState(PanelTutorial.Tutorial_State.Mission_List_Induction);
			break;
		case PanelTutorial.Tutorial_State.Wait_First_Battle_Start:
			this.ShowGuideDialog(-1);
			this.blockerGO.SetActive(false);
			this.SetTutorialState(PanelTutorial.Tutorial_State.Confirm_Fight_Result);
			break;
		case PanelTutorial.Tutorial_State.Wait_First_Battle_Complete:
			this.ShowGuideArrow(0);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-64));
			break;
		case PanelTutorial.Tutorial_State.Battle_Result_Congratulation:
			this.ShowGuideDialog(5);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)(-72));
			break;
		case PanelTutorial.Tutorial_State.To_Market_Page:
			this.ShowTargetTutorialPanel(6);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)(-2));
			break;
		case PanelTutorial.Tutorial_State.Select_Market_General_Tag:
			this.ShowGuidePanel(97);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)(-122));
			break;
		case PanelTutorial.Tutorial_State.Buy_General_Package:
			this.ShowGuideDialog(-1);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)(-52));
			break;
		case PanelTutorial.Tutorial_State.Wait_Market_Buy_Popup_Show:
			this.ShowTargetTutorialPanel(-55);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)89);
			break;
		case PanelTutorial.Tutorial_State.Confirm_Package_Buy:
			this.ShowGuideDialog(-1);
			this.blockerGO.SetActive(false);
			this.SetTutorialState((PanelTutorial.Tutorial_State)66);
			break;
		case PanelTutorial.Tutorial_State.Wait_Card_Get_Anim_Finish:
			this.ShowGuideDialog(-99);
			this.SetTutorialState((PanelTutorial.Tutorial_State)107);
			break;
		case PanelTutorial.Tutorial_State.To_First_Page:
			this.ShowGuidePanel(-81);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)(-78));
			break;
		// The formation panel's position selection is enabled and the menu buttons are disabled
		// together, so the player can act on positions but cannot leave the page through the menu
		// during this step.
		case PanelTutorial.Tutorial_State.Select_Position:
			this.ShowGuideMask(125);
			Main.gUIManager.panelFormation.SetPositionSelectEnable(true);
			Main.gUIManager.panelMenu.SetButtonsEnable(false);
			this.QueueTutorialState(PanelTutorial.Tutorial_State.Wait_First_Battle_Start);
			break;
		// Follows the same pattern as the position step, applied to slot selection, with the menu
		// still disabled.
		case PanelTutorial.Tutorial_State.Select_Position_Slot:
			this.ShowGuideArrow(56);
			Main.gUIManager.panelFormation.SetSlotSelectEnable(true);
			Main.gUIManager.panelMenu.SetButtonsEnable(false);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)123);
			break;
		case PanelTutorial.Tutorial_State.Select_General:
			this.ShowGuideHighlight(16);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)(-126));
			break;
		case PanelTutorial.Tutorial_State.General_Confirm:
			this.ShowGuideArrow(-106);
			this.SetTutorialState(PanelTutorial.Tutorial_State.Wait_Information_Close);
			break;
		case PanelTutorial.Tutorial_State.Select_Formation_Change:
			this.ShowGuideMask(-1);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)(-67));
			break;
		case PanelTutorial.Tutorial_State.Wait_Formation_Change_Popup_Show:
			this.ShowGuideFocus(127);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-83));
			break;
		case PanelTutorial.Tutorial_State.Change_Formation:
			this.ShowTargetTutorialPanel(-76);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-82));
			break;
		case PanelTutorial.Tutorial_State.Formation_Confirm:
			this.ShowGuideMask(-1);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)89);
			break;
		case PanelTutorial.Tutorial_State.Wait_Formation_Change_Popup_Hide:
			this.ShowGuideMask(63);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-25));
			break;
		case PanelTutorial.Tutorial_State.To_Intensify_Page:
			this.ShowGuideFinger(-115);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)(-62));
			break;
		case PanelTutorial.Tutorial_State.To_Intensify_Page_Next:
			this.ShowGuideFocus(14);
			this.QueueTutorialState(PanelTutorial.Tutorial_State.All_Tutorial_Finished);
			break;
		case PanelTutorial.Tutorial_State.Select_Main_Card_Slot:
			this.ShowGuideArrow(-51);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)114);
			break;
		case PanelTutorial.Tutorial_State.Select_Target_Card:
			this.ShowGuideFocus(-58);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)(-110));
			break;
		// This is the only case that sends a request to the server. It records the waiting state
		// first, then shows the loading panel, then sends request 7u.
		case PanelTutorial.Tutorial_State.Target_Card_Confirm:
			// Because the state is set before the request goes out, currentState already reads
			// Wait_System_Snatch_Predict by the time anything reacts to the reply.
			this.SetTutorialState(PanelTutorial.Tutorial_State.Wait_System_Snatch_Predict);
			Main.ShowLoadingPanel(4, string.Empty);
			Main.gameClient.SendRequest(7u);
			break;
		// Wait_System_ states dismiss the global waiting panel before showing their guide.
		// Wait_System_Fight_Predict and Wait_System_Snatch_Predict do the same below.
		case PanelTutorial.Tutorial_State.Wait_System_Oblation:
			Main.HideWaitingPanel();
			this.ShowGuideArrow(-29);
			this.SetTutorialState((PanelTutorial.Tutorial_State)103);
			break;
		case PanelTutorial.Tutorial_State.Select_Oblation_Card_Slot:
			this.ShowTargetTutorialPanel(-53);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-27));
			break;
		// This is the only step that can refuse to advance.
		case PanelTutorial.Tutorial_State.Select_Oblation_Card:
			// With zero selected cards on the oblation panel the method returns before any guide
			// or state change. The step stays in place, and a later call checks again. For
			// example, a count of 0 returns, while a count of 1 shows the arrow and changes state.
			if (Main.gUIManager.panelOblation.GetSelectedCards().Count <= 0)
			{
				return;
			}
			this.ShowGuideArrow(-109);
			this.ChangeTutorialState(PanelTutorial.Tutorial_State.Confirm_Fight_Result);
			break;
		case PanelTutorial.Tutorial_State.Oblation_Card_Confirm:
			this.ShowTargetTutorialPanel(106);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)(-117));
			break;
		case PanelTutorial.Tutorial_State.Intensify_Confirm:
			this.ShowGuideArrow(-1);
			this.blockerGO.SetActive(false);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-34));
			break;
		case PanelTutorial.Tutorial_State.Wait_Intensify_Anim_Finish:
			this.ShowTargetTutorialPanel(-125);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-105));
			break;
		case PanelTutorial.Tutorial_State.To_Fighting_Page:
			this.ShowGuideDialog(83);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)67);
			break;
		case PanelTutorial.Tutorial_State.To_Fighting_Page_Next:
			this.ShowGuideMask(-1);
			this.SetTutorialState((PanelTutorial.Tutorial_State)62);
			break;
		case PanelTutorial.Tutorial_State.Wait_System_Enemy_List:
			this.ShowGuideMask(12);
			this.SetTutorialState(PanelTutorial.Tutorial_State.Select_Market_General_Tag);
			break;
		// Chooses the enemy and changes state, then shows the waiting panel with argument 4. A
		// later Wait_System_ step hides it again with HideWaitingPanel.
		case PanelTutorial.Tutorial_State.Select_Enemy:
			this.ShowGuidePanel(-1);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)(-64));
			Main.ShowWaitingPanel(4, string.Empty);
			break;
		case PanelTutorial.Tutorial_State.Wait_System_Fight_Predict:
			Main.HideWaitingPanel();
			this.ShowGuidePanel(-1);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)(-118));
			break;
		case PanelTutorial.Tutorial_State.Wait_Fight_Predict_Popup_Show:
			this.ShowGuideFinger(-74);
			this.QueueTutorialState(PanelTutorial.Tutorial_State.Wait_Intensify_Anim_Finish);
			break;
		case PanelTutorial.Tutorial_State.Confirm_Fight_Predict:
			this.ShowGuidePanel(-1);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)(-34));
			break;
		case PanelTutorial.Tutorial_State.Wait_Second_Battle_Start:
			this.ShowGuideFinger(-1);
			this.blockerGO.SetActive(true);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)93);
			break;
		case PanelTutorial.Tutorial_State.Wait_Second_Battle_Complete:
			this.ShowGuideArrow(71);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-94));
			break;
		case PanelTutorial.Tutorial_State.Confirm_Level_Up:
			this.ShowGuideDialog(46);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)73);
			break;
		case PanelTutorial.Tutorial_State.Confirm_Fight_Result:
			this.ShowGuideFinger(78);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)(-112));
			break;
		case PanelTutorial.Tutorial_State.To_Composite_Page:
			this.ShowGuideMask(5);
			this.SetTutorialState(PanelTutorial.Tutorial_State.Wait_Formation_Change_Popup_Show);
			break;
		case PanelTutorial.Tutorial_State.Select_Composite_Material:
			this.ShowGuideHighlight(-1);
			this.SetTutorialState(PanelTutorial.Tutorial_State.Confirm_Snatch_Predict);
			break;
		case PanelTutorial.Tutorial_State.Wait_System_Target_List:
			this.ShowGuideDialog(56);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-91));
			break;
		// Mirrors the enemy step for the snatch target: the state is set first, and then the
		// waiting panel is shown, here with argument 3.
		case PanelTutorial.Tutorial_State.Select_Snatch_Target:
			this.ShowGuideFocus(-1);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-85));
			Main.ShowWaitingPanel(3, string.Empty);
			break;
		// Dismisses the waiting panel raised by an earlier step, clears the mask by passing -1,
		// and changes state.
		case PanelTutorial.Tutorial_State.Wait_System_Snatch_Predict:
			Main.HideWaitingPanel();
			this.ShowGuideMask(-1);
			this.ChangeTutorialState((PanelTutorial.Tutorial_State)(-10));
			break;
		case PanelTutorial.Tutorial_State.Wait_Snatch_Predict_Popup_Show:
			this.ShowGuideHighlight(34);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)(-51));
			break;
		case PanelTutorial.Tutorial_State.Confirm_Snatch_Predict:
			this.ShowGuideHighlight(-1);
			this.SetTutorialState((PanelTutorial.Tutorial_State)(-2));
			break;
		case PanelTutorial.Tutorial_State.Wait_Third_Battle_Start:
			this.ShowGuidePanel(-1);
			this.blockerGO.SetActive(true);
			this.QueueTutorialState((PanelTutorial.Tutorial_State)(-125));
			break;
		case PanelTutorial.Tutorial_State.Wait_Third_Battle_Complete:
			this.ShowGuideDialog(-116);
			this.SetTutorialState((PanelTutorial.Tutorial_State)104);
			break;
		case PanelTutorial.Tutorial_State.Confirm_Snatch_Result:
			this.ShowGuideHighlight(-33);
			this.SetTutorialState(PanelTutorial.Tutorial_State.Wait_System_Target_List);
			break;
		// Hides the target panel and lowers blockerGO, then sets the state to None.
		case PanelTutorial.Tutorial_State.To_Information_Page:
			this.ShowTargetTutorialPanel(-1);
			this.blockerGO.SetActive(false);
			this.SetTutorialState(PanelTutorial.Tutorial_State.None);
			break;
		// Final step of the tutorial. Its order is: set the closing state, run OnTutorialComplete,
		// show any pending panel, clear the client's tutorial flag, and then show any held-back
		// daily reward popup.
		case PanelTutorial.Tutorial_State.Wait_Information_Close:
			this.ShowGuideArrow(-1);
			this.SetTutorialState((PanelTutorial.Tutorial_State)111);
			this.OnTutorialComplete();
			// A panel that was queued in gUIManager.pendingPanel is shown only now, once the
			// tutorial is done. If nothing was queued, this is skipped.
			if (Main.gUIManager.pendingPanel != null)
			{
				Main.gUIManager.ShowPanel(Main.gUIManager.pendingPanel);
			}
			// Clears the client's tutorial mode flag only after the completion callback and the
			// pending panel have been handled.
			Main.gameClient.isTutorialMode = false;
			// The daily reward popup is activated only if Main recorded that it was waiting.
			// Clearing isDailyRewardPopupWait afterwards stops the same popup from being shown a
			// second time.
			if (Main.isDailyRewardPopupWait)
			{
				Main.gUIManager.dailyRewardPopupGO.SetActive(true);
				Main.isDailyRewardPopupWait = false;
			}
			break;
		}
	}
}
