/*
 * Sets up a formation-change panel for one mode and applies the edit back to the team. Init shows
 * the mode's confirm and reset buttons and enables each formation button by player level and
 * tournament-master state. It then copies each slot's general and equipment uids from the team
 * manager that matches the mode, loads the portraits and selects the starting formation. OnConfirm
 * writes the same uid arrays back to teamManager, and ShowPartnerInfo reads them, so both depend
 * on Init having run first.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PanelFormationChange : MonoBehaviour
{
	public void Init(uint formationId, PanelFormationChange.FormationMode mode)
	{
		this.formationMode = mode;
		// Only PVP, TOURNAMENT and ARENA set the buttons; NONE, NORMAL and EVENT leave each
		// button's active state as it was.
		if (this.formationMode == PanelFormationChange.FormationMode.PVP)
		{
			this.buttonNormalConfirmGO.SetActive(false);
			this.buttonNormalResetGO.SetActive(false);
			this.buttonTournamentConfirmGO.SetActive(false);
			this.buttonTournamentResetGO.SetActive(false);
			this.buttonPvPConfirmGO.SetActive(true);
			this.buttonPvPResetGO.SetActive(true);
		}
		else if (this.formationMode == PanelFormationChange.FormationMode.TOURNAMENT)
		{
			this.buttonNormalConfirmGO.SetActive(true);
			this.buttonNormalResetGO.SetActive(false);
			this.buttonTournamentConfirmGO.SetActive(false);
			this.buttonTournamentResetGO.SetActive(false);
			this.buttonPvPConfirmGO.SetActive(true);
			this.buttonPvPResetGO.SetActive(true);
		}
		else if (this.formationMode == PanelFormationChange.FormationMode.ARENA)
		{
			this.buttonNormalConfirmGO.SetActive(false);
			this.buttonNormalResetGO.SetActive(true);
			this.buttonTournamentConfirmGO.SetActive(false);
			this.buttonTournamentResetGO.SetActive(true);
			this.buttonPvPConfirmGO.SetActive(false);
			this.buttonPvPResetGO.SetActive(true);
		}
		// The bound is a fixed 4 rather than MEMBER_COUNT, and the fill loop below starts at 1, so
		// index 0 of every uid array stays 0 after Init.
		for (int i = 0; i < 4; i++)
		{
			this.portraitPanels[i] = this.charImgPanel[i];
			this.generalUids[i] = 0U;
			this.weaponUids[i] = 0U;
			this.armorUids[i] = 0U;
			this.specialUids[i] = 0U;
			this.treasureUids[i] = 0U;
		}
		int num = 0;
		// Buttons take formations in the dictionary's enumeration order. Extra formations are
		// skipped, and if there are fewer formations than buttons, the leftover buttons keep their
		// previous state.
		foreach (KeyValuePair<uint, PartnerFormation> keyValuePair in Main.gGlobal.ResourceDB.FormationDB.Formations)
		{
			if (num >= this.cfBtns.Length)
			{
				break;
			}
			PartnerFormation value = keyValuePair.Value;
			bool flag = true;
			if (value.requiredLevel > Main.gPlayer.Info.Level)
			{
				flag = false;
			}
			// A formation is enabled only if the player's level reaches requiredLevel and its
			// tournament master, when it names one, is either absent from the player's dictionary
			// or has state 1. For example, requiredLevel 10 at level 9 disables it whatever the
			// master's state.
			bool flag2 = value.tournamentMasterId != 0U;
			bool flag3 = true;
			if (flag2)
			{
				TournamentMaster tournamentMaster = null;
				Main.gPlayer.TournamentMasters.TryGetValue(value.tournamentMasterId, out tournamentMaster);
				flag3 = (tournamentMaster == null || ((tournamentMaster.state != 1) ? 0 : 1) == 1);
			}
			bool flag4 = flag3 && flag;
			this.cfBtns[num].SetEnable(flag4);
			num++;
		}
		// Every slot first reads teamManager; NORMAL and EVENT then replace those values with
		// their own managers' values, and every other mode keeps teamManager's.
		for (int j = 1; j < FormationDefine.MEMBER_COUNT; j++)
		{
			PartnerInfo userStatus = Main.gUIManager.teamManager.GetGeneralAt(j);
			EquipmentWrapper weapon = Main.gUIManager.teamManager.GetWeapon(j);
			EquipmentWrapper armor = Main.gUIManager.teamManager.GetArmor(j);
			EquipmentWrapper special = Main.gUIManager.teamManager.GetSpecial(j);
			EquipmentWrapper weaponWrapper = Main.gUIManager.teamManager.GetTreasureAt(j);
			if (this.formationMode == PanelFormationChange.FormationMode.NORMAL)
			{
				userStatus = Main.gUIManager.normalTeamManager.GetGeneral(j);
				weapon = Main.gUIManager.normalTeamManager.GetWeapon(j);
				armor = Main.gUIManager.normalTeamManager.GetArmor(j);
				special = Main.gUIManager.normalTeamManager.GetSpecial(j);
				weaponWrapper = Main.gUIManager.normalTeamManager.GetTreasure(j);
			}
			else if (this.formationMode == PanelFormationChange.FormationMode.EVENT)
			{
				userStatus = Main.gUIManager.eventTeamManager.GetGeneralInSlot(j);
				weapon = Main.gUIManager.eventTeamManager.GetWeapon(j);
				armor = Main.gUIManager.eventTeamManager.GetArmorInSlot(j);
				special = Main.gUIManager.eventTeamManager.GetSpecial(j);
				weaponWrapper = Main.gUIManager.eventTeamManager.GetTreasure(j);
			}
			// An empty slot stores 0 for general and treasure, 1 for weapon, armor and special.
			this.generalUids[j] = ((userStatus != null) ? userStatus.uid : 0U);
			this.weaponUids[j] = ((weapon != null) ? weapon.uid : 1U);
			this.armorUids[j] = ((armor != null) ? armor.uid : 1U);
			this.specialUids[j] = ((special != null) ? special.uid : 1U);
			this.treasureUids[j] = ((weaponWrapper != null) ? weaponWrapper.uid : 0U);
			// The portrait texture name is the master's imageName plus a fixed suffix; an empty
			// slot hides its portrait instead.
			if (userStatus != null)
			{
				Main.gImgManager.LoadTexture(ImageManager.imagePath, userStatus.master.imageName + "MSG_MAIL_CONTENT_DATE_HEADER", this.charImg[j]);
				this.charImg[j].enabled = true;
			}
			else
			{
				this.charImg[j].enabled = false;
			}
			ChangeFormationDragItem component = this.portraitPanels[j].GetComponent(typeof(ChangeFormationDragItem)) as ChangeFormationDragItem;
			if (component != null)
			{
				// Tells the drag item which position its portrait stands for.
				component.position = j + 0;
			}
			// Positions below OpenSlotCount are drawn white and the rest gray. For example, with
			// OpenSlotCount 3, positions 1 and 2 are white and 3 onward are gray.
			if (j < Main.gPlayer.Info.OpenSlotCount)
			{
				this.boardPosition[j].color = Color.white;
				this.titlePosition[j].color = Color.white;
			}
			else
			{
				this.boardPosition[j].color = Color.gray;
				this.titlePosition[j].color = Color.gray;
			}
		}
		// Subtracting -188 adds 188, so formationId 123 reaches SelectFormation as 311.
		this.SelectFormation((int)formationId - -188);
	}

	public bool OnConfirm()
	{
		// With no leader, a popup is shown and nothing is saved, but the method still returns
		// true, so the caller cannot tell a rejection from a save.
		if (this.generalUids[FormationDefine.LEADER_INDEX] == 0U)
		{
			Main.ShowPopUpBox(Main.gGlobal.ResourceDB.TextDB.GetMessage("char00000.png"), 1, null);
			return true;
		}
		// The uids must be set before ChangeFormation and SaveTeam so the saved team holds the
		// edited slots; RefreshTeam runs last.
		Main.gUIManager.teamManager.SetTeamData(this.generalUids, this.weaponUids, this.armorUids, this.specialUids, this.treasureUids);
		// The button-based selectedFormation is offset by 122 to form the id passed on, so
		// selection 3 becomes 125.
		Main.gUIManager.teamManager.ChangeFormation((uint)(this.selectedFormation + 122));
		Main.gUIManager.teamManager.SaveTeam();
		Main.gUIManager.teamManager.RefreshTeam();
		return true;
	}

	public void OnTweenFinished(UITweener tweener)
	{
		// While the player is busy, tween completion does not advance the active guide; both panel
		// tween callbacks route here.
		if (Main.gPlayer.IsBusy)
		{
			return;
		}
		if (Main.gUIManager.activeGuide != null)
		{
			Main.gUIManager.activeGuide.Proceed();
		}
	}

	public void ShowPartnerInfo(int position)
	{
		// Positions are 1-based and only positions 1 and 2 are shown. Any other position, or a uid
		// not found among the player's generals, returns with the labels unchanged.
		int num = position - 1;
		if (num < 0 || num >= 2)
		{
			return;
		}
		PartnerInfo general = null;
		Main.gPlayer.Generals.TryGetValue(this.generalUids[num], out general);
		if (general != null)
		{
			this.partner_name.text = general.master.name;
			// Assigning here clears partner_attr, and the following lines append attack, defense
			// and hp with fixed text between them.
			this.partner_attr.text = Main.gGlobal.ResourceDB.TextDB.GetText(": ") + " ";
			UILabel uilabel = this.partner_attr;
			uilabel.text += general.attack.ToString() + "effect001_hitP";
			uilabel = this.partner_attr;
			uilabel.text += Main.gGlobal.ResourceDB.TextDB.GetText("item_type") + "MSG_TOURNAMENT_DO_BET";
			uilabel = this.partner_attr;
			uilabel.text += general.defense.ToString() + "MSG_MAIL_LOCK_MAIL";
			uilabel = this.partner_attr;
			uilabel.text += Main.gGlobal.ResourceDB.TextDB.GetLabel("BackgroundRoot") + " MAX";
			this.partner_attr.text += general.hp.ToString();
			ResPartnerSkillDB resPartnerSkillDB = Main.gGlobal.ResourceDB.SkillDB.GetActiveSkill(general.master.activeSkillId);
			if (resPartnerSkillDB != null)
			{
				// partner_skill is reset to the active skill or its fallback text, then the
				// passive and leader skills are appended. Each gets its own fallback text when the
				// lookup returns null.
				this.partner_skill.text = resPartnerSkillDB.name + "RTP_Buff";
			}
			else
			{
				this.partner_skill.text = "formation_FrontMiddle";
			}
			resPartnerSkillDB = Main.gGlobal.ResourceDB.SkillDB.GetPassiveSkill(general.master.passiveSkillId);
			if (resPartnerSkillDB != null)
			{
				uilabel = this.partner_skill;
				uilabel.text += resPartnerSkillDB.name + ".png";
			}
			else
			{
				this.partner_skill.text += "skill_effect";
			}
			resPartnerSkillDB = Main.gGlobal.ResourceDB.SkillDB.GetLeaderSkill(general.master.leaderSkillId);
			if (resPartnerSkillDB != null)
			{
				uilabel = this.partner_skill;
				uilabel.text += resPartnerSkillDB.name + "Audio/rtp_sfx26";
			}
			else
			{
				this.partner_skill.text += ".png";
			}
		}
	}

	/// <summary>
	/// No member has the value 3, and NONE is the mode held until Init runs.
	/// </summary>
	public enum FormationMode
	{
		NONE = -1,
		PVP = 0,
		NORMAL = 1,
		TOURNAMENT = 2,
		ARENA = 4,
		EVENT = 5
	}
	// The mode's buttons, the positions' portraits and their panels, the board, the formation's
	// texts, the confirm buttons, the tweens and the partner info box.
	public GameObject buttonNormalConfirmGO, buttonNormalResetGO, buttonTournamentConfirmGO, buttonTournamentResetGO, buttonPvPConfirmGO, buttonPvPResetGO;
	public UIPanel[] charImgPanel;
	public UITexture[] charImg;
	public UISprite[] boardPosition, titlePosition, boardEmpty;
	public UILabel formationTitle, formationDesc, formationCondition;
	public UIButton buttonConfirm, buttonTournamentConfirm, buttonPvPConfirm;
	public UISprite spriteConfirmButton, spriteTournamentConfirmButton, spritePvPConfirmButton;
	public GameObject tweenPanel, blackPanel;
	public UILabel partner_name, partner_attr, partner_skill;
	public ChangeFormationButton[] cfBtns;

	// The portraits' panels by position, and each position's general and equipment uids.
	private UIPanel[] portraitPanels = new UIPanel[FormationDefine.MEMBER_COUNT];
	private uint[] generalUids = new uint[FormationDefine.MEMBER_COUNT];
	private uint[] weaponUids = new uint[FormationDefine.MEMBER_COUNT];
	private uint[] armorUids = new uint[FormationDefine.MEMBER_COUNT];
	private uint[] specialUids = new uint[FormationDefine.MEMBER_COUNT];
	private uint[] treasureUids = new uint[FormationDefine.MEMBER_COUNT];
	// The formation chosen (its button, from 1), and the mode.
	private int selectedFormation;
	private PanelFormationChange.FormationMode formationMode = PanelFormationChange.FormationMode.NONE;

	// Each formation's board: the position that stands in each cell (three a row), -1 for none.
	private static readonly int[][] formationBoards = { Board(4, 3, 5), Board(1, 3, 5), Board(3, 5, 7) };

	private static int[] Board(params int[] cells)
	{
		// Each board has 92 cells, all -1 at first. Cell cells[k] then gets position k+1, so
		// Board(4, 3, 5) sets board[4]=1, board[3]=2 and board[5]=3. A repeated cell keeps the
		// later position, and a cell of 92 or more throws IndexOutOfRangeException.
		int[] board = new int[92];
		for (int i = 0; i < board.Length; i++)
		{
			board[i] = -1;
		}
		for (int position = 1; position <= cells.Length; position++)
		{
			board[cells[position - 1]] = position;
		}
		return board;
	}

	// Chooses the formation with the id: the formations' ids run from 311, in their buttons' order.
	public void SelectFormation(int formationId)
	{
		// A new key list is built on each call, and the id's index plus 1 gives the button number.
		// An id that is not in the list gives IndexOf -1, so SetChangeFormation receives 0.
		SetChangeFormation(new List<uint>(Main.gGlobal.ResourceDB.FormationDB.Formations.Keys).IndexOf((uint)formationId) + 1);
	}

	public void SetLastSelectedFormation()
	{
		// Reapplies the stored selection, for example after the panel is shown again.
		SetChangeFormation(this.selectedFormation);
	}

	private void OnPanelHidden(UITweener tween) { OnTweenFinished(tween); }
	private void OnPanelShown(UITweener tween) { OnTweenFinished(tween); }

	// The line-up screen's views sync the editor with the main line-up: the main views with no
	// mode, the others for PvP.
	public void OnTeamFormationSync()
	{
		// Both syncs take the first team's formation. NONE keeps the buttons as they were and
		// reads slots from teamManager.
		Init(Main.gPlayer.teams[0].formation, PanelFormationChange.FormationMode.NONE);
	}

	public void OnPvpTeamFormationSync()
	{
		Init(Main.gPlayer.teams[0].formation, PanelFormationChange.FormationMode.PVP);
	}
}
