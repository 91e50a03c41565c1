/*
 * Moves a tutorial on by one stage each time NextTutorial is called, choosing what to do from the
 * stage held in currentState. Each stage case calls one of several panel helpers with an integer
 * argument (often -1). It may also toggle blockerGO or other UI reached through Main.gUIManager.
 * It then passes a follow-on stage to SetTutorialState or to one of two other helpers that take a
 * stage value. The switch reads currentState once, so whatever stage a case hands on is what the
 * next call will see. Stages with no case do nothing here, and neither does Select_Oblation_Card
 * while the card list is empty.
 */
using plattersTools;
using UnityEngine;
using UnityEngine.UI;

public partial class PanelTutorial : MonoBehaviour
{
    /// <summary>
    /// Takes no arguments and returns nothing. Its only input is currentState plus the UI and
    /// player objects reached through Main, so the stage must already be set before each call.
    /// </summary>
    public void NextTutorial()
    {
        // currentState is cast to the stage enum rather than stored as one. There is no default
        // branch, so a value that matches no case leaves the method with no side effects.
        switch ((ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ)currentState)
        {

            // Names its own stage, Select_Startup_General, as the follow-on value, so this case
            // hands on the same stage it started from.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Startup_General:
                {
                    ʍʋʌʌʋʋʊʍʋʌʌʍʊʊʋʋʌʍʌʊʊʌʌ(0);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Startup_General);
                }
                break;
            // Hands Select_Startup_General on through a different helper from the one the previous
            // case uses. The enum value is the same, but the route differs.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Mission_Page:
                {
                    ʍʋʌʌʋʋʊʍʋʌʌʍʊʊʋʋʌʍʌʊʊʌʌ(2);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Startup_General);

                }
                break;
            // The order is: call ShowTargetTutorialPanel with -1, raise blockerGO, then hand off.
            // Because of this order, the blocker is already active when Mission_List_Induction is
            // passed on.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Mission_Induction_Normal:
                {
                    ShowTargetTutorialPanel(-1);
                    blockerGO.SetActive(true);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Mission_List_Induction);
                }
                break;
            // Routes back to Select_Startup_General through SetTutorialState directly, rather than
            // moving forward to a later stage.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Normal_Mission_Reward:
                {
                    ʌʍʊʋʋʊʋʍʋʍʊʋʌʊʌʊʊʌʍʊʋʍʌ(6);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Startup_General);
                }
                break;
            // Lowers blockerGO and then hands on its own stage value,
            // Mission_Induction_Bonus_Reward, as the follow-on.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Mission_Induction_Bonus_Reward:
                {
                    ʌʍʊʋʋʊʋʍʋʍʊʋʌʊʌʊʊʌʍʊʋʍʌ(-1);
                    blockerGO.SetActive(false);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Mission_Induction_Bonus_Reward);
                }
                break;
            // The stage handoff happens before the UI call and the float assignment. Anything that
            // runs inside the handoff still sees the field's earlier value, not 1216f.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Bonus_Mission_Reward:
                {
                    ShowTargetTutorialPanel(3);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Bonus_Mission_Reward);
                    Main.gUIManager.ʌʍʊʋʋʌʍʋʌʊʊʌʌʍʌʋʍʍʊʍʊʍʋ.ʋʊʍʍʊʍʊʍʊʌʋʊʊʍʍʊʋʌʋʋʌʌʋ(false);
                    ʌʋʌʌʍʍʋʌʍʊʍʊʊʌʍʋʋʊʋʊʌʌʌ = 1216f;
                }
                break;
            // Sets three members on the same gUIManager object (false, true, then 0) before
            // handing on Mission_Induction_Normal. Mission_Induction_Normal in turn hands on
            // Mission_List_Induction. If each handoff takes effect, successive calls alternate
            // between these two cases.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Mission_List_Induction:
                {
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(5);
                    Main.gUIManager.ʌʍʊʋʋʌʍʋʌʊʊʌʌʍʌʋʍʍʊʍʊʍʋ.ʊʊʍʋʋʊʍʊʊʍʍʋʌʊʋʋʍʊʊʌʌʌʌ(false);
                    Main.gUIManager.ʌʍʊʋʋʌʍʋʌʊʊʌʌʍʌʋʍʍʊʍʊʍʋ.ʊʋʊʍʋʌʌʍʊʋʌʍʍʊʊʍʍʊʍʍʋʊʊ(true);
                    Main.gUIManager.ʌʍʊʋʋʌʍʋʌʊʊʌʌʍʌʋʍʍʊʍʊʍʋ.ʊʍʍʍʊʊʋʍʊʍʍʍʍʊʊʌʋʍʊʋʌʌʋ(0);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Mission_Induction_Normal);

                }
                break;
            // Turns off the same gUIManager member that the Mission_List_Induction case also sets
            // to false. It then raises the blocker and sets Mission_Induction_Bonus_Reward through
            // SetTutorialState.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Mission_Induction_Enemy:
                {
                    Main.gUIManager.ʌʍʊʋʋʌʍʋʌʊʊʌʌʍʌʋʍʍʊʍʊʍʋ.ʊʊʍʋʋʊʍʊʊʍʍʋʌʊʋʋʍʊʊʌʌʌʌ(false);
                    ShowTargetTutorialPanel(-1);
                    blockerGO.SetActive(true);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Mission_Induction_Bonus_Reward);
                }
                break;
            // Lowers blockerGO and names Select_Target_Card. This is one of three cases that lead
            // there; Select_Main_Card_Slot and To_Fighting_Page also set Select_Target_Card.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_First_Battle_Start:
                {
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(-1);
                    blockerGO.SetActive(false);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Target_Card);
                }
                break;
            // Sets Wait_System_Oblation through SetTutorialState. Target_Card_Confirm sets the
            // same stage further on.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_First_Battle_Complete:
                {
                    ʋʊʍʍʋʍʌʋʊʋʊʊʋʊʊʍʌʍʌʌʌʊʌ(5);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Oblation);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Battle_Result_Congratulation:
                {
                    ʍʋʌʌʋʋʊʍʋʌʌʍʊʊʋʋʌʍʌʊʊʌʌ(1);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_First_Page);


                }
                break;
            // Hands on Select_Market_General_Tag. Oblation_Card_Confirm also hands on this stage,
            // so the market steps can be entered from two places.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Market_Page:
                {
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(5);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Market_General_Tag);
                }
                break;
            // Sets Buy_General_Package directly with SetTutorialState after the helper call that
            // takes -91.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Market_General_Tag:
                {
                    ʊʊʌʍʌʌʌʌʋʌʋʍʌʍʊʍʊʍʋʍʌʌʍ(-91);

                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Buy_General_Package);
                }
                break;
            // Clears the target tutorial panel with -1 before naming the popup-wait stage.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Buy_General_Package:
                {
                    ShowTargetTutorialPanel(-1);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Market_Buy_Popup_Show);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Market_Buy_Popup_Show:
                {
                    ʊʊʌʍʌʌʌʌʋʌʋʍʌʍʊʍʊʍʋʍʌʌʍ(23);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Package_Buy);
                }
                break;

            // Lowers blockerGO and then names To_First_Page. Wait_Information_Close and
            // Wait_Card_Get_Anim_Finish also lead into the first-page steps.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Package_Buy:
                {
                    ʊʊʌʍʌʌʌʌʋʌʋʍʌʍʊʍʊʍʋʍʌʌʍ(-1);
                    blockerGO.SetActive(false);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_First_Page);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Card_Get_Anim_Finish:
                {
                    ʍʋʌʌʋʋʊʍʋʌʌʍʊʊʋʋʌʍʌʊʊʌʌ(-104);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_First_Page);
                }
                break;

            // Sets Select_Position directly once the helper call that takes 38 has run.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_First_Page:
                {
                    ʋʊʍʍʋʍʌʋʊʋʊʊʋʊʊʍʌʍʌʌʌʊʌ(38);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Position);
                }
                break;

            // Calls ShowTargetTutorialPanel with -9, sets a PanelFormationChange member to false
            // and a member of another gUIManager object to true, and only then hands on
            // Select_Position_Slot.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Position:
                {
                    ShowTargetTutorialPanel(-9);
                    Main.gUIManager.PanelFormationChange.ʊʍʍʍʍʋʋʊʍʌʊʋʍʋʍʍʌʊʍʌʍʌʋ(false);
                    Main.gUIManager.ʊʍʍʋʋʊʍʋʍʋʍʋʋʊʋʊʌʍʋʊʌʌʊ.ʌʍʌʍʋʊʊʊʌʊʍʊʍʊʍʍʋʌʌʍʌʊʌ(true);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Position_Slot);
                }
                break;

            // Sets the same gUIManager member to true again, and sets a different
            // PanelFormationChange member to true. Because of this, the slot stage does not depend
            // on what the previous case left behind.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Position_Slot:
                {
                    ʊʊʌʍʌʌʌʌʋʌʋʍʌʍʊʍʊʍʋʍʌʌʍ(-86);
                    Main.gUIManager.PanelFormationChange.ʌʊʌʊʍʍʊʊʋʍʊʋʍʋʋʋʌʊʋʊʋʋʋ(true);
                    Main.gUIManager.ʊʍʍʋʋʊʍʋʍʋʍʋʋʊʋʊʌʍʋʊʌʌʊ.ʌʍʌʍʋʊʊʊʌʊʍʊʍʊʍʍʋʌʌʍʌʊʌ(true);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Snatch_Target);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_General:
                {
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(-57);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.General_Confirm);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.General_Confirm:
                {
                    ʋʍʍʌʍʊʋʌʊʍʊʋʊʊʋʋʌʊʌʊʌʋʊ(11);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Mission_Page);
                }
                break;

            // The Select_Formation_Change, popup-wait and Change_Formation cases form a chain in
            // which each hands on the next. Change_Formation leaves the chain by naming
            // Wait_System_Target_List.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Formation_Change:
                {
                    ʍʋʌʌʋʋʊʍʋʌʌʍʊʊʋʋʌʍʌʊʊʌʌ(-1);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Formation_Change_Popup_Show);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Formation_Change_Popup_Show:
                {
                    ʌʍʊʋʋʊʋʍʋʍʊʋʌʊʌʊʊʌʍʊʋʍʌ(55);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Change_Formation);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Change_Formation:
                {
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(-108);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Target_List);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Formation_Confirm:
                {
                    ʌʍʊʋʋʊʋʍʋʍʊʋʌʊʌʊʊʌʍʊʋʍʌ(-1);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Formation_Change_Popup_Hide);
                }
                break;
            // Returns to To_Mission_Page through SetTutorialState. General_Confirm hands on the
            // same stage through a different helper.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Formation_Change_Popup_Hide:
                {
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(-69);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Mission_Page);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Intensify_Page:
                {
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(27);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Mission_Induction_Normal);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Intensify_Page_Next:
                {
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(-36);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Main_Card_Slot);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Main_Card_Slot:
                {
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(97);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Target_Card);
                }
                break;
            // Select_Target_Card is reached from three places. Its case shows the target panel
            // with 72 and then names Target_Card_Confirm.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Target_Card:
                {
                    ShowTargetTutorialPanel(72);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Target_Card_Confirm);
                }
                break;

            // SetTutorialState runs before the two calls below. If either call leads back into
            // NextTutorial, it enters the Wait_System_Oblation case rather than this one. The
            // player call passes an unsigned zero.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Target_Card_Confirm:
                {
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Oblation);
                    Main.ʍʊʍʊʌʍʍʌʋʌʊʌʊʊʊʍʊʍʋʍʋʊʍ(3, string.Empty);
                    Main.gPlayer.ʊʍʋʍʌʋʋʌʍʊʍʊʋʍʊʋʋʍʌʋʋʋʋ(0u);

                }
                break;
            // Starts with Main.HideWaitingPanel, then sets Select_Oblation_Card_Slot.
            // Wait_System_Fight_Predict and Wait_System_Snatch_Predict follow the same pattern.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Oblation:
                {
                    Main.HideWaitingPanel();
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(-13);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Oblation_Card_Slot);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Oblation_Card_Slot:
                {
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(-29);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Oblation_Card);
                }
                break;
            // Guards on the list returned from PanelCardList.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Oblation_Card:
                {
                    // With an empty list the method returns before any helper call or stage
                    // change, so currentState keeps Select_Oblation_Card. A later call evaluates
                    // this same case again; for example, a count of 0 repeats until the count
                    // becomes 1 or more.
                    if (Main.gUIManager.PanelCardList.ʌʋʋʊʌʍʌʊʊʍʌʋʌʊʌʊʌʌʋʊʊʍʋ().Count == 0)
                    {
                        return;
                    }
                    ʊʊʌʍʌʌʌʌʋʌʋʍʌʍʊʍʊʍʋʍʌʌʍ(50);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Oblation_Card_Confirm);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Oblation_Card_Confirm:
                {
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(-31);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Market_General_Tag);
                }
                break;
            // Lowers the blocker and then sets Wait_Intensify_Anim_Finish. That stage in turn sets
            // To_Fighting_Page, and To_Fighting_Page sets Select_Target_Card.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Intensify_Confirm:
                {
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(-1);
                    blockerGO.SetActive(false);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Intensify_Anim_Finish);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Intensify_Anim_Finish:
                {
                    ʌʍʊʋʋʊʋʍʋʍʊʋʌʊʌʊʊʌʍʊʋʍʌ(-36);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Fighting_Page);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Fighting_Page:
                {
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(9);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Target_Card);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Fighting_Page_Next:
                {
                    ʌʍʊʋʋʊʋʍʋʍʊʋʌʊʌʊʊʌʍʊʋʍʌ(-1);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Enemy_List);
                }
                break;
            // Sets Select_Enemy through SetTutorialState after the helper call that takes -97.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Enemy_List:
                {
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(-97);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Enemy);
                }
                break;
            // The stage handoff to Wait_System_Fight_Predict comes before Main is called with 7
            // and an empty string. The Wait_System_Fight_Predict case itself begins with
            // HideWaitingPanel.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Enemy:
                {
                    ShowTargetTutorialPanel(-1);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Fight_Predict);
                    Main.ʍʊʍʊʌʍʍʌʋʌʊʌʊʊʊʍʊʍʋʍʋʊʍ(7, string.Empty);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Fight_Predict:
                {
                    Main.HideWaitingPanel();
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(-1);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Fight_Predict_Popup_Show);
                }
                break;
            // Calls ShowTargetTutorialPanel with -85 and names Confirm_Fight_Predict.
            // Confirm_Fight_Predict hands on Wait_Second_Battle_Start, and that case lowers the
            // blocker.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Fight_Predict_Popup_Show:
                {
                    ShowTargetTutorialPanel(-85);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Fight_Predict);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Fight_Predict:
                {
                    ʊʊʌʍʌʌʌʌʋʌʋʍʌʍʊʍʊʍʋʍʌʌʍ(-1);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Second_Battle_Start);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Second_Battle_Start:
                {
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(-1);
                    blockerGO.SetActive(false);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Second_Battle_Complete);
                }
                break;

            // Sets Confirm_Level_Up. From there, Confirm_Fight_Result and then To_Composite_Page
            // each follow through SetTutorialState.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Second_Battle_Complete:
                {
                    ʌʍʊʍʌʊʌʊʋʌʌʌʍʊʊʊʊʌʋʍʋʍʊ(-95);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Level_Up);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Level_Up:
                {
                    ShowTargetTutorialPanel(-113);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Fight_Result);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Fight_Result:
                {
                    ʋʊʍʍʋʍʌʋʊʋʊʊʋʊʊʍʌʍʌʌʌʊʌ(71);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Composite_Page);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Composite_Page:
                {
                    ʋʊʍʍʋʍʌʋʊʋʊʊʋʊʊʍʌʍʌʌʌʊʌ(59);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Composite_Material);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Composite_Material:
                {
                    ʋʊʍʍʋʍʌʋʊʋʊʊʋʊʊʍʌʍʌʌʌʊʌ(-1);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Target_List);
                }
                break;
            // Calls ShowTargetTutorialPanel with -127 and then names Select_Snatch_Target.
            // Select_Position_Slot also hands on Select_Snatch_Target.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Target_List:
                {
                    ShowTargetTutorialPanel(-127);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Snatch_Target);
                }
                break;
            // The handoff comes first; Main.ShowWaitingPanel(5, empty string) runs after it. The
            // case for the stage named here, Wait_System_Snatch_Predict, opens with
            // HideWaitingPanel, so that case closes this waiting panel when it is reached.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Select_Snatch_Target:
                {
                    ʋʍʍʌʍʊʋʌʊʍʊʋʊʊʋʋʌʊʌʊʌʋʊ(-1);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Snatch_Predict);
                    Main.ShowWaitingPanel(5, string.Empty);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_System_Snatch_Predict:
                {
                    Main.HideWaitingPanel();
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(-1);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Snatch_Predict_Popup_Show);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Snatch_Predict_Popup_Show:
                {
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(19);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Snatch_Predict);
                }
                break;
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Snatch_Predict:
                {
                    ʍʋʌʌʋʋʊʍʋʌʌʍʊʊʋʋʌʍʌʊʊʌʌ(-1);
                    ʋʍʋʊʊʋʍʌʍʍʌʌʋʌʋʍʋʍʍʊʌʊʊ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Third_Battle_Start);
                }
                break;
            // Lowers blockerGO before naming Wait_Third_Battle_Complete. The second battle follows
            // the same pattern in Wait_Second_Battle_Start.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Third_Battle_Start:
                {
                    ʊʊʌʍʌʌʌʌʋʌʋʍʌʍʊʍʊʍʋʍʌʌʍ(-1);
                    blockerGO.SetActive(false);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Third_Battle_Complete);
                }
                break;

            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Third_Battle_Complete:
                {
                    ʋʍʍʌʍʊʋʌʊʍʊʋʊʊʋʋʌʊʌʊʌʋʊ(-41);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Snatch_Result);
                }
                break;
            // Sets To_Information_Page. That case raises the blocker again and names
            // To_Fighting_Page_Next.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Snatch_Result:
                {
                    ʌʌʍʍʋʍʊʋʍʋʍʍʍʍʋʍʋʌʌʊʍʊʍ(-5);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Information_Page);
                }
                break;
            // Raises blockerGO, which the third-battle start lowered, before handing on
            // To_Fighting_Page_Next.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Information_Page:
                {
                    ʊʊʌʍʌʌʌʌʋʌʋʍʌʍʊʍʊʍʋʍʌʌʍ(-1);
                    blockerGO.SetActive(true);
                    ʋʊʍʍʋʋʊʌʋʌʌʋʍʍʊʋʌʊʊʋʌʊʌ(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.To_Fighting_Page_Next);
                }
                break;

            // Sets Confirm_Package_Buy first, then runs the cleanup below. Any stage read during
            // that cleanup is therefore already the new one.
            case ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Wait_Information_Close:
                {
                    ʌʍʊʋʋʊʋʍʋʍʊʋʌʊʌʊʊʌʍʊʋʍʌ(-1);
                    SetTutorialState(ʋʋʌʊʊʊʍʍʋʊʍʋʍʊʋʍʍʍʊʋʋʌʋ.Confirm_Package_Buy);

                    ʊʍʊʍʋʋʋʍʍʋʌʊʌʊʊʊʊʍʍʍʋʋʋ();
                    // The gUIManager call runs only when panelMainPartner is not null. When it is
                    // null, the call is skipped and the rest of the case still runs.
                    if (Main.gUIManager.panelMainPartner != null)
                    {
                        Main.gUIManager.ʊʍʌʍʌʍʍʍʍʌʌʊʋʋʍʋʍʍʋʌʍʊʍ(Main.gUIManager.ʊʊʍʍʊʌʍʊʋʋʍʊʍʌʊʊʊʍʊʋʍʋʊ);
                    }

                    // Writes false to the player's tutorialDone flag on every pass through this
                    // case.
                    Main.gPlayer.tutorialDone = false;
                    // Deactivates the object and clears isDailyRewardPopupWait in the same branch.
                    // The branch therefore runs at most once for each time the flag is set to
                    // true.
                    if (Main.isDailyRewardPopupWait)
                    {
                        Main.gUIManager.ʋʍʋʌʌʋʍʍʌʍʌʋʊʊʌʋʌʊʊʍʌʍʋ.SetActive(false);
                        Main.isDailyRewardPopupWait = false;
                    }
                }
                break;
        }
    }




}
