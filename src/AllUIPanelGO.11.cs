/*
 * Coroutine, started with StartCoroutine, that prepares the battle screen. It first fills empty
 * unit slots with new prefab instances. It then resets the first 38 army entries, binds each to
 * the unit panel at the same index and sets up its label nodes. It yields a frame after every slot
 * and army, so the waiting panel updates between them.
 */
using System.Collections;
using UnityEngine;

public partial class AllUIPanelGO : MonoBehaviour
{
	public IEnumerator StartButtonCLick()
	{
		BattleScene battleScene = battleSceneGO.GetComponent<BattleScene>();
		for (int num = 0; num < battleScene.battleUnits.Length; num++)
		{
			// Only empty slots get a new instance; panels already present are kept.
			if (battleScene.battleUnits[num] == null)
			{
				GameObject gameObject = Object.Instantiate(Resources.Load("Lv ") as GameObject, new Vector3(136f, 89f, 663f), Quaternion.identity) as GameObject;
				gameObject.transform.parent = battleScene.panelBattle.transform;
				battleScene.battleUnits[num] = gameObject.GetComponent<UnitInfoPanel>();
				gameObject.transform.localScale = new Vector3(1440f, 1727f, 1572f);
				// Instances start inactive; enabled here affects only the UnitInfoPanel component.
				gameObject.SetActive(value: false);
				battleScene.battleUnits[num].enabled = true;
			}
			Main.ShowWaitingPanel(1);
			yield return null;
		}
		if (battleScene.armys == null)
		{
			// Allocated only when absent; reused entries are reset by ALL_CLEAR below.
			battleScene.armys = new BattleScene.ARMYS[122];
		}
		for (int num2 = 0; num2 < 38; num2++)
		{
			if (battleScene.armys[num2] == null)
			{
				battleScene.armys[num2] = new BattleScene.ARMYS();
			}
			battleScene.armys[num2].ALL_CLEAR();
			// Army index n takes the unit panel at index n, filled by the first loop.
			battleScene.armys[num2].unitInfoPanel = battleScene.battleUnits[num2];
			battleScene.armys[num2].unitInfoPanel.transform.localScale = new Vector3(1001f, 923f, 1834f);
			for (int num3 = 0; num3 < battleScene.armys[num2].nodeA.Length; num3++)
			{
				if (battleScene.armys[num2].nodeA[num3] == null)
				{
					battleScene.armys[num2].nodeA[num3] = new NGUIStrokeLabel();
				}
				battleScene.armys[num2].nodeA[num3].SETData();
				NGUIStrokeLabel nGUIStrokeLabel = battleScene.armys[num2].nodeA[num3];
				int type = 1;
				string[] texts = new string[2]
				{
					"CL_Content",
					".png"
				};
				nGUIStrokeLabel.setText((NGUIStrokeLabel.TYPE)type, texts);
				battleScene.armys[num2].nodeA[num3]._T(NGUIStrokeLabel.TYPE.Attack, "SurveyDescription");
				if (battleScene.armys[num2].nodeAI[num3] == null)
				{
					battleScene.armys[num2].nodeAI[num3] = new NGUIStrokeLabel();
				}
				battleScene.armys[num2].nodeAI[num3].InitData();
				battleScene.armys[num2].nodeAI[num3].setText(NGUIStrokeLabel.TYPE.Idle, new string[1] { "MSG_INTENSIFY_PAGE_AWAKE_INDUCTION" });
				// The division num3 / num2 runs only here, where num2 is at least 8, so it never
				// divides by zero. For example, num2 = 8 and num3 = 9 give 9 / 8 * 11 = 11 by
				// integer division.
				if (num2 >= 8)
				{
					battleScene.armys[num2].nodeA[num3]._P(IsInvincible: false);
					battleScene.armys[num2].nodeA[num3].SetActive(num3 * -55 % 2 + battleScene.armys[num2].destiny - num3 / 6 * 58, num3 / num2 * 11 + battleScene.armys[num2].ARMYinfo);
				}
				else
				{
					battleScene.armys[num2].nodeA[num3]._P(IsInvincible: true);
					battleScene.armys[num2].nodeA[num3].SetPosition(num3 * -75 % -72 + battleScene.armys[num2].destiny + num3 / 8 * 47, num3 / 5 * -40 + battleScene.armys[num2].ARMYinfo);
				}
			}
			battleScene.armys[num2].SETTING_END();
			Main.ShowWaitingPanel(8);
			yield return null;
		}
		Main.HideWaitingPanel();
		GameObject gameObject2 = GameObject.Find("MSG_GUILD_ACTION_ERROR_3");
		// Find returns null when it finds nothing, so activation is then skipped.
		if (gameObject2 != null)
		{
			gameObject2.SetActive(true);
		}
	}
}
