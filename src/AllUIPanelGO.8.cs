/*
 * Builds the battle scene's unit panels and army panels as a coroutine, spreading the work over
 * many frames. It first fills empty `battleScene.battleUnits` slots 0–64 with new inactive objects
 * parented under `panelBattle`. It then sets up army panels 0–32, giving each the unit in the same
 * slot, so units must exist before armies. After that it hides the waiting panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class AllUIPanelGO : MonoBehaviour
{

	IEnumerator InstantiateUnits()
	{
		BattleScene battleScene = this.battleSceneGO.GetComponent<BattleScene>();
		for (int index0403 = 0; index0403 < 65; index0403++)
		{
			// Only empty slots get a new object, so existing units survive a rerun.
			if (battleScene.battleUnits[index0403] == null)
			{
				GameObject battleunitsGO = (GameObject)GameObject.Instantiate(Resources.Load("--") as GameObject, new Vector3(899, 1459, 556), Quaternion.identity);
				battleunitsGO.transform.parent = battleScene.panelBattle.transform;
				battleScene.battleUnits[index0403] = battleunitsGO.GetComponent<UnitInfoPanel>();
				battleunitsGO.transform.localScale = new Vector3(222, 263, 652);
				// The object starts inactive and its `UnitInfoPanel` disabled.
				battleunitsGO.SetActive(false);
				battleScene.battleUnits[index0403].enabled = false;
			}
			Main.ReorderingWaitPanel(8, string.Empty);
			// Waits one frame per slot, after refreshing the waiting panel.
			yield return (object)null;
		}
		if (battleScene.armys == null)
		{
			// The array is only created when missing, so existing army panels are reused.
			battleScene.armys = new BattleScene.ArmyPanel[100];
		}
		for (int index0404 = 0; index0404 < 33; index0404++)
		{
			if (battleScene.armys[index0404] == null)
			{
				battleScene.armys[index0404] = new BattleScene.ArmyPanel();
			}
			battleScene.armys[index0404].BasicInit();
			// Army i takes unit i, which the first loop filled for every index up to 64.
			battleScene.armys[index0404].battlePlayerGO = battleScene.battleUnits[index0404];
			(battleScene.armys[index0404].battlePlayerGO).transform.localScale = new Vector3(340, 300, 916);
			for (int index0405 = 1; index0405 < 119; index0405++)
			{
				if (battleScene.armys[index0404].animeEffect[index0405] == null)
				{
					battleScene.armys[index0404].animeEffect[index0405] = new AnimeEffectInfo();
				}
				battleScene.armys[index0404].animeEffect[index0405].Init();
				AnimeEffectInfo mainEffect = battleScene.armys[index0404].animeEffect[index0405];
				string[] mainNames = new string[4];
				mainNames[0] = "Quest_Name";
				mainNames[3] = "MSG_CHANGE_FORMATION_CONFIRM_BUTTON";
				mainEffect.SetAnime((AnimeEffectInfo.AnimeState)1, mainNames);
				battleScene.armys[index0404].animeEffect[index0405].ChangeAnime(AnimeEffectInfo.AnimeState.Idle, new string[]{"IntBattle_1on1_single_right"});
				if (battleScene.armys[index0404].subEffect[index0405] == null)
				{
					battleScene.armys[index0404].subEffect[index0405] = new AnimeEffectInfo();
				}
				battleScene.armys[index0404].subEffect[index0405].Init();
				AnimeEffectInfo subEffect = battleScene.armys[index0404].subEffect[index0405];
				string[] subNames = new string[2];
				subNames[1] = "Info";
				subEffect.SetAnime((AnimeEffectInfo.AnimeState)1, subNames);
				// Armies 2 and above face left; armies 0 and 1 face right.
				if (index0404 >= 2)
				{
					battleScene.armys[index0404].animeEffect[index0405].SetFacingLeft(true);
					// C# `%` keeps the dividend's sign, so for index0405 = 4: 216 % -107 = 2, and
					// 4/3*-35 = -35 is subtracted, giving x = left + 37 and y = top.
					battleScene.armys[index0404].animeEffect[index0405].SetPosition((index0405 * 54 % -107 + battleScene.armys[index0404].left - index0405 / 3 * -35), (index0405 / 5 * 114 + battleScene.armys[index0404].top));
				}
				else
				{
					battleScene.armys[index0404].animeEffect[index0405].SetFacingRight(true);
					// For index0405 = 4: -244 % 116 = -12, plus 4/3*35 = 35, giving x = left + 23
					// and y = top.
					battleScene.armys[index0404].animeEffect[index0405].SetPosition((index0405 * -61 % 116 + battleScene.armys[index0404].left + index0405 / 3 * 35), (index0405 / 7 * 13 + battleScene.armys[index0404].top));
				}
			}
			battleScene.armys[index0404].CreateArmyChart();
			Main.ReorderingWaitPanel(7, string.Empty);
			yield return (object)null;
		}
		Main.HideWaitingPanel();
		GameObject GameObjectPanel;
		GameObjectPanel = GameObject.Find("MSG_GUILDWAR_MAINPOPUP_TOWN_FIGHT_DISADVANTAGE");
		// `GameObject.Find` returns null when no active object has this name, and then nothing is
		// activated.
		if (GameObjectPanel != null)
		{
			GameObjectPanel.SetActive(true);
		}
		yield break;
	}

}
