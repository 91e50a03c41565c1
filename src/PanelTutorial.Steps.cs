/*
 * Runs a guided tutorial as a step machine whose whole state is one int, currentState, holding a
 * TutorialState value. Screens report each finished action through NextTutorial or one of its
 * alias methods. NextTutorial calls OnTutorialNext, whose case for the current step shows a hint
 * page, may switch the blocker object or UI-manager controls on or off, and stores the step that
 * follows. When a step has no case and its name begins with Wait_, NextTutorial moves it to the
 * next enum member and runs that case, so the enum's declared order is part of the flow.
 * TutorialBeginning resumes at the step stored on the player, and the Wait_Information_Close case
 * ends the tutorial and returns the screen to the main panel.
 */
using UnityEngine;
using System;

public partial class PanelTutorial : MonoBehaviour
{
	/// <summary>
	/// Performs the current step's action once and writes its successor into currentState; it never
	/// loops, so each call advances through at most one case. Steps with no case, and any stored
	/// number outside the enum, fall through the switch and leave currentState and the screen
	/// untouched. NextTutorial relies on that to spot a waiting step by comparing the value before
	/// and after.
	/// </summary>
	public void OnTutorialNext ()
	{
		// The int is cast without a range check; a value such as 500 from saved progress names no
		// member and simply matches no case.
		switch ((TutorialState)currentState) {
		case TutorialState.Select_Startup_General:
			ShowTutorialArrow (1);
			ChangeTutorialState (TutorialState.To_Mission_Page);
			break;
		case TutorialState.To_Mission_Page:
			ShowTutorialHighlight (6);
			SetTutorialState (TutorialState.Mission_List_Induction);
			break;
		case TutorialState.Mission_Induction_Normal:
			ShowTutorialDialog (-1);
			// Only some cases touch blockerGO, so it keeps whatever state the last such case left.
			// Here it turns on and stays on until a case that sets it false, such as
			// Mission_Induction_Bonus_Reward, or CloseTutorial runs.
			blockerGO.SetActive (true);
			ChangeTutorialState (TutorialState.Select_Startup_General);
			break;
		case TutorialState.Wait_Normal_Mission_Reward:
			ShowTutorialArrow (1);
			ChangeTutorialState (TutorialState.Mission_Induction_Bonus_Reward);
			break;
		case TutorialState.Mission_Induction_Bonus_Reward:
			ShowTargetTutorialPanel (-1);
			blockerGO.SetActive (false);
			// The step stored is the one already held, so a NextTutorial call finds currentState
			// unchanged. Since the name doesn't start with Wait_, no bump follows, and every
			// further call repeats this case.
			SetTutorialState (TutorialState.Mission_Induction_Bonus_Reward);
			break;
		case TutorialState.Wait_Bonus_Mission_Reward:
			ShowTutorialFinger (6);
			DelayTutorialState (TutorialState.Wait_Normal_Mission_Reward);
			Main.gUIManager.Mission.SetRewardButtonEnable (false);
			waitTime = 496f;
			break;
		case TutorialState.Mission_List_Induction:
			ShowTargetTutorialPanel (4);
			// List dragging is switched off, every current mission is enabled, and the list is
			// moved to index 0, so the player can't scroll the first mission away while this
			// step's hint shows.
			Main.gUIManager.Mission.SetMissionListDragEnable (false);
			Main.gUIManager.Mission.SetAllCurrentMissionEnable (true);
			Main.gUIManager.Mission.GoToMission (0);
			SetTutorialState (TutorialState.Mission_Induction_Enemy);
			break;

		case TutorialState.Mission_Induction_Enemy:
			Main.gUIManager.Mission.SetMissionDetailDragEnable (false);
			ShowTutorialHighlight (-1);
			blockerGO.SetActive (true);
			DelayTutorialState (TutorialState.Mission_Induction_Bonus_Reward);
			break;
		case TutorialState.Wait_First_Battle_Start:
			ShowTutorialFinger (-1);
			blockerGO.SetActive (false);
			// Wait_First_Battle_Result has no case, so the next NextTutorial call bumps it to
			// Wait_First_Battle_Complete and runs that case in the same call: one report moves
			// currentState from 9 to 10 to 11 (Wait_System_Enemy_List).
			DelayTutorialState (TutorialState.Wait_First_Battle_Result);
			break;
		case TutorialState.Wait_First_Battle_Complete:
			ShowTutorialFinger (4);
			ChangeTutorialState (TutorialState.Wait_System_Enemy_List);
			break;
		case  TutorialState.Battle_Result_Congratulation:
			ShowTutorialDialog (5);
			ChangeTutorialState (TutorialState.All_Tutorial_Finished);
			break;
		case TutorialState.To_Market_Page:
			ShowTutorialMask (1);
			SetTutorialState (TutorialState.Wait_Market_Page_Show);
			break;
		case TutorialState.Select_Market_General_Tag:
			ShowTutorialHighlight (-99);
			SetTutorialState (TutorialState.Intensify_Confirm);
			break;
		case TutorialState.Buy_General_Package:
			ShowTutorialDialog (-1);
			SetTutorialState (TutorialState.Wait_Package_Buy_Popup_Show);
			break;
		case TutorialState.Wait_Market_Buy_Popup_Show:
			ShowTutorialArrow (-113);
			SetTutorialState (TutorialState.Wait_Popup_Close);
			break;
		case TutorialState.Confirm_Package_Buy:
			ShowTutorialArrow (-1);
			blockerGO.SetActive (false);
			ChangeTutorialState (TutorialState.Select_Oblation_Card_Slot);
			break;
		case TutorialState.Wait_Card_Get_Anim_Finish:
			ShowTutorialHighlight (37);
			ChangeTutorialState (TutorialState.Wait_Card_Get_Popup_Hide);
			break;
		case TutorialState.To_First_Page:
			ShowTutorialGuide (42);
			DelayTutorialState (TutorialState.Intensify_Confirm);
			break;
		case TutorialState.Select_Position:
			ShowTutorialTip (103);
			Main.gUIManager.Position.SetPositionSelectEnable (false);
			Main.gUIManager.Team.SetTeamDragEnable (false);
			SetTutorialState (TutorialState.Wait_Position_Select);
			break;
		case TutorialState.Select_Position_Slot:
			ShowTutorialDialog (-120);
			Main.gUIManager.Position.SetSlotSelectEnable (false);
			Main.gUIManager.Team.SetTeamSelectEnable (false);
			DelayTutorialState (TutorialState.Wait_Information_Close);
			break;
		case TutorialState.Select_General:
			ShowTutorialArrow (6);
			ChangeTutorialState (TutorialState.Wait_General_List_Show);
			break;
		case TutorialState.General_Confirm:
			ShowTutorialDialog (-99);
			SetTutorialState (TutorialState.Wait_General_Confirm_Popup_Hide);
			break;
		case TutorialState.Select_Formation_Change:
			ShowTutorialGuide (-1);
			ChangeTutorialState (TutorialState.Wait_First_Battle_Result);
			break;
		case TutorialState.Wait_Formation_Change_Popup_Show:
			ShowTutorialFinger (71);
			ChangeTutorialState (TutorialState.Wait_Formation_List_Show);
			break;
		case TutorialState.Change_Formation:
			ShowTutorialDialog (-14);
			ChangeTutorialState (TutorialState.Wait_System_Snatch_Predict);
			break;
		case TutorialState.Formation_Confirm:
			ShowTutorialTip (-1);
			ChangeTutorialState (TutorialState.Wait_Formation_Confirm_Finish);
			break;

		case TutorialState.Wait_Formation_Change_Popup_Hide:
			ShowTutorialGuide (-33);
			SetTutorialState (TutorialState.Wait_Formation_Change_Finish);
			break;
		case TutorialState.To_Intensify_Page:
			ShowTutorialDialog (-8);
			DelayTutorialState (TutorialState.Wait_Intensify_Page_Show);
			break;
		case TutorialState.To_Intensify_Page_Next:
			ShowTutorialGuide (40);
			ChangeTutorialState (TutorialState.Wait_Main_Card_List_Show);
			break;
		case TutorialState.Select_Main_Card_Slot:
			ShowTutorialArrow (89);
			ChangeTutorialState (TutorialState.Wait_Target_Card_List_Show);
			break;
		case TutorialState.Select_Target_Card:
			ShowTutorialArrow (-115);
			ChangeTutorialState (TutorialState.Wait_Target_Card_Confirm);
			break;
		case TutorialState.Target_Card_Confirm:
			SetTutorialState (TutorialState.Wait_Oblation_Result);
			// The waiting panel opened here is closed by HideWaitingPanel in the
			// Wait_System_Oblation case. That member follows Wait_Oblation_Result in the enum, so
			// it is reached through NextTutorial's Wait_ bump.
			Main.ShowWaitingPanel (6, string.Empty);
			Main.gPlayer.SaveTutorialStep (4u);
			break;
		case TutorialState.Wait_System_Oblation:
			Main.HideWaitingPanel ();
			ShowTutorialFinger (58);
			ChangeTutorialState (TutorialState.Wait_Oblation_Anim_Finish);
			break;
		case TutorialState.Select_Oblation_Card_Slot:
			ShowTargetTutorialPanel (-7);
			ChangeTutorialState (TutorialState.Wait_Oblation_Card_List_Show);
			break;
		case TutorialState.Select_Oblation_Card:
			// Until six cards are selected, the method returns before any state change. With 5
			// selected a call does nothing, and since Select_Oblation_Card doesn't start with
			// Wait_, NextTutorial adds no bump. The check therefore repeats on each later call
			// until the sixth card moves the step to Wait_Oblation_Card_Select_Finish.
			if (Main.gUIManager.Oblation.GetSelectedCards ().Count < 6) {
				return;
			}
			ShowTargetTutorialPanel (-91);
			ChangeTutorialState (TutorialState.Wait_Oblation_Card_Select_Finish);
			break;
		case TutorialState.Oblation_Card_Confirm:
			ShowTutorialGuide (-4);
			DelayTutorialState (TutorialState.Oblation_Card_Confirm_Finish);
			break;
		case TutorialState.Intensify_Confirm:
			ShowTargetTutorialPanel (-1);
			blockerGO.SetActive (true);
			ChangeTutorialState (TutorialState.Wait_Intensify_Result);
			break;
		case TutorialState.Wait_Intensify_Anim_Finish:
			ShowTutorialMask (63);
			ChangeTutorialState (TutorialState.Wait_Intensify_Result_Close);
			break;
		case TutorialState.To_Fighting_Page:
			ShowTutorialTip (37);
			DelayTutorialState (TutorialState.To_Fighting_Page_0);
			break;
		case TutorialState.To_Fighting_Page_Next:
			ShowTutorialHighlight (-1);
			ChangeTutorialState (TutorialState.Wait_Level_Up_Popup_Show);
			break;
		case TutorialState.Wait_System_Enemy_List:
			ShowTutorialDialog (-64);
			DelayTutorialState (TutorialState.Wait_Enemy_List_Show);
			break;
		case TutorialState.Select_Enemy:
			ShowTutorialMask (-1);
			DelayTutorialState (TutorialState.Wait_Fight_Predict_Request);
			// As with the oblation step, this waiting panel is closed in
			// Wait_System_Fight_Predict, the member right after Wait_Fight_Predict_Request, which
			// NextTutorial reaches by the Wait_ bump.
			Main.ShowWaitingPanel (5, string.Empty);
			break;
		case TutorialState.Wait_System_Fight_Predict:
			Main.HideWaitingPanel ();
			ShowTutorialArrow (-1);
			DelayTutorialState (TutorialState.Select_Composite_Material);
			break;
		case TutorialState.Wait_Fight_Predict_Popup_Show:
			ShowTutorialFinger (37);
			SetTutorialState (TutorialState.Wait_Fight_Predict_Popup_Hide);
			break;
		case TutorialState.Confirm_Fight_Predict:
			ShowTutorialTip (-1);
			DelayTutorialState (TutorialState.Wait_Second_Battle_Prepare);
			break;
		case TutorialState.Wait_Second_Battle_Start:
			ShowTutorialDialog (-1);
			blockerGO.SetActive (false);
			ChangeTutorialState (TutorialState.Wait_Second_Battle_Result);
			break;
		case TutorialState.Wait_Second_Battle_Complete:
			ShowTutorialDialog (83);
			DelayTutorialState (TutorialState.Wait_Level_Up_Popup_Hide);
			break;
		case TutorialState.Confirm_Level_Up:
			ShowTutorialGuide (-57);
			DelayTutorialState (TutorialState.Confirm_Fight_Predict_Finish);
			break;
		case TutorialState.Confirm_Fight_Result:
			ShowTutorialTip (-123);
			ChangeTutorialState (TutorialState.Wait_Popup_Close);
			break;
		case TutorialState.To_Composite_Page:
			ShowTargetTutorialPanel(-48);
			DelayTutorialState (TutorialState.Wait_Level_Up_Popup_Hide);
			break;
		case TutorialState.Select_Composite_Material:
			ShowTutorialArrow (-1);
			DelayTutorialState (TutorialState.Wait_Composite_Material_Select);
			break;
		case TutorialState.Wait_System_Target_List:
			ShowTutorialTip (-115);
			ChangeTutorialState (TutorialState.Wait_Snatch_Target_Select);
			break;
		case TutorialState.Select_Snatch_Target:
			ShowTutorialArrow (-1);
			DelayTutorialState (TutorialState.Wait_Snatch_Predict_Request);
			Main.ShowWaitingPanel (7, string.Empty);
			break;
		case TutorialState.Wait_System_Snatch_Predict:
			Main.HideWaitingPanel ();
			ShowTutorialHighlight (-1);
			SetTutorialState (TutorialState.Confirm_Fight_Predict);
			break;
		case TutorialState.Wait_Snatch_Predict_Popup_Show:
			ShowTutorialTip (-12);
			SetTutorialState (TutorialState.Wait_Snatch_Predict_Popup_Hide);
			break;
		case TutorialState.Confirm_Snatch_Predict:
			ShowTutorialMask (-1);
			DelayTutorialState (TutorialState.Wait_Third_Battle_Prepare);
			break;
		case TutorialState.Wait_Third_Battle_Start:
			ShowTutorialHighlight (-1);
			blockerGO.SetActive (false);
			DelayTutorialState (TutorialState.Wait_Third_Battle_Result);
			break;
		case TutorialState.Wait_Third_Battle_Complete:
			ShowTutorialArrow (76);
			DelayTutorialState (TutorialState.Wait_System_Target_List);
			break;
		case TutorialState.Confirm_Snatch_Result:
			ShowTutorialTip (45);
			SetTutorialState (TutorialState.Confirm_Fight_Predict);
			break;
		case TutorialState.To_Information_Page:
			ShowTutorialHighlight (-1);
			blockerGO.SetActive (true);
			ChangeTutorialState (TutorialState.Wait_Information_Show);
			break;
		case TutorialState.Wait_Information_Close:
			ShowTutorialArrow (-1);
			ChangeTutorialState (TutorialState.Wait_Tutorial_Finish);
			// EndTutorial deactivates this GameObject, but as a plain call it returns here, and
			// the rest of the case still runs in the same frame.
			EndTutorial ();

			// The main panel is shown only when some panel is current; with none, the UI is left
			// as it is.
			if (Main.gUIManager.currentPanel != null) {
				Main.gUIManager.ShowPanel (Main.gUIManager.mainPanel);
			}
			// isTutorial goes false only after the hints are closed and the finish is reported,
			// ending the flag TutorialBeginning set.
			Main.gPlayer.isTutorial = false;

			// A daily reward popup held back during the tutorial is shown now, and its flag
			// cleared, so it opens only once.
			if (Main.isDailyRewardPopupWait) {
				Main.gUIManager.dailyRewardPopupGO.SetActive (true);
				Main.isDailyRewardPopupWait = false;
			}
			break;
		}
	}
	// The tutorial's steps, in order: a step that no case moves on waits for the screen that it
	// points at, whose next call moves past it.
	public enum TutorialState
	{
		Select_Startup_General, To_Mission_Page, Mission_List_Induction, Mission_Induction_Normal,
		Wait_Normal_Mission_Reward, Mission_Induction_Bonus_Reward, Wait_Bonus_Mission_Reward,
		Mission_Induction_Enemy, Wait_First_Battle_Start, Wait_First_Battle_Result, Wait_First_Battle_Complete,
		Wait_System_Enemy_List, Battle_Result_Congratulation, All_Tutorial_Finished, To_Market_Page,
		Wait_Market_Page_Show, Select_Market_General_Tag, Intensify_Confirm, Buy_General_Package,
		Wait_Package_Buy_Popup_Show, Wait_Market_Buy_Popup_Show, Wait_Popup_Close, Confirm_Package_Buy,
		Select_Oblation_Card_Slot, Wait_Card_Get_Anim_Finish, Wait_Card_Get_Popup_Hide, To_First_Page,
		Select_Position, Wait_Position_Select, Select_Position_Slot, Wait_Information_Close,
		Select_General, Wait_General_List_Show, General_Confirm, Wait_General_Confirm_Popup_Hide,
		Select_Formation_Change, Wait_Formation_Change_Popup_Show, Wait_Formation_List_Show,
		Change_Formation, Wait_System_Snatch_Predict, Formation_Confirm, Wait_Formation_Confirm_Finish,
		Wait_Formation_Change_Popup_Hide, Wait_Formation_Change_Finish, To_Intensify_Page,
		Wait_Intensify_Page_Show, To_Intensify_Page_Next, Wait_Main_Card_List_Show, Select_Main_Card_Slot,
		Wait_Target_Card_List_Show, Select_Target_Card, Wait_Target_Card_Confirm, Target_Card_Confirm,
		Wait_Oblation_Result, Wait_System_Oblation, Wait_Oblation_Anim_Finish, Wait_Oblation_Card_List_Show,
		Select_Oblation_Card, Wait_Oblation_Card_Select_Finish, Oblation_Card_Confirm, Oblation_Card_Confirm_Finish,
		Wait_Intensify_Result, Wait_Intensify_Anim_Finish, Wait_Intensify_Result_Close, To_Fighting_Page,
		To_Fighting_Page_0, To_Fighting_Page_Next, Wait_Level_Up_Popup_Show, Wait_Enemy_List_Show,
		Select_Enemy, Wait_Fight_Predict_Request, Wait_System_Fight_Predict, Select_Composite_Material,
		Wait_Fight_Predict_Popup_Show, Wait_Fight_Predict_Popup_Hide, Confirm_Fight_Predict,
		Wait_Second_Battle_Prepare, Wait_Second_Battle_Start, Wait_Second_Battle_Result, Wait_Second_Battle_Complete,
		Wait_Level_Up_Popup_Hide, Confirm_Level_Up, Confirm_Fight_Predict_Finish, Confirm_Fight_Result,
		To_Composite_Page, Wait_Composite_Material_Select, Wait_System_Target_List, Wait_Snatch_Target_Select,
		Select_Snatch_Target, Wait_Snatch_Predict_Request, Wait_Snatch_Predict_Popup_Show,
		Wait_Snatch_Predict_Popup_Hide, Confirm_Snatch_Predict, Wait_Third_Battle_Prepare,
		Wait_Third_Battle_Start, Wait_Third_Battle_Result, Wait_Third_Battle_Complete, Confirm_Snatch_Result,
		To_Information_Page, Wait_Information_Show, Wait_Tutorial_Finish
	}

