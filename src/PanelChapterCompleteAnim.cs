using UnityEngine;
using InControl;
using System.Collections;
using System.Collections.Generic;


public partial class PanelChapterCompleteAnim : MonoBehaviour {
    // The share button, shown once the animation has run this many seconds.
    public GameObject shareButtonGO;
    public float unlockShareStartTime = 2f;

    void Start() {
        StartCoroutine(ShowShareButtonAfterDelay(unlockShareStartTime));
    }

    private IEnumerator ShowShareButtonAfterDelay(float unlockShareStartTime) {
        // Uses scaled time, so a zero Time.timeScale stalls this forever.
        yield return new WaitForSeconds(unlockShareStartTime);
        shareButtonGO.SetActive(true);
    }
}
