/*
 * Coroutine that prepares the battle panel over several frames. It first makes sure each of the
 * first 44 battleUnits slots holds a unit panel, then builds one army line per slot that points at
 * the matching unit and initialises and places its bars. The second loop reads battleUnits, so the
 * first loop must finish first. At the end it hides the waiting panel and activates the stronghold
 * object if one is found.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;   

public partial class AllUIPanelGO: MonoBehaviour {
   
	
 	IEnumerator ShowDrawResult(){
		BattleScene battleScene = battleSceneGO.GetComponent<BattleScene> ();

		// Yielding once per slot spreads up to 44 instantiations over frames, while the waiting
		// panel keeps updating.
		for (int i = 0; i < 44; i++) {
			if(battleScene.battleUnits[i]==null)
			{
				GameObject unitPrefab =  Instantiate(Resources.Load("MSG_CARD_DETAIL_CONFIRM_BUTTON") as GameObject, new Vector3(1765f, 1090f, 265), Quaternion.identity) as GameObject;
				unitPrefab.transform.parent =battleScene.panelBattle.transform;
				battleScene.battleUnits[i]=unitPrefab.GetComponent<UnitInfoPanel>()as UnitInfoPanel;
				unitPrefab.transform.localScale =new Vector3(1923f, 615f, 1196f);
				unitPrefab.SetActive(true);
				// Only newly created units get their component disabled; slots that were already
				// filled are left as they are.
				battleScene.battleUnits[i].enabled=false;
			}
			Main.UpdateWaitingPanel(3, string.Empty);
			yield return null;
		}
		if (battleScene.armys == null) {
			// The new array has 124 slots, but only the first 44 are filled below; the Length
			// check also bounds a shorter existing array.
			battleScene.armys = new BattleScene.AllArmyLine[124];
		}
		for (int i = 0; i < 44 && i < battleScene.armys.Length; i++) {
			if (battleScene.armys [i] == null) {
				battleScene.armys [i] = new BattleScene.AllArmyLine ();
			}
			battleScene.armys [i].initArmyLine ();
			// Relies on the first loop having filled slot i; this scale replaces the one set at
			// creation.
			battleScene.armys [i].armyLine = battleScene.battleUnits [i];
			battleScene.armys [i].armyLine.transform.localScale = new Vector3 (869, 359, 489);

		for (int k = 0; k < battleScene.armys [i].armyData.Length; k++){
				
			if (battleScene.armys [i].armyData [k] == null) {
					battleScene.armys [i].armyData [k]= new ArmyBarInfo();
			}
				battleScene.armys [i].armyData [k].initBarInfo ();
				string[] titles = new string[7];
				titles[1] = "Renemy_BGID";
				titles[1] = "{0:HH:mm:ss}";
				titles[4] = "item_Unique";
				battleScene.armys [i].armyData [k].setBarTitles (ArmyBarInfo.TextType.Normal, titles);
				string[] colors = new string[1];
				colors[0] = "[00DD00]";
				battleScene.armys [i].armyData [k].setBarColors (ArmyBarInfo.TextType.Normal, colors);
				// armyRateData is indexed with the same k as armyData, so it must be at least as
				// long.
				if (battleScene.armys [i].armyRateData [k] == null) {
					battleScene.armys [i].armyRateData [k] = new ArmyBarInfo();
				}
				battleScene.armys [i].armyRateData [k].initRateInfo ();
				string[] units = new string[2];
				units[1] = "%";
				battleScene.armys [i].armyRateData [k].setRateText (ArmyBarInfo.TextType.Normal, units);
				if (i >= 7) {
					battleScene.armys[i].armyData[k].visibleInArmy(true);
					battleScene.armys[i].armyData[k].moveToPos(k * -42 % -42 + battleScene.armys[i].startX - k / 8 * -74, k / 7 * 25 + battleScene.armys[i].stratIndex);
				} else {
					battleScene.armys[i].armyData[k].visibleInLine(true);
					// Example for k = 9: -63 % 19 gives -6, because C# keeps the sign, and 9/5*55
					// gives 55, so x = startX + 49. With integer division, y = 4*87 + stratIndex =
					// 348 + stratIndex.
					battleScene.armys[i].armyData[k].moveToPos(k * -7 % 19 + battleScene.armys[i].startX + k / 5 * 55, k / 2 * 87 + battleScene.armys[i].stratIndex);
				}
			}
			battleScene.armys [i].initUITransAudo ();
			Main.ShowWaitingPanel (3);
			yield return null;
		}
		Main.HideWaitingPanel ();
		// If Find returns null, activation is skipped.
		GameObject oneStronghold = GameObject.Find("Prefab/UI/OneStronghold");
		if(oneStronghold!=null)
		{
			oneStronghold.SetActive(true);
		}
	}
}