	public enum VibrationType { None, Short, Long }

	// The step now (a TutorialState), the blocker over the screen, the time a delayed step waits,
	// the hint pages, and the instruction popups with their texts and close buttons.
	public int currentState;
	public GameObject blockerGO;
	public float waitTime;
	public System.Collections.Generic.List<GameObject> tutorials;
	public GameObject[] InstructionPanel;
	public UILabel[] InstructionMessage;
	public GOButton[] ButtonClose;

	// Each step's hint: the page with the index shows, the others hide.
	private void ShowTutorialArrow(int index) { ShowTutorial(index); }
	/// <summary>
	/// Like the arrow wrapper, each of these passes its index to ShowTutorial unchanged, so which
	/// wrapper a case calls doesn't change the page; only the number does.
	/// </summary>
	private void ShowTutorialHighlight(int index) { ShowTutorial(index); }
	private void ShowTutorialDialog(int index) { ShowTutorial(index); }
	private void ShowTargetTutorialPanel(int index) { ShowTutorial(index); }
	private void ShowTutorialFinger(int index) { ShowTutorial(index); }
	private void ShowTutorialMask(int index) { ShowTutorial(index); }
	private void ShowTutorialGuide(int index) { ShowTutorial(index); }
	private void ShowTutorialTip(int index) { ShowTutorial(index); }

