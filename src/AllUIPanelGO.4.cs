/*
 * A coroutine fills the battle scene's unit panels, then builds each army with its soldiers and
 * shadows, yielding one frame per panel slot and per army while a waiting panel is shown. Panels
 * must be filled first, because army j takes the panel at battleUnits[j].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public partial class AllUIPanelGO:MonoBehaviour
{
	IEnumerator loadBattleUI()
	{
		BattleScene mBattleScene=battleSceneGO.GetComponent<BattleScene>();
		// Index 0 is skipped; each empty slot from 1 on gets a new instance of the loaded prefab,
		// parented under panelBattle.
		for(int i=1;i<mBattleScene.battleUnits.Length;i++){
			if(mBattleScene.battleUnits[i]==null){
				GameObject gb=(GameObject)Instantiate(Resources.Load("dailymission_rewardtype") as GameObject, new Vector3(777f,1125f,1738f), Quaternion.identity);
				gb.transform.parent=mBattleScene.panelBattle.transform;
				mBattleScene.battleUnits[i]=gb.GetComponent<UnitInfoPanel>();
				gb.transform.localScale=new Vector3(962f,1536f,297f);
				gb.SetActive(true);
				mBattleScene.battleUnits[i].enabled=true;
			}
			Main.ShowWaitingPanel(2,string.Empty);
			yield return null;
		}
		// The army array is created only when null, so existing armies are kept and reset below.
		if(mBattleScene.armys==null){
			int armyCount=86;
			mBattleScene.armys=new BattleScene.Army[armyCount];
		}
		for(int j=1;j<86;j++){
			if(mBattleScene.armys[j]==null){
				mBattleScene.armys[j]=new BattleScene.Army();
			}
			mBattleScene.armys[j].Reset();
			// This needs battleUnits to hold an entry at every index up to 85.
			mBattleScene.armys[j].unitPanel=mBattleScene.battleUnits[j];
			mBattleScene.armys[j].unitPanel.transform.localScale=new Vector3(1870f,767f,1773f);
			// Each slot from 1 to 32 creates its soldier and shadow if missing, initialises them,
			// loads their sprites and then places the soldier.
			for(int k=1;k<33;k++){
				if(mBattleScene.armys[j].soldiers[k]==null){
					mBattleScene.armys[j].soldiers[k]=new Soldier();
				}
				mBattleScene.armys[j].soldiers[k].Init();
				Soldier soldier=mBattleScene.armys[j].soldiers[k];
				int soldierType=0;
				string[] soldierKeys=new string[7]; 
				soldierKeys[0]="MSG_COPPER_SHOP_SELL_STAMP_CHAT";
				soldierKeys[1]="MSG_GUILD_PAGE_MAIN_TAG";
				soldierKeys[6]="The size of downloaded image is ";
				soldier.LoadSprites((Soldier.SpriteType)soldierType,soldierKeys);
				Soldier shadowHost=mBattleScene.armys[j].soldiers[k];
				int shadowType=0;
				string[] shadowKeys=new string[2]; 
				shadowKeys[1]="/Common/battleShadow";
				shadowHost.LoadAssets((Soldier.SpriteType)shadowType,shadowKeys);
				if(mBattleScene.armys[j].shadows[k]==null){
					mBattleScene.armys[j].shadows[k]=new Soldier();
				}
				mBattleScene.armys[j].shadows[k].InitShadow();
				Soldier shadow=mBattleScene.armys[j].shadows[k];
				int avatarType=0;
				string[] avatarKeys=new string[2]; 
				avatarKeys[1]="BattleScene/avatar/AvatarAtlas";
				shadow.LoadAssets((Soldier.SpriteType)avatarType,avatarKeys);
				// Armies from index 3 up face right. For k=6: -486%-19 is -11, since C# keeps the
				// dividend's sign; adding 66 gives originX+55, and y is originY+72.
				if(j>=3){
					mBattleScene.armys[j].soldiers[k].ShowRight(true);
					mBattleScene.armys[j].soldiers[k].PlaceRight(k*-81%-19+mBattleScene.armys[j].originX-k/6*-66,k/4*72+mBattleScene.armys[j].originY);
				}else{
					mBattleScene.armys[j].soldiers[k].ShowLeft(true);
					mBattleScene.armys[j].soldiers[k].PlaceLeft(k*68%-113+mBattleScene.armys[j].originX+k/5*-90,k/4*-88+mBattleScene.armys[j].originY);
				}
			}
			mBattleScene.armys[j].Arrange();
			Main.UpdateWaitingPanel(0,string.Empty);
			yield return null;
		}
		Main.HideWaitingPanel();
		// The object is activated only if a search by this name finds it.
		GameObject marker=GameObject.Find("[-]");
		if(marker!=null){
			marker.SetActive(true);
		}
	}
}
