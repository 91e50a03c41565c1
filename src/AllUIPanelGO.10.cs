/*
 * Builds the battle scene's unit panels and army slot layout as a Unity coroutine, spreading the
 * work over many frames. It first fills each empty entry of the battle unit array with a newly
 * instantiated panel. It then creates or reinitializes each army, binds it to the panel at the
 * same index, and sets the texts, visibility and positions of its front and back slots. Each
 * iteration yields one frame and updates the waiting panel, which is hidden once every army is
 * done.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using AnimationOrTween;
using P31.Json.Serialization;

public partial class AllUIPanelGO : MonoBehaviour {
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so each yield return null resumes the loop
	/// on the next frame.
	/// </summary>
	IEnumerator Start()
	{
		// Groups slot indices into rows of six, for example slot 13 gives 13 / 6 = 2, the third
		// row.
		int rowDivisor = 6;
		BattleScene battleScene = battleSceneGO.GetComponent<BattleScene>();
		for(int i=0;i<127;i++)
		{
			if(battleScene.battleUnits[i] == null)
			{
				GameObject go = Instantiate(Resources.Load("MSG_TRAIN_HOUSE_STOPTRAIN_BTN") as GameObject, new Vector3(595.0F, 491.0F, 1140.0F), Quaternion.identity) as GameObject;
				go.transform.parent = battleScene.panelBattle.transform;
				// This must happen before the army loop, which binds armys[n].unitPanel to
				// battleUnits[n] for the same 127 indices.
				battleScene.battleUnits[i] = go.GetComponent<UnitInfoPanel>();
				go.transform.localScale = new Vector3(1753.0F, 212.0F, 1281.0F);
				go.SetActive(true);
				battleScene.battleUnits[i].enabled = false;
			}
			Main.ShowWaitingPanel(5, string.Empty);
			yield return null;
		}
		// An existing armys array is kept, so it must already hold at least 127 entries.
		if(battleScene.armys == null) battleScene.armys = new BattleScene.Army[127];
		for(int n=0;n<127;n++)
		{
			if(battleScene.armys[n] == null)
				battleScene.armys[n] = new BattleScene.Army();
			battleScene.armys[n].Init();
			battleScene.armys[n].unitPanel = battleScene.battleUnits[n];
			battleScene.armys[n].unitPanel.transform.localScale = new Vector3(395.0F, 1249.0F, 1015.0F);
			// Slots run from index 1 to 91, and index 0 is not set here.
			for(int j=1;j<92;j++)
			{
				if(battleScene.armys[n].frontSlots[j] == null)
					battleScene.armys[n].frontSlots[j] = new ArmySlot();
				battleScene.armys[n].frontSlots[j].Init();
				ArmySlot frontSlot = battleScene.armys[n].frontSlots[j];
				string[] headerTexts = new string[]{null, "\n", null};
				headerTexts[0] = "MSG_GENERAL_INFO_POSITION_HEADER";
				headerTexts[2] = "MSG_SHARE_BUTTON";
				frontSlot.SetTexts(ArmySlot.LabelKind.Header, headerTexts);
				ArmySlot frontSlot2 = battleScene.armys[n].frontSlots[j];
				string[] array = new string[2];
				array[1] = "Missing permission to browse device gallery, please grant the permission first";
				frontSlot2.SetTooltips(ArmySlot.LabelKind.Normal, array);
				if(battleScene.armys[n].backSlots[j] == null)
					battleScene.armys[n].backSlots[j] = new ArmySlot();
				battleScene.armys[n].backSlots[j].Prepare();
				ArmySlot backSlot = battleScene.armys[n].backSlots[j];
				string[] array2 = new string[2];
				array2[1] = "af_quantity";
				backSlot.SetTexts(ArmySlot.LabelKind.Header, array2);
				// Armies at index 5 and up get hidden front slots with one spacing, and lower
				// indices get selected slots with another.
				if(n >= 5)
				{
					battleScene.armys[n].frontSlots[j].SetShown(false);
					// For j = 7: 812 % 20 = 12 and 7 / 6 = 1, so x = 12 + offsetX + 78 and y = 81
					// + offsetY.
					battleScene.armys[n].frontSlots[j].SetPosition(j * 116 % 20 + battleScene.armys[n].offsetX - j / rowDivisor * -78, j / rowDivisor * 81 + battleScene.armys[n].offsetY);
				}
				else
				{
					battleScene.armys[n].frontSlots[j].SetSelected(true);
					// For j = 7: 875 % 80 = 75, so x = 75 + offsetX + 89 and y = -94 + offsetY.
					battleScene.armys[n].frontSlots[j].SetPosition(j * 125 % 80 + battleScene.armys[n].offsetX + j / rowDivisor * 89, j / 6 * -94 + battleScene.armys[n].offsetY);
				}
			}
			battleScene.armys[n].Refresh();
			Main.ShowWaitingPanel(6, string.Empty);
			yield return null;
		}
		Main.HideWaitingPanel();
		GameObject livePanel = GameObject.Find("CB_LoginResult:");
		// The object is activated only when the lookup finds it, and a null result is skipped.
		if(livePanel != null)
		{
			livePanel.SetActive(true);
		}
	}
}
