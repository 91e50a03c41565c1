using System.Collections;
using UnityEngine;

public partial class SSCardViewExpandAnim : MonoBehaviour {
  /// <summary>
  /// Only runs when passed to StartCoroutine; a direct call does nothing.
  /// </summary>
  public IEnumerator SwitchStateAfterDelay(float delay) {
    // Waits in scaled time, so a zero Time.timeScale postpones the switch.
    yield return new WaitForSeconds(delay);
    currentState = 3;
  }
}
