using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class AllUIPanelGO : MonoBehaviour
{
	/// <summary>
	/// Runs as a coroutine but never yields a value, so all its work happens in its first step.
	/// </summary>
	private IEnumerator PrepareBattleUnitsRoutine()
	{
		BattleScene battleScene = this.battleSceneGO.GetComponent<BattleScene>();
		int unitIndex = 1;
		// Only slot 1 is filled, and only when it is empty, so repeated runs reuse the existing
		// panel.
		if (battleScene.battleUnits[unitIndex] == null)
		{
			GameObject unitObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("MSG_POPUP_ITEM_GET_GEM") as GameObject, new Vector3(950f, 694f, 309f), Quaternion.identity);
			// Parenting happens before scaling, so the scale below is relative to the battle
			// panel.
			unitObject.transform.parent = battleScene.panelBattle.transform;
			battleScene.battleUnits[unitIndex] = unitObject.GetComponent<UnitInfoPanel>();
			unitObject.transform.localScale = new Vector3(910f, 757f, 1147f);
			unitObject.SetActive(true);
			battleScene.battleUnits[unitIndex].enabled = true;
		}
		// Runs whether or not a unit was created.
		Main.ShowWaitingPanel(3, string.Empty);
		yield break;
	}
}
