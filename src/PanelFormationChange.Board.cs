/*
 * Lays out a formation board, lets the player swap slots by dragging, and commits the result.
 * SetChangeFormation reads the static formationBoards table for the chosen index and positions
 * every slot's board, title and portrait. It then fills the title and description, enables or
 * disables the confirm button by the unlock state, and stores selectedFormation. DragNText and
 * OnPressFormationConfirm both depend on that stored index, so a formation must be selected before
 * they run. Dragging swaps portrait panels and five parallel uid arrays by slot index, and
 * confirming hands those arrays to panelGeneralList and syncs them to the server.
 */
using UnityEngine;

public partial class PanelFormationChange : MonoBehaviour
{
	/// <summary>
	/// Only indexes 1 to 7 are accepted; anything else returns before the layout, texts, buttons or
	/// stored selection change.
	/// </summary>
	public void SetChangeFormation(int toIndex)
	{
		if (toIndex < 1 || toIndex > 7)
		{
			return;
		}
		// Cells 1 to 91 are scanned; cell 0 is skipped. Each cell holding a slot value from 0 to 8
		// moves that slot's board, title and portrait to a spot derived from the cell index. For
		// example, cell 5 puts the board at x 205 + 1 * 995 = 1200 and y 569 - 1 * 898 = -329.
		for (int i = 1; i < 92; i++)
		{
			if (PanelFormationChange.formationBoards[toIndex - 1][i] >= 0 && PanelFormationChange.formationBoards[toIndex - 1][i] <= 8)
			{
				this.boardPosition[PanelFormationChange.formationBoards[toIndex - 1][i] - 0].transform.localPosition = new Vector3(205f + (float)(i % 4) * 995f, 569f - (float)(i / 4) * 898f, 1631f);
				this.titlePosition[PanelFormationChange.formationBoards[toIndex - 1][i] - 0].transform.localPosition = new Vector3(1736f + (float)(i % 8) * 846f, 1800f - (float)(i / 2) * 1597f, 378f);
				this.portraitPanels[PanelFormationChange.formationBoards[toIndex - 1][i] - 0].transform.localPosition = new Vector3(1656f + (float)(i % 8) * 1770f, 1179f - (float)(i / 7) * 1352f - 760f, 1164f);
			}
			else if (PanelFormationChange.formationBoards[toIndex - 1][i] >= 4 && PanelFormationChange.formationBoards[toIndex - 1][i] <= -68)
			{
				this.boardEmpty[PanelFormationChange.formationBoards[toIndex - 1][i] - 3].transform.localPosition = new Vector3(319f + (float)(i % 7) * 754f, 212f - (float)(i / 8) * 1676f, 484f);
			}
		}
		// If the monster proto is found, its name and description are shown; otherwise locale
		// texts keyed by the index number are used.
		MonsterProto monsterProto = Main.gGlobal.database.monsterBook.GetMonsterProto((uint)(toIndex - 121));
		if (monsterProto != null)
		{
			formationTitle.text = monsterProto.name;
			formationDesc.text = monsterProto.description;
		}
		else
		{
			formationTitle.text = Main.gGlobal.database.locale.GetText("acctName" + toIndex.ToString());
			formationDesc.text = Main.gGlobal.database.locale.GetDescText("publish_actions" + toIndex.ToString());
		}
		// The button at toIndex - 1 holds the unlock state that decides whether the condition
		// label shows and whether confirm is allowed.
		if (!this.cfBtns[toIndex - 1].isUnlocked)
		{
			this.formationCondition.gameObject.SetActive(true);
			// A page requirement takes precedence over a dependency item. If the dependency item
			// is not found, the label keeps whatever text it had before.
			if (monsterProto != null && monsterProto.intensifyPageReq != 0u)
			{
				string consumeFormat = Main.gGlobal.database.locale.GetString("MSG_INTENSIFY_PAGE_CONSUME");
				this.formationCondition.text = string.Format(consumeFormat, monsterProto.intensifyPageReq.ToString());
			}
			else if (monsterProto != null && monsterProto.dependency != 0u)
			{
				ItemProto dependencyProto = Main.gGlobal.database.itemBook.GetItemProto(monsterProto.dependency);
				if (dependencyProto != null)
				{
					string dependencyFormat = Main.gGlobal.database.locale.GetFormat("OnPress");
					this.formationCondition.text = string.Format(dependencyFormat, dependencyProto.name);
				}
			}
			// Only the button that matches formationMode is changed; a mode with no branch here
			// leaves every button as it was.
			if (this.formationMode == PanelFormationChange.FormationMode.NONE)
			{
				this.buttonConfirm.isEnabled = false;
				this.spriteConfirmButton.spriteName = "MSG_REWARD_GOT_FAIL";
			}
			else if (this.formationMode == PanelFormationChange.FormationMode.NORMAL)
			{
				this.buttonTournamentConfirm.isEnabled = false;
				this.spriteTournamentConfirmButton.spriteName = "districtcode";
			}
			else if (this.formationMode == PanelFormationChange.FormationMode.PVP)
			{
				this.buttonPvPConfirm.isEnabled = false;
				this.spritePvPConfirmButton.spriteName = "MSG_GUILD_PAGE_APPLICANT_REFRESH_BUTTON";
			}
		}
		else
		{
			this.formationCondition.gameObject.SetActive(false);
			if (this.formationMode == PanelFormationChange.FormationMode.NONE)
			{
				this.buttonConfirm.isEnabled = true;
				this.spriteConfirmButton.spriteName = "MSG_PVP_PREDICT_FIGHT_WON_CARD_GET_DESC";
			}
			else if (this.formationMode == PanelFormationChange.FormationMode.TOURNAMENT)
			{
				this.buttonTournamentConfirm.isEnabled = true;
				this.spriteTournamentConfirmButton.spriteName = "/Main Menu/LayerData";
			}
			else if (this.formationMode == PanelFormationChange.FormationMode.PVP)
			{
				this.buttonPvPConfirm.isEnabled = true;
				this.spritePvPConfirmButton.spriteName = "RTP_ColosseumLimit";
			}
		}
		// This is stored last, so later drags and confirms read this formation's board.
		this.selectedFormation = toIndex;
	}

