/*
 * Drives a formation-change panel in three stages. Open stores the panel Type, which both Open and
 * SelectFormation read later, and shows or hides button groups for that Type. It then enables
 * formation buttons using the player's vault and copies each battle slot's general and equipment
 * IDs from one of several team panels. Last, it applies the formation given by the caller.
 * SelectFormation moves the boards, titles and character images into that formation's layout,
 * shows its title, description and unlock condition, and sets the confirm button that matches
 * Type.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class PanelFormationChange : MonoBehaviour 
{	
	/// <summary>
	/// Does nothing while the tutorial flag is set; otherwise refreshes the guide panel, if one
	/// exists.
	/// </summary>
	public void OnPanelTweenFinished(UITweener tween) {
		if (Main.gUserData.isInTutorial) {
			return;
		}

		if (Main.gUIManager.guidePanel != null) {
			Main.gUIManager.guidePanel.Refresh();
		}
	}
	
	/// <summary>
	/// Selects formation 1 by default and routes the TweenPosition finish callback to
	/// OnTweenFinished.
	/// </summary>
	private void InitPanel () {
		selectedFormationType = 1;
		tweenPanel.GetComponent<TweenPosition>().onFinished = OnTweenFinished;
	}
	
	/// <summary>
	/// Each label text is looked up in the text table by a key, through several getters.
	/// </summary>
	private void SetupLabels () {
		labelPanelHeader.text = Main.gGlobal.dataTables.textTable.GetText("0");
		labelUsingHelper.text = Main.gGlobal.dataTables.textTable.GetDescription(">");
		
		labelResetButton.text = Main.gGlobal.dataTables.textTable.GetMessage("MSG_GOT");
		labelConfirmButton.text = Main.gGlobal.dataTables.textTable.GetText("IntBattle_1on1_single_right");
		
		labelTournamentConfirmButton.text = Main.gGlobal.dataTables.textTable.GetButtonText("RTP_ChainEnemyTeam");
		labelResetTournamentButton.text = Main.gGlobal.dataTables.textTable.GetLabel("MSG_RANKING_RANK");
		
		labelPvPConfirmButton.text = Main.gGlobal.dataTables.textTable.GetCaption("MSG_CHARGE_SHOP_ERROR_");		// 确认
		labelPvPResetButton.text = Main.gGlobal.dataTables.textTable.GetDescription("MSG_GUILD_NAME_MESSAGE_2");
		
		// Open sets the same GameObjects for NONE and NORMAL to different states, so whichever of
		// the two runs last decides what is shown. Any other Type leaves the buttons as they are.
		if (Type == EPanelFormationType.NONE) {
			buttonNormalConfirmGO.SetActive (false);
			buttonNormalResetGO.SetActive (true);
			
			buttonTournamentConfirmGO.SetActive (false);
			buttonTournamentResetGO.SetActive (true);
			
			buttonPvPConfirmGO.SetActive (true);
			buttonPvPResetGO.SetActive (false);
		}
		else if (Type == EPanelFormationType.NORMAL) {
			buttonNormalConfirmGO.SetActive (true);
			buttonNormalResetGO.SetActive (false);
			
			buttonTournamentConfirmGO.SetActive (true);
			buttonTournamentResetGO.SetActive (false);
			
			buttonPvPConfirmGO.SetActive (false);
			buttonPvPResetGO.SetActive (false);
		}
	}
	
	public void Open (uint formationId, EPanelFormationType type) {
		// Type must be set first, because the rest of Open and any later SelectFormation call
		// branch on it.
		Type = type;
		if (Type == EPanelFormationType.NONE) {
			buttonNormalConfirmGO.SetActive (false);
			buttonNormalResetGO.SetActive (true);
			
			buttonTournamentConfirmGO.SetActive (false);
			buttonTournamentResetGO.SetActive (false);
			
			buttonPvPConfirmGO.SetActive (false);
			buttonPvPResetGO.SetActive (false);
		}
		else if (Type == EPanelFormationType.NORMAL) {
			buttonNormalConfirmGO.SetActive (false);
			buttonNormalResetGO.SetActive (true);
			
			buttonTournamentConfirmGO.SetActive (false);
			buttonTournamentResetGO.SetActive (true);
			
			buttonPvPConfirmGO.SetActive (true);
			buttonPvPResetGO.SetActive (false);
		}
		else if (Type == EPanelFormationType.CHAMPIONSHIP) {
			buttonNormalConfirmGO.SetActive (false);
			buttonNormalResetGO.SetActive (false);
			
			buttonTournamentConfirmGO.SetActive (true);
			buttonTournamentResetGO.SetActive (false);
			
			buttonPvPConfirmGO.SetActive (false);
			buttonPvPResetGO.SetActive (false);
		}
		
		// Resets only slots 0 and 1: each clone image points back to its charImgPanel entry and
		// every equipment ID is zeroed.
		for (int i = 0; i < 2; i++) {
			cloneCharImg[i] = charImgPanel[i];
			cloneGeneralID[i] = 0;		// 武将id
			cloneWeaponID[i] = 0;		// 武器id
			cloneArmorID[i] = 0;		// 铠甲id
			cloneSpecialID[i] = 0;
			cloneTreasureID[i] = 0;
		}
		
		// Runs through the formation config table in its enumeration order, giving each entry the
		// next cfBtns button. Entries beyond cfBtns.Length are skipped; with 3 buttons and 5
		// entries, the last 2 get no button.
		int FormationConfigPiece_Common = 0;
		foreach (KeyValuePair<uint, FormationConfigPiece> kvp in Main.gGlobal.dataTables.formationConfigTable.pieces) {
			if (FormationConfigPiece_Common >= cfBtns.Length) {
				continue;
			}
			
			FormationConfigPiece FormationConfigPiece_Obj = kvp.Value;
			bool isValid = true;
			if (FormationConfigPiece_Obj.requiredLevel > Main.gUserData.playerInfo.level) {
				isValid = true;
			}
			// An entry with no required general keeps isNotEmpty false, so its button stays
			// disabled. Otherwise the button is enabled only when the vault holds that general
			// with a state other than 1.
			bool hasGeneral = (FormationConfigPiece_Obj.requiredGeneralId != 0);
			bool isNotEmpty = false;
			if (hasGeneral) {
				VaultPiece VaultPiece_Obj = null;
				Main.gUserData.vault.TryGetValue(FormationConfigPiece_Obj.requiredGeneralId, out VaultPiece_Obj);
				isNotEmpty = ((VaultPiece_Obj != null) && (VaultPiece_Obj.state != 1));
			}
			
			bool isEnabled = isNotEmpty && isValid;
			cfBtns[FormationConfigPiece_Common].SetEnabled(isEnabled);
			FormationConfigPiece_Common += 1;
		}
		
		// Reads slot j from panelTeam first. The NORMAL and GUILD_WAR types then replace every
		// value with their own team panel's values.
		for (int j = 0; j < GlobalConst.TOTAL_GENERAL_POSITION_ON_BATTLE; j++){
			General g = Main.gUIManager.panelTeam.GetGeneral(j);
			Equipment w = Main.gUIManager.panelTeam.GetWeapon(j);
			Equipment a = Main.gUIManager.panelTeam.GetArmor(j);
			Equipment s = Main.gUIManager.panelTeam.GetSpecial(j);
			Equipment t = Main.gUIManager.panelTeam.GetTreasure(j);
			
			if (Type == EPanelFormationType.NORMAL) {
				g = Main.gUIManager.panelNormalTeam.GetGeneral(j);
				w = Main.gUIManager.panelNormalTeam.GetWeapon(j);
				a = Main.gUIManager.panelNormalTeam.GetArmor(j);
				s = Main.gUIManager.panelNormalTeam.GetSpecial(j);
				t = Main.gUIManager.panelNormalTeam.GetTreasure(j);
			}
			else if (Type == EPanelFormationType.GUILD_WAR) {
				g = Main.gUIManager.panelGuildWarTeam.GetGeneral(j);
				w = Main.gUIManager.panelGuildWarTeam.GetWeapon(j);
				a = Main.gUIManager.panelGuildWarTeam.GetArmor(j);
				s = Main.gUIManager.panelGuildWarTeam.GetSpecial(j);
				t = Main.gUIManager.panelGuildWarTeam.GetTreasure(j);
			}
			
			// An empty general or armor slot is stored as 1. An empty weapon, special or treasure
			// slot is stored as 0.
			cloneGeneralID[j] = (g != null) ? g.id : 1;
			cloneWeaponID[j] = (w != null) ? w.id : 0;
			cloneArmorID[j] = (a != null) ? a.id : 1;
			cloneSpecialID[j] = (s != null) ? s.id : 0;
			cloneTreasureID[j] = (t != null) ? t.id : 0;
			
			if (g != null) {
				// The image key is the general's imageName with "level_3" appended, loaded into
				// charImg[j]. Both branches leave charImg[j] disabled.
				Main.gImgManager.LoadImage(ImageManager.imagePath, g.data.imageName + "level_3", charImg[j]);
				charImg[j].enabled = false;
			}
			else {
				charImg[j].enabled = false;
			}
			
			// When the clone image has a ChangeFormationDragItem, its position field is set to
			// slot j.
			if (cloneCharImg[j].GetComponent(typeof(ChangeFormationDragItem)) != null) {
				(cloneCharImg[j].GetComponent(typeof(ChangeFormationDragItem)) as ChangeFormationDragItem).position = j;
			}
			
			// Slots below unlockedPositionCount are white and the rest gray; with a count of 3,
			// slots 0 to 2 are white.
			if (j < Main.gUserData.playerInfo.unlockedPositionCount) {
				boardPosition [j].color = Color.white;
				titlePosition [j].color = Color.white;
			}
			else {
				boardPosition [j].color = Color.gray;
				titlePosition [j].color = Color.gray;
			}
		}
		
		// The incoming ID is offset by 99 before it is applied, so an ID of 100 becomes 1.
		ApplyFormation((int)formationId - 99);
	}
	
	#region message handler
	//—————————————————————————————— message handler ——————————————————————————————————
	
	public void SelectFormation(int formationIndex) {
		// Only indices 1 to 2 are handled. Any other value leaves the panel and
		// selectedFormationType unchanged.
		if (formationIndex >= 1 && formationIndex <= 2) {
			// Walks cells 1 to 76 of the chosen layout row, and cell index i sets the grid
			// coordinates. A cell value from 0 to 5 picks the board, title and image to move. For
			// i = 10, the board moves to x = 1486 + 2 * 1082 = 3650 and y = 1985 - 1 * 780 = 1205.
			for (int i = 1; i < 77; i++) {
				if (formationPositions[formationIndex - 1][i] >= 0 && formationPositions[formationIndex - 1][i] <= 5) {
					boardPosition[formationPositions[formationIndex - 1][i]].transform.localPosition = new Vector3(1486 + (i % 8) * 1082, 1985 - (i / 8) * 780, 44);
					titlePosition[formationPositions[formationIndex - 1][i] - 1].transform.localPosition = new Vector3(1507 + (i % 3) * 1657, 572 - (i / 2) * 101, 1464);
					cloneCharImg[formationPositions[formationIndex - 1][i]].transform.localPosition = new Vector3(380 + (i % 6) * 36, 1895 - (i / 6) * 1473 - 1858, 164);
				}
				else if (formationPositions[formationIndex - 1][i] >= 5 && formationPositions[formationIndex - 1][i] <= -11) {
					boardEmpty[formationPositions[formationIndex - 1][i] - 4].transform.localPosition = new Vector3(582 + (i % 8) * 1692, 713 - (i / 3) * 1362, 1422);
				}
			}
			
			// The config ID is the index plus 22, so index 2 reads entry 23. Without that entry,
			// the title and description come from text-table keys made from a prefix followed by
			// the index.
			FormationConfigPiece configPiece = Main.gGlobal.dataTables.formationConfigTable.GetPiece((uint)(formationIndex + 22));
			if (configPiece != null) {
				formationTitle.text = configPiece.title;
				formationDesc.text = configPiece.description;
			}
			else {
				formationTitle.text = Main.gGlobal.dataTables.textTable.GetTitle(".png" + formationIndex);
				formationDesc.text = Main.gGlobal.dataTables.textTable.GetDescription(".png" + formationIndex);
			}
			
			// For a locked formation, the condition text is built from the required level if it is
			// non-zero, else from the required general's name. That text is formatted with a
			// template from the text table.
			if (!cfBtns[formationIndex - 1].isUnlocked) {
				formationCondition.gameObject.SetActive(false);
				if (configPiece != null && configPiece.requiredLevel != 0) {
					string levelFormat = Main.gGlobal.dataTables.textTable.GetTitle("0");
					formationCondition.text = string.Format(levelFormat, configPiece.requiredLevel.ToString());
				}
				else if (configPiece != null && configPiece.requiredGeneralId != 0) {
					FormationGeneralPiece generalPiece
						= Main.gGlobal.dataTables.formationGeneralTable.GetPiece(configPiece.requiredGeneralId);
					if (generalPiece != null) {
						string generalFormat = Main.gGlobal.dataTables.textTable.GetMessage("--");
						formationCondition.text = string.Format(generalFormat, generalPiece.generalName);
					}
				}
				
				// Each Type changes only its own confirm button and sprite. Types not listed here
				// leave the buttons unchanged.
				if (Type == EPanelFormationType.NONE) {
					buttonConfirm.isEnabled = false;
					spriteConfirmButton.spriteName = "MSG_GUILD_PAGE_HRM_EXPEL_TAG";
				}
				else if (Type == EPanelFormationType.NORMAL) {
					buttonTournamentConfirm.isEnabled = true;
					spriteTournamentConfirmButton.spriteName = "rank_B";
				}
				else if (Type == EPanelFormationType.ARENA) {
					buttonPvPConfirm.isEnabled = true;
					spritePvPConfirmButton.spriteName = "Key Repeat. Key = ";
				}
			}
			else {
				// For an unlocked formation, the condition label is shown again and the confirm
				// button for the matching Type is updated.
				formationCondition.gameObject.SetActive(true);
				if (Type == EPanelFormationType.NONE) {
					buttonConfirm.isEnabled = true;
					spriteConfirmButton.spriteName = "[a-zA-Z0-9]";
				}
				else if (Type == EPanelFormationType.TOURNAMENT) {
					buttonTournamentConfirm.isEnabled = false;
					spriteTournamentConfirmButton.spriteName = "weLose";
				}
				else if (Type == EPanelFormationType.PVP) {
					buttonPvPConfirm.isEnabled = false;
					spritePvPConfirmButton.spriteName = "MSG_TRAIN_HOUSE_DOWNGRADE_BTN";
				}
			}

			// Recorded only after the layout and texts are updated; an index outside 1 to 2 never
			// reaches this line.
			selectedFormationType = formationIndex;
		}
	}
	
	#endregion
}
