/*
 * Runs once as a Unity coroutine that builds the battle army screen across several frames. It
 * first fills empty slots of battleScene.battleUnits with hidden panels made from a loaded prefab.
 * It then makes sure armys exists (35 entries if null) and sets up each army from index 1, giving
 * it the unit panel at the same index and 25 item and button entries. Afterwards it hides the
 * waiting panel and the MSG_ARMY_SIZE object.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

// 创建部队界面
public partial class AllUIPanelGO : MonoBehaviour
{	
	// Use this for initialization
	IEnumerator Start () 
	{
		// 显示部队信息
		BattleScene battleScene = battleSceneGO.GetComponent<BattleScene>();
		
		// Yielding this null object makes Unity resume the coroutine on the next frame.
		object obj = null;
		
		// 一开始创建总司令头像
		for(int i = 0;i<battleScene.battleUnits.Length; i++)
		{
			if (battleScene.battleUnits[i] == null)
			{
				GameObject action_item = (GameObject)Instantiate(Resources.Load(".png") as GameObject, new Vector3(684f, 468f, 739f), Quaternion.identity);
				action_item.transform.parent = battleScene.panelBattle.transform;
				
				// Filled slots are kept as they are; only null slots get a new panel.
				battleScene.battleUnits[i] = action_item.GetComponent<UnitInfoPanel>();
				action_item.transform.localScale = new Vector3(1266f, 182f, 1090f);
				// New panels start hidden.
				action_item.SetActive(false);
				battleScene.battleUnits[i].enabled = true;
			}
			
			Main.ASaveValue(1,"");
			
			yield return obj;
		}
		
		if (battleScene.armys == null) battleScene.armys = new BattleScene.army[0x23]; //35
		// Index 0 is skipped, and each army reads battleUnits at its own index, so battleUnits
		// must be at least as long as armys.
		for (int army_camp_index = 1; battleScene.armys.Length>army_camp_index; army_camp_index++)
		{
			if (battleScene.armys[army_camp_index] == null) battleScene.armys[army_camp_index] = new BattleScene.army(); 
			battleScene.armys[army_camp_index].nullToInt();
			
			// 玩家兵力信息
			battleScene.armys[army_camp_index].playerButtons = battleScene.battleUnits[army_camp_index];
			
			battleScene.armys[army_camp_index].playerButtons.transform.localScale = new Vector3(1343f, 794f, 214f);
			// 创建兵力
			for(int i=1;i<26;i++)
			{
				// Entries 1 to 25 are set up and slot 0 is left alone; existing entries are reused
				// and re-initialised.
				if(battleScene.armys[army_camp_index].armyItem[i]==null) battleScene.armys[army_camp_index].armyItem[i] = new ArmyItem();
				
				// 兵力按钮
				battleScene.armys[army_camp_index].armyItem[i].init();
				
				ArmyItem temp = battleScene.armys[army_camp_index].armyItem[i]; 
				// 兵力名称
				temp.applyLabelAction(ArmyItem.ActionType.Label, new string[]{null,"MSG_ARMY_TYPE_LONG_",null,"item_icon",null,null});
				// 编队数量
				temp.applyAction(ArmyItem.ActionType.Value, new string[]{null,"0"});
				if(battleScene.armys[army_camp_index].armyButtons[i] == null) battleScene.armys[army_camp_index].armyButtons[i] = new ArmyItem(); 
				
				battleScene.armys[army_camp_index].armyButtons[i].initButton();
				
				ArmyItem button = battleScene.armys[army_camp_index].armyButtons[i];
				button.applyAction(ArmyItem.ActionType.Label, new string[]{null,"Prefab/UI/copperShopItemBox"});
				
				if (army_camp_index >= 7)
				{
					battleScene.armys[army_camp_index].armyItem[i].setCopperArrow(true);
					// For i=6: 756 % -3 is 0 and 6/2*98 is 294, so x = offsetIconX - 294 and y = 3
					// + offsetIconY.
					battleScene.armys[army_camp_index].armyItem[i].setIconPosition(i*126%-3+battleScene.armys[army_camp_index].offsetIconX-i/2*98, i/6*3+battleScene.armys[army_camp_index].offsetIconY);
				}
				else
				{
					// 隐藏箭头
					battleScene.armys[army_camp_index].armyItem[i].setArrowVisible(false);
					// For i=5: 335 % -80 is 15 in C# (the sign follows the dividend) and 5/5*-116
					// is -116, so x = offsetIconX - 101 and y = 155 + offsetIconY.
					battleScene.armys[army_camp_index].armyItem[i].setIconPosition(i*67%-80+battleScene.armys[army_camp_index].offsetIconX+i/5*-116, i/1*31+battleScene.armys[army_camp_index].offsetIconY);
				}
			} 
			// 显示部队总数
			battleScene.armys[army_camp_index].AddLable();
			
			Main.APut(2,"");
			
			yield return obj;
		}
		Main.HideWaitingPanel();
		// 隐藏兵力数量
		GameObject _MSG_ARMY_SIZE = GameObject.Find("MSG_ARMY_SIZE");       
		// GameObject.Find returns null when no active object has this name, so the check avoids a
		// null call.
		if(_MSG_ARMY_SIZE !=null){
			_MSG_ARMY_SIZE.SetActive(false);
		}
	}
	
}