	/// <summary>
	/// All three only store the step's number; none shows anything or waits, so a case's choice
	/// among them has no effect on the result.
	/// </summary>
	private void SetTutorialState(TutorialState state) { currentState = (int)state; }
	private void ChangeTutorialState(TutorialState state) { currentState = (int)state; }
	private void DelayTutorialState(TutorialState state) { currentState = (int)state; }

	// At start the player isn't known yet; the log-in starts the tutorial.
	public void Init()
	{
		TutorialBeginning();
	}

	// A player who hasn't finished the tutorial starts it at the step the server kept (none
	// before the log-in).
	public void TutorialBeginning()
	{
		// With no account yet (accountId 0) or the tutorial already finished, nothing changes:
		// isTutorial, currentState and the panel's active state stay as they were.
		if (Main.gPlayer.accountId == 0 || Main.gUserData.isTutorialFinished)
		{
			return;
		}
		Main.gPlayer.isTutorial = true;
		// The stored step is a uint cast to int and used as an enum member number; a number that
		// names no member matches no case in OnTutorialNext.
		currentState = (int)Main.gPlayer.tutorialStep;
		gameObject.SetActive(true);
		// OnTutorialNext is called directly, not through NextTutorial, so a stored Wait_ step
		// without a case gets no bump here and waits for the first screen report.
		OnTutorialNext();
	}

