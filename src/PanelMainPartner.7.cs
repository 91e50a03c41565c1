/*
 * Delays TeamExchange by 0.25 seconds through a coroutine, which must be started with
 * StartCoroutine.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;

using System.Diagnostics;
using Debug = UnityEngine.Debug;

public partial class PanelMainPartner : MonoBehaviour
{
    IEnumerator WaitTime4() {
       // Scaled time is used, so a zero Time.timeScale holds back the exchange.
       yield return new WaitForSeconds(0.25f);
       TeamExchange();
    }
}