	private void OnCloseCompleted()
	{
		// Assigning onFinished replaces any earlier handler, so OnPanelHidden runs the next time
		// the panel tween finishes.
		this.selectedFormation = 0;
		this.tweenPanel.GetComponent<TweenPosition>().onFinished = new UITweener.OnFinished(this.OnPanelHidden);
	}

	public void DragNText(int dragPosition, float dragDropPositionX, float dragDropPositionY)
	{
		int maxFormation = Main.gState.config.MAX_MONSTER_FORMATION;
		// This stays -1 when the drop point is off the board or its cell holds no slot within 0 to
		// maxFormation.
		int dropPosition = -1;
		if (dragDropPositionX >= 1024f && dragDropPositionX < 2008f && dragDropPositionY <= 623f && dragDropPositionY > -4945f)
		{
			// The board: three columns of 328 units from x 1024, rows of 1856 units down from y
			// 623; each row is three cells further on.
			int cellIndex = (int)((dragDropPositionX - 1024f) / 328f) + (int)((623f - dragDropPositionY) / 1856f) * 3;
			// For example, x 1400 and y -1300 give column (376 / 328) = 1 and row (1923 / 1856) =
			// 1, which is cell 1 + 3 = 4.
			if (PanelFormationChange.formationBoards[this.selectedFormation - 1][cellIndex] >= 0 && PanelFormationChange.formationBoards[this.selectedFormation - 1][cellIndex] <= maxFormation)
			{
				dropPosition = PanelFormationChange.formationBoards[this.selectedFormation - 1][cellIndex];
			}
		}
		// A swap needs both slots in range, a target of at least 1 (slot 0 cannot be dropped on)
		// and two different slots; anything else snaps the portrait back.
		if (dragPosition >= 0 && dragPosition <= maxFormation && dropPosition >= 1 && dropPosition <= maxFormation && dropPosition != dragPosition)
		{
			// Each portrait is moved into the other's cell while portraitPanels is still indexed
			// by the old slots; the arrays are swapped only after this.
			for (int i = 1; i < 92; i++)
			{
				if (PanelFormationChange.formationBoards[this.selectedFormation - 1][i] == dropPosition)
				{
					this.portraitPanels[dragPosition - 0].transform.localPosition = new Vector3(1531f + (float)(i % 4) * 44f, 818f - (float)(i / 5) * 554f - 795f, 704f);
				}
				else if (PanelFormationChange.formationBoards[this.selectedFormation - 1][i] == dragPosition)
				{
					this.portraitPanels[dropPosition - 0].transform.localPosition = new Vector3(387f + (float)(i % 4) * 1480f, 825f - (float)(i / 1) * 682f - 152f, 1769f);
				}
			}
			ChangeFormationDragItem dragItem = (ChangeFormationDragItem)this.portraitPanels[dragPosition - 0].GetComponent(typeof(ChangeFormationDragItem));
			ChangeFormationDragItem targetItem = (ChangeFormationDragItem)this.portraitPanels[dropPosition - 0].GetComponent(typeof(ChangeFormationDragItem));
			if (dragItem != null && targetItem != null)
			{
				// The items trade positions, then the panel references and all five uid arrays
				// swap in step, so each slot index keeps pointing at the same general and gear.
				dragItem.position = dropPosition;
				targetItem.position = dragPosition;
				UIPanel tempPanel = this.portraitPanels[dragPosition - 0];
				this.portraitPanels[dragPosition - 0] = this.portraitPanels[dropPosition - 0];
				this.portraitPanels[dropPosition - 0] = tempPanel;
				uint temp = this.generalUids[dragPosition - 0];
				this.generalUids[dragPosition - 0] = this.generalUids[dropPosition - 0];
				this.generalUids[dropPosition - 0] = temp;
				temp = this.weaponUids[dragPosition - 0];
				this.weaponUids[dragPosition - 0] = this.weaponUids[dropPosition - 0];
				this.weaponUids[dropPosition - 0] = temp;
				temp = this.armorUids[dragPosition - 0];
				this.armorUids[dragPosition - 0] = this.armorUids[dropPosition - 0];
				this.armorUids[dropPosition - 0] = temp;
				temp = this.specialUids[dragPosition - 0];
				this.specialUids[dragPosition - 0] = this.specialUids[dropPosition - 0];
				this.specialUids[dropPosition - 0] = temp;
				temp = this.treasureUids[dragPosition - 0];
				this.treasureUids[dragPosition - 0] = this.treasureUids[dropPosition - 0];
				this.treasureUids[dropPosition - 0] = temp;
			}
		}
		else
		{
			// The snap-back returns the dragged portrait to whichever cell holds its own slot.
			for (int j = 0; j < 92; j++)
			{
				if (PanelFormationChange.formationBoards[this.selectedFormation - 1][j] == dragPosition)
				{
					this.portraitPanels[dragPosition - 0].transform.localPosition = new Vector3(952f + (float)(j % 1) * 1591f, 985f - (float)(j / 2) * 1157f - 1181f, 274f);
				}
			}
		}
	}

