/*
 * Routes tutorial button presses by the panel's current state. Each handler compares currentState
 * with fixed values, records a step on Main.tutorialData, opens a panel or dialog, and then
 * advances, finishes, closes or continues the tutorial. ShowTutorial shows only the tutorial
 * object at the given index and turns on the blocker.
 */
using System;
using System.Linq;
using UnityEngine;

public partial class PanelTutorial : MonoBehaviour
{
    private void ShowBlocker()
    {
        blockerGO.SetActive(true);
    }

    public void HandleTutorialAction()
    {
        // Any state other than the two checked here leaves this call with no effect.
        if (currentState == -18)
        {
            Main.tutorialData.SetStep(3u);
            Main.ShowPanel(5, string.Empty);
            NextTutorial();
        }
        else if (currentState == 111)
        {
            // stepParameter is assigned before SetStep, so SetStep sees the new value if it reads
            // it.
            Main.tutorialData.stepParameter = 34u;
            Main.tutorialData.SetStep(7u);
            Main.ShowDialog(8, string.Empty);
            FinishTutorial();
        }
    }

    public void ShowTutorial(int index)
    {
        for (int i = 0; i < this.tutorials.Count; i++)
        {
            // An out-of-range index, such as -1, leaves every tutorial inactive.
            this.tutorials[i].SetActive(index == i);
        }
        if (index < 0 || index >= this.tutorials.Count)
        {
            this.blockerGO.SetActive(true);
            return;
        }
        this.blockerGO.SetActive(true);
    }

    private void PlayCloseFeedback()
    {
        Vibrate(VibrationType.None);
    }

    public void HandleTutorialConfirm()
    {
        if (currentState == 7)
        {
            Main.tutorialData.SetStep(0u);
            Main.ShowPanel(5, string.Empty);
            CloseTutorial();
            return;
        }
        // State 7 returns early, so at most one branch runs.
        if (currentState == 2)
        {
            Main.tutorialData.stepParameter = 4294967110u;
            Main.tutorialData.SetStep(1u);
            Main.ShowWaitingPanel(3, string.Empty);
            ContinueTutorial();
        }
    }
}