	// The screen pointed at was used: the step moves on, past a step that waited for it.
	public void NextTutorial()
	{
		// The step is kept so that a call that changed nothing can be told apart from one that
		// moved on.
		int step = currentState;
		OnTutorialNext();
		// Example: at Wait_Market_Page_Show (15) no case matches and the value stays 15. The name
		// starts with Wait_, so it becomes 16, Select_Market_General_Tag, whose case then stores
		// Intensify_Confirm (17). The upper bound keeps Wait_Tutorial_Finish, the last member,
		// from being pushed past the end.
		if (step == currentState && ((TutorialState)step).ToString().StartsWith("Wait_") && step < (int)TutorialState.Wait_Tutorial_Finish)
		{
			// Only one bump happens per call; if the next member also has no case, it waits for
			// the following report.
			currentState++;
			OnTutorialNext();
		}
	}

	// The last step: the server keeps the tutorial done, and the hints go.
	private void EndTutorial()
	{
		// The local flag is set before the network call, so TutorialBeginning returns early from
		// now on regardless of that call's outcome.
		Main.gUserData.isTutorialFinished = true;
		Main.netManager.FinishTutorial();
		CloseTutorial();
	}

	private void CloseTutorial()
	{
		blockerGO.SetActive(false);
		gameObject.SetActive(false);
	}

	private void FinishTutorial() { EndTutorial(); }
	/// <summary>
	/// ContinueTutorial and the public aliases below all run NextTutorial, so every one of them
	/// follows the same one-step-plus-bump rule.
	/// </summary>
	public void ContinueTutorial() { NextTutorial(); }
	private void buttonClose() { CloseTutorial(); }
	private void Vibrate(VibrationType type) { }

	// The other names the screens move the tutorial on by.
	public void ContinueTutorialQuest() { NextTutorial(); }
	public void DoTutorialQuest() { NextTutorial(); }
	public void DoTutorialFight() { NextTutorial(); }
	public void FinishTutorialStep() { NextTutorial(); }
	public void Proceed() { NextTutorial(); }
	public void AdvanceAfterMaterialSelected() { NextTutorial(); }
	public void AdvanceAfterBaseCardSelected() { NextTutorial(); }

	// An instruction popup opens on its page.
	public void Instruction(int page)
	{
		// page must lie between 0 and InstructionPanel.Length - 1, or the array access throws
		// IndexOutOfRangeException. This only opens the popup; nothing here closes it.
		InstructionPanel[page].SetActive(true);
	}

}