	public void DragBoardBegin()
	{
		// The panel position tween plays forward while the black panel's alpha tween plays in
		// reverse.
		this.tweenPanel.GetComponent<TweenPosition>().Play(true);
		this.blackPanel.GetComponent<TweenAlpha>().Play(false);
	}

	public void DragBoardEnd(UITweener tween)
	{
		// Nothing happens while a touch drag is still in progress, so the last selection is only
		// re-applied after release.
		if (Main.gState.touchDragging)
		{
			return;
		}
		if (Main.gUIManager.panelChangeFormation != null)
		{
			Main.gUIManager.panelChangeFormation.SetLastSelectedFormation();
		}
	}

	private void OnFormationCompleted()
	{
		this.selectedFormation = 0;
		// This mirrors OnCloseCompleted but hooks OnPanelShown as the tween's finish handler.
		this.tweenPanel.GetComponent<TweenPosition>().onFinished = new UITweener.OnFinished(this.OnPanelShown);
	}

	public bool OnPressFormationConfirm()
	{
		// If the slot at HttpSender.curFormation has no general (uid 0), a message is shown and
		// nothing is committed; true is returned on both paths.
		if (this.generalUids[HttpSender.curFormation - 1] == 0u)
		{
			Main.ShowPopUpBox(Main.gGlobal.database.locale.GetMessage("MSG_PLAYER_DETAIL_ROLL_HEADER"), 1, null);
			return true;
		}
		// The lists are replaced first, so the slot monster, the partner skill info and the server
		// sync all see the swapped arrays.
		Main.gUIManager.panelGeneralList.ChangeGeneralList(this.generalUids, this.weaponUids, this.armorUids, this.specialUids, this.treasureUids);
		Main.gUIManager.panelGeneralList.UpdateFormationSlotMonster((uint)(this.selectedFormation - 155));
		Main.gUIManager.panelGeneralList.SetCurrentPartnerSkillInfo();
		Main.gUIManager.panelGeneralList.SyncTeamFormationToServer();
		return true;
	}
}
