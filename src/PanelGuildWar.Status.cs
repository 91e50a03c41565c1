/*
 * Applies one status snapshot of the guild war to the panel: tower labels, tower damage and
 * collapse visuals, lane front markers, effects, phase tags and phase-change messages. It works by
 * diffing the incoming lists against the tower fields saved by the previous call (TowerHP,
 * TowerVSFront). So the branches on Status must run before those fields are overwritten at the
 * end. The last stored GuildWarState likewise picks which transition message or popup appears.
 * Status 3 animates a fight, 2 sets up building, 1 and 4 reset to idle, and 5 shows the settlement
 * layout.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

#pragma warning disable 414, 109

public partial class PanelGuildWar : MonoBehaviour{

	public void GuildWarUpdate(byte Status, uint StatusTime, uint UpdateTime, List<ushort> Level, List<ushort> HP,
	                           List<uint> Exp, List<int> VSFront, string GuildName){
		// Shows the instruction page once; the PlayerPrefs flag is saved to disk right away, so it
		// also stays off in later sessions.
		if (PlayerPrefs.GetInt("rtp_Instruction_GuildWar") == 0)
		{
			Main.gUIManager.gInstruction.Instruction(2);

			PlayerPrefs.SetInt ("rtp_Instruction_GuildWar", 1);
			PlayerPrefs.Save();
		}

		// Only on the first update: any earlier popup animation is destroyed before a new one is
		// made, so the panel holds a single instance.
		if(firstIn){
			if(Main.gUIManager.PopupGuildWarPrefab != null){
				DestroyObject(Main.gUIManager.PopupGuildWarPrefab);
				Main.gUIManager.PopupGuildWarPrefab = null;
				Main.gUIManager.popupAnim = null;
			}
			Main.gUIManager.PopupGuildWarPrefab = (GameObject)Instantiate(Resources.Load ( "Prefab/UI/Panel PopupGuildWar_anim" ) as GameObject, 
			                                              new Vector3(0, 0, -6), 
			                                              Quaternion.identity);
			// Reparenting keeps world scale, so localScale is reset to 1 afterwards to match the
			// panel.
			Main.gUIManager.PopupGuildWarPrefab.transform.parent = Main.gUIManager.PanelGuildWar.transform;
			Main.gUIManager.PopupGuildWarPrefab.transform.localScale = new Vector3(1, 1, 1);
			
			Main.gUIManager.popupAnim = Main.gUIManager.PopupGuildWarPrefab.GetComponent<PanelPopupGuildWarAnim> ();
			// Mode 1 is chosen when the war is already in its end state, otherwise mode 0; both
			// use the player's show time plus delay, and the player's hide time.
			if(Main.gUIManager.gPanelGuildWar.GuildWarState == GW_STATE.GW_STATE_END){
				Main.gUIManager.popupAnim.SetupAnim (1,Main.gPlayer.Info.PopupShow + Main.gPlayer.Info.PopupShowDelay,Main.gPlayer.Info.PopupHide);
			}
			else{
				Main.gUIManager.popupAnim.SetupAnim (0,Main.gPlayer.Info.PopupShow + Main.gPlayer.Info.PopupShowDelay,Main.gPlayer.Info.PopupHide);
			}

			firstIn = false;
		}


		// Writes player names onto towers. In the build phase, defenders on side 0 fill
		// Label_TowerPopup: faction 1 uses their slot and faction 0 uses slot + 4. So slot 2 lands
		// on label 2 or label 6.
		foreach(KeyValuePair<uint, cOtherPlayerData> changeTower in Main.gGlobal.Data.GuildWar.PlayerPool){
			if(Main.gUIManager.gPanelGuildWar.GuildWarState == GW_STATE.GW_STATE_BUILD && changeTower.Value.UserGuildWarSide == 0){
				if(changeTower.Value.UserGuildWarFaction == 1){
					int a = changeTower.Value.UserGuildWarTowerSlot;
					if(Label_TowerPopup[a] != null){
						Label_TowerPopup[a].text = changeTower.Value.UserName;
					}
				}
				else if(changeTower.Value.UserGuildWarFaction == 0){
					int a = changeTower.Value.UserGuildWarTowerSlot;
					if(Label_TowerPopup[a + 4] != null){
						Label_TowerPopup[a + 4].text = changeTower.Value.UserName;
					}
				}
			}
			else if(Main.gUIManager.gPanelGuildWar.GuildWarState == GW_STATE.GW_STATE_FIGHT && changeTower.Value.UserGuildWarSide == 1 && changeTower.Value.UserGuildWarFaction == 2){
				// Each lane owns three consecutive front labels (i / 3 == slot), e.g. slot 1 fills
				// labels 3, 4 and 5, one for each front position.
				int a = changeTower.Value.UserGuildWarTowerSlot;
				for(int i = 0; i < Label_FrontEffect.Length ; i++){
					if((i / 3) == a){
						Label_FrontEffect[i].text = changeTower.Value.UserName;
					}
				}
			}
		}



		if (Status == 3){ //進攻
			for(int i = 0; i < Select.Length; i++){
				Select[i].gameObject.SetActive(false);
			}
			Build_Tag.SetActive(false);
			Fight_Tag.SetActive(true);

			// Unity's int Random.Range excludes the upper bound, so the index always falls inside
			// the army prefix array.
			ArmyIndex = (uint)UnityEngine.Random.Range(0, Main.gUIManager.gGuildWarArmy.amryfilesPrefix.Length);

			// Change detection needs the previous front list to be the same size. Otherwise, for
			// example on the first fight update, every move and attack effect is hidden instead.
			if(VSFront.Count == TowerVSFront.Count){
				// Lanes are 1 to 3, and VSFront[0] is never read here. Effect slots follow 3 *
				// (lane - 1) + front + 1 with front in -1..1, e.g. lane 3 at front 1 gives slot 8,
				// so nine slots cover every lane and position.
				for(int a = 1; a < 4; a++){
					// An unchanged front means a fight at that spot. The tower that lost HP
					// decides the effect: HP[0] or HP[a] shows a defence effect, and HP[a + 4] or
					// HP[4] shows an attack effect. Only the first matching case fires.
					if(VSFront[a] == TowerVSFront[a]){  // battle
						if(VSFront[a] == -1 && HP[0] < TowerHP[0]){
							DEF_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject.SetActive(true);
							Main.playSound("Audio/rtp_sfx17");
						}
						else if(VSFront[a] == 0 && HP[a] < TowerHP[a]){
							DEF_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject.SetActive(true);
							Main.playSound("Audio/rtp_sfx17");
						}
						else if(VSFront[a] == 0 && HP[a + 4] < TowerHP[a + 4]){
							ATK_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject.SetActive(true);
							Main.playSound("Audio/rtp_sfx17");
						}
						else if(VSFront[a] == 1 && HP[4] < TowerHP[4]){
							ATK_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject.SetActive(true);
							Main.playSound("Audio/rtp_sfx17");
						}
						first = 0;
					}
					else if(Main.gUIManager.GuildWarBattle.activeSelf && Main.gUIManager.PanelGuildWar.activeSelf){  // move
						// Moves of one step toward 1 use the forward effect, and moves of one step
						// toward -1 use the back effect. A jump from -1 straight to 1 matches no
						// case.
						if(TowerVSFront[a] == -1 && VSFront[a] == 0){
							MoveFor_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject.SetActive(true);
							StartCoroutine (SetActiveAfterDelay(MoveFor_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject, false, 1));
							Main.playSound("Audio/rtp_sfx23");
						}
						else if(TowerVSFront[a] == 0 && VSFront[a] == 1){
							MoveFor_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject.SetActive(true); 
							StartCoroutine (SetActiveAfterDelay(MoveFor_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject, false, 1));
							Main.playSound("Audio/rtp_sfx23");
						}
						else if(TowerVSFront[a] == 1 && VSFront[a] == 0){
							Moveback_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject.SetActive(true);
							StartCoroutine (SetActiveAfterDelay(Moveback_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject, false, 1));
							Main.playSound("Audio/rtp_sfx23");
						}
						else if(TowerVSFront[a] == 0 && VSFront[a] == -1){
							Moveback_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject.SetActive(true);
							StartCoroutine (SetActiveAfterDelay(Moveback_Effect[3 * (a - 1) + TowerVSFront[a] + 1].gameObject, false, 1));
							Main.playSound("Audio/rtp_sfx23");
						}
					} 
				}
			}
			else{
				// The four effect arrays are indexed up to FrontEffect.Length, so each must be at
				// least that long; null entries are skipped.
				for(int a = 0; a < FrontEffect.Length; a++){
					if(MoveFor_Effect[a] != null)
						MoveFor_Effect[a].gameObject.SetActive(false);
					if(Moveback_Effect[a] != null)
						Moveback_Effect[a].gameObject.SetActive(false);
					if(ATK_Effect[a] != null)
						ATK_Effect[a].gameObject.SetActive(false);
					if(DEF_Effect[a] != null)
						DEF_Effect[a].gameObject.SetActive(false);
				}
			}

			// For each lane the two inactive markers are switched off and the current one is
			// shown. When the battle view is open it is shown through the delayed coroutine,
			// otherwise at once.
			for(int a = 1; a < 4; a++){ 
				for(int i = -1; i < 2; i++){
					if(i != VSFront[a]){
						FrontEffect[3 * (a - 1) + i + 1].gameObject.SetActive(false);
					}
				}
				if(Main.gUIManager.GuildWarBattle.activeSelf && Main.gUIManager.PanelGuildWar.activeSelf){ // battle
					StartCoroutine (SetActiveAfterDelay(FrontEffect[3 * (a - 1) + VSFront[a] + 1].gameObject, true, 1));
				}
				else{
					FrontEffect[3 * (a - 1) + VSFront[a] + 1].gameObject.SetActive(true);
				}
			}


			// HP holds eight towers: indices 0 to 3 belong to the player's guild and 4 to 7 to the
			// enemy. Index % 4 gives the kind, 0 being the main town. Only towers whose HP dropped
			// since the last update are handled.
			if(HP.Count == TowerHP.Count){
				for(int a = 0; a < HP.Count; a++){ 
					if(HP[a] < TowerHP[a]){ 
						// A tower that just reached zero adds a board message built from the local
						// hour:minute, the owning guild and the tower title. For example, a = 5
						// gives the enemy guild name and the MSG_GUILDWAR_TOWN_UP title.
						if(HP[a] == 0){
							string timeH = Main.CurrentDateTime().Hour.ToString ("00");
							string timeM = Main.CurrentDateTime().Minute.ToString ("00");
							string time = timeH + ":" + timeM;
							string faction = "";
							if(a < 4)
								faction = Main.gPlayer.Info.GuildName;
							else
								faction = GuildName;

							string titleText = "";
							
							if(a % 4 == 0){
								if(a == 0){
									titleText = Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_TOWN_MAIN_OURSELVES");
								}
								else{
									titleText = Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_TOWN_MAIN_ENEMY");
								}

								// When a main town falls, the end effect moves to that building,
								// 15 units nearer on z, and plays. The popup animation is then
								// switched to its captured-castle display.
								EndEffect.transform.position = new Vector3(Building[a].transform.position.x,Building[a].transform.position.y,Building[a].transform.position.z - 15);
								EndEffect.gameObject.SetActive(true);
								EndEffect.Play();

								Main.gUIManager.popupAnim.UpdateSetting(0,0);  //設定占領城堡顯示
							}
							else if(a % 4 == 1){
								titleText = Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_TOWN_UP");
							}
							else if(a % 4 == 2){
								titleText = Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_TOWN_MID");
							}
							else if(a % 4 == 3){
								titleText = Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_TOWN_DOWN");
							}
							else{
								titleText = string.Empty;
							}

							string message = string.Format(Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_MESSAGE_2"), time, faction, titleText);
							Main.gUIManager.gMessageBoard.GuildWarMsgList.Add(message);
						}

						// The blast effect flashes only while the battle view and the panel are
						// both shown.
						if(Main.gUIManager.GuildWarBattle.activeSelf && Main.gUIManager.PanelGuildWar.activeSelf){
							Blast_Effect[a].SetActive(true);
							StartCoroutine (SetActiveAfterDelay(Blast_Effect[a], false, 1));
						}
					}
				}
			}
			else{
				// Without a comparable previous HP list no blasts are shown. If a main town is
				// already at zero, the popup animation is rebuilt in mode 1, as in the
				// first-update setup.
				for(int a = 0; a < Level.Count; a++){
					Blast_Effect[a].SetActive(false);
				}
				for(int a = 0; a < HP.Count; a++){ 
					if(HP[a] == 0 && a%4 == 0){
						if(Main.gUIManager.PopupGuildWarPrefab != null){
							DestroyObject(Main.gUIManager.PopupGuildWarPrefab);
							Main.gUIManager.PopupGuildWarPrefab = null;
							Main.gUIManager.popupAnim = null;
						}
						Main.gUIManager.PopupGuildWarPrefab = (GameObject)Instantiate(Resources.Load ( "Prefab/UI/Panel PopupGuildWar_anim" ) as GameObject, 
						                                              new Vector3(0, 0, -6), 
						                                              Quaternion.identity);
						Main.gUIManager.PopupGuildWarPrefab.transform.parent = Main.gUIManager.PanelGuildWar.transform;
						Main.gUIManager.PopupGuildWarPrefab.transform.localScale = new Vector3(1, 1, 1);
						Main.gUIManager.popupAnim = Main.gUIManager.PopupGuildWarPrefab.GetComponent<PanelPopupGuildWarAnim> ();
						
						Main.gUIManager.popupAnim.SetupAnim (1,Main.gPlayer.Info.PopupShow + Main.gPlayer.Info.PopupShowDelay,Main.gPlayer.Info.PopupHide);
					}
				}
			}

			// Collapsed towers fade the building out, the ruin in and a dark overlay to half
			// alpha, and light the fire. With the view hidden these alphas are set directly,
			// keeping each sprite's RGB. Living towers are reset to full colour with no ruin,
			// shade or fire.
			for(int i = 0; i < HP.Count; i++){	 //城樓狀態 
				if(HP[i] == 0){
					if(Main.gUIManager.GuildWarBattle.activeSelf && Main.gUIManager.PanelGuildWar.activeSelf){
						StartCoroutine(RecordSpriteAlpha(Building[i], 0, 1));
						StartCoroutine(RecordSpriteAlpha(Collapse[i], 1, 1));
						StartCoroutine(RecordSpriteAlpha(Black[i], 0.5f, 1));
						Fire_Effect[i].SetActive(true);
					}
					else{
						Building[i].color = new Color (Building[i].color.r, Building[i].color.g, Building[i].color.b, 0);
						Collapse[i].color = new Color (Collapse[i].color.r, Collapse[i].color.g, Collapse[i].color.b, 1);
						Black[i].color = new Color (Black[i].color.r, Black[i].color.g, Black[i].color.b, 0.5f);
						Fire_Effect[i].SetActive(true);
					}
				}
				else{
					Building[i].color = new Color (1, 1, 1, 1);
					Collapse[i].color = new Color (1, 1, 1, 0);
					Black[i].color = new Color (0, 0, 0, 0);
					Fire_Effect[i].SetActive(false);
				}
			}

			// 設定城樓
			if(Lv.Length == HP.Count){
				for(int a = 0; a < HP.Count; a++){
					Lv[a].text = HP[a].ToString();
				}
			}

			// An open guild skill popup gets a notice that the data was refreshed.
			if(Main.gUIManager.gPopupGuildSkill != null && Main.gUIManager.Popup_GuildSkill.activeSelf){
				Main.gUIManager.processMessage.SetMessage(Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_UPDATE_MESSAGE"));
			}
		}
		else if(Status == 2){
			// Build phase: the select controls and build tag show, every tower is reset to intact
			// with its level, and all lane effects and front markers are hidden.
			for(int i = 0; i < Select.Length; i++){
				Select[i].gameObject.SetActive(true);
			}
			Build_Tag.SetActive(true);
			Fight_Tag.SetActive(false);

			if(Lv.Length == Level.Count){
				for(int a = 0; a < Level.Count; a++){
					Lv[a].text = Level[a].ToString();
					Building[a].color = new Color (1, 1, 1, 1);
					Collapse[a].color = new Color (1, 1, 1, 0);
					Black[a].color = new Color (0, 0, 0, 0);
					Blast_Effect[a].SetActive(false);
					Fire_Effect[a].SetActive(false);
				}
			}

			for(int a = 0; a < FrontEffect.Length; a++){
				if(MoveFor_Effect[a] != null)
					MoveFor_Effect[a].gameObject.SetActive(false);
				if(Moveback_Effect[a] != null)
					Moveback_Effect[a].gameObject.SetActive(false);
				if(ATK_Effect[a] != null)
					ATK_Effect[a].gameObject.SetActive(false);
				if(DEF_Effect[a] != null)
					DEF_Effect[a].gameObject.SetActive(false);
			}

			for(int a = 1; a < 4; a++){
				for(int i = -1; i < 2; i++){
					FrontEffect[3 * (a - 1) + i + 1].gameObject.SetActive(false);
				}
			}
		}
		else if(Status == 1 || Status == 4){
			// Idle phases 1 and 4 use the same reset as building, but hide the select controls and
			// both phase tags.
			for(int i = 0; i < Select.Length; i++){
				Select[i].gameObject.SetActive(false);
			}
			Build_Tag.SetActive(false);
			Fight_Tag.SetActive(false);

			if(Lv.Length == Level.Count){
				for(int a = 0; a < Level.Count; a++){
					Lv[a].text = Level[a].ToString();
					Building[a].color = new Color (1, 1, 1, 1);
					Collapse[a].color = new Color (1, 1, 1, 0);
					Black[a].color = new Color (0, 0, 0, 0);
					Blast_Effect[a].SetActive(false);
					Fire_Effect[a].SetActive(false);
				}
			}

			for(int a = 0; a < FrontEffect.Length; a++){
				if(MoveFor_Effect[a] != null)
					MoveFor_Effect[a].gameObject.SetActive(false);
				if(Moveback_Effect[a] != null)
					Moveback_Effect[a].gameObject.SetActive(false);
				if(ATK_Effect[a] != null)
					ATK_Effect[a].gameObject.SetActive(false);
				if(DEF_Effect[a] != null)
					DEF_Effect[a].gameObject.SetActive(false);
			}

			for(int a = 1; a < 4; a++){
				for(int i = -1; i < 2; i++){
					FrontEffect[3 * (a - 1) + i + 1].gameObject.SetActive(false);
				}
			}
		}
		else if(Status == 5){//結算
			// Settlement keeps each tower's collapsed or intact look and its HP label, with
			// blasts, lane effects and front markers all off.
			for(int i = 0; i < Select.Length; i++){
				Select[i].gameObject.SetActive(false);
			}
			Build_Tag.SetActive(false);
			Fight_Tag.SetActive(false);

			for(int i = 0; i < HP.Count; i++){	 //城樓狀態 
				if(HP[i] == 0){
					if(Main.gUIManager.GuildWarBattle.activeSelf && Main.gUIManager.PanelGuildWar.activeSelf){
						StartCoroutine(RecordSpriteAlpha(Building[i], 0, 1));
						StartCoroutine(RecordSpriteAlpha(Collapse[i], 1, 1));
						StartCoroutine(RecordSpriteAlpha(Black[i], 0.5f, 1));
						Fire_Effect[i].SetActive(true);
					}
					else{
						Building[i].color = new Color (Building[i].color.r, Building[i].color.g, Building[i].color.b, 0);
						Collapse[i].color = new Color (Collapse[i].color.r, Collapse[i].color.g, Collapse[i].color.b, 1);
						Black[i].color = new Color (Black[i].color.r, Black[i].color.g, Black[i].color.b, 0.5f);
						Fire_Effect[i].SetActive(true);
					}
				}
				else{
					Building[i].color = new Color (1, 1, 1, 1);
					Collapse[i].color = new Color (1, 1, 1, 0);
					Black[i].color = new Color (0, 0, 0, 0);
					Fire_Effect[i].SetActive(false);
				}
				Blast_Effect[i].SetActive(false);
			}

			// 設定城樓
			if(Lv.Length == HP.Count){
				for(int a = 0; a < HP.Count; a++){
					Lv[a].text = HP[a].ToString();
				}
			}

			for(int a = 0; a < FrontEffect.Length; a++){
				if(MoveFor_Effect[a] != null)
					MoveFor_Effect[a].gameObject.SetActive(false);
				if(Moveback_Effect[a] != null)
					Moveback_Effect[a].gameObject.SetActive(false);
				if(ATK_Effect[a] != null)
					ATK_Effect[a].gameObject.SetActive(false);
				if(DEF_Effect[a] != null)
					DEF_Effect[a].gameObject.SetActive(false);
			}

			for(int a = 1; a < 4; a++){
				for(int i = -1; i < 2; i++){
					FrontEffect[3 * (a - 1) + i + 1].gameObject.SetActive(false);
				}
			}
		}

		// Transition messages compare the state stored by the previous call with the new Status,
		// so this block must run before GuildWarState is reassigned below.
		if (GuildWarState == GW_STATE.GW_STATE_READY && Status == 2){ // 準備開始
			Main.gUIManager.processMessage.SetMessage(Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_BUILD_MESSAGE"));
		}
		else if((GuildWarState == GW_STATE.GW_STATE_BUILD || GuildWarState == GW_STATE.GW_STATE_REST) && Status == 3){
			Main.gUIManager.processMessage.SetMessage(Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_FIGHT_MESSAGE"));

			// When the fight starts, open skill and dress popups are closed.
			if (Main.gUIManager.Popup_GuildSkill.activeSelf) {
				Main.gUIManager.gPopupGuildSkill.HidePanel();
			}
			
			if (Main.gUIManager.PopupGuildWarJoinDress.activeSelf) {
				Main.gUIManager.gPopupGuildWarJoinDress.HidePanel ();
			}
			
			if(Main.gUIManager.PopupGuildWarSelectDress.activeSelf){
				Main.gUIManager.gPopupGuildWarSelectDress.HidePanel();
			}
		}
		else if(GuildWarState == GW_STATE.GW_STATE_FIGHT && Status == 5){ // 結算開始
			Main.gUIManager.processMessage.SetMessage(Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_END_MESSAGE"));
		}
		else if ((GuildWarState == GW_STATE.GW_STATE_END || GuildWarState == GW_STATE.GW_STATE_FIGHT) && Status == 1){ //公戰結算
			// Status 1 after the fight or end state opens the result popup with this status and
			// time, hides the war panel and shows a notice box.
			Main.gUIManager.PopupGuildWarResult.SetData(Status,StatusTime);
			Main.gUIManager.HidePanel(Main.gUIManager.GuildWarPanel);

			Main.ShowPopUpBox (Main.gGlobal.Data.Localization.GetText("MSG_GUILDWAR_POPUP_MESSAGE"), 0, null);
		}


		// Saving the snapshot last makes it the baseline that the next call diffs against.
		GuildWarState = (GW_STATE)Status;
		NextStatusTime = StatusTime;
		NextUpdateTime = UpdateTime;
		TowerLv = Level;
		TowerHP = HP;
		TowerExp = Exp;
		TowerVSFront = VSFront;
		
		EnemyGuildName = GuildName;
		
		Name[0].text = Main.gPlayer.Info.GuildName; // 自己公會名稱
		Name[1].text = GuildName; // 敵人公會名稱
		// Cleared only after the whole snapshot is applied.
		waitingUpdate = false;
	}
	
}
