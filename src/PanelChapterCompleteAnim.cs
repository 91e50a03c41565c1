using UnityEngine;
using InControl;
using System.Collections;
using System.Collections.Generic;


public partial class PanelChapterCompleteAnim : MonoBehaviour {
    private IEnumerator ShowShareButtonAfterDelay(float unlockShareStartTime) {
        // Uses scaled time, so a zero Time.timeScale stalls this forever.
        yield return new WaitForSeconds(unlockShareStartTime);
        shareButtonGO.SetActive(true);
    }
}
