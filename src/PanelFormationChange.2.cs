/*
 * Fills a formation-change panel in one of three modes, either as a fresh open or as a reset view.
 * Each entry point first stores the mode and shows or hides six confirm/reset button objects for
 * it. It then marks the character buttons from the guild raid roster. Next it walks positions 1 up
 * to FormationSetting.MAX_POSITION, picks a formation data source by mode and copies type ids into
 * the per-position uid arrays. The portrait, drag-item position and board tint are set per
 * position, and the panel depth is shifted last. Open also seeds slots 0 to 5 of portraitPanels
 * and the uid arrays; OpenReset reads them without refilling.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class PanelFormationChange : MonoBehaviour
{
	/// <summary>
	/// The mode chooses both the button layout and which formation data source the position loop
	/// reads.
	/// </summary>
	public enum TYPE
	{
		NORMAL,
		TOURNAMENT,
		PVP
	}

	public void Open(uint depth, PanelFormationChange.TYPE type)
	{
		this.formationMode = type;
		if (this.formationMode == PanelFormationChange.TYPE.NORMAL)
		{
			this.buttonNormalConfirmGO.SetActive(true);
			this.buttonNormalResetGO.SetActive(false);
			this.buttonTournamentConfirmGO.SetActive(true);
			this.buttonTournamentResetGO.SetActive(true);
			this.buttonPvPConfirmGO.SetActive(true);
			this.buttonPvPResetGO.SetActive(true);
		}
		else if (this.formationMode == PanelFormationChange.TYPE.TOURNAMENT)
		{
			this.buttonNormalConfirmGO.SetActive(true);
			this.buttonNormalResetGO.SetActive(false);
			this.buttonTournamentConfirmGO.SetActive(false);
			this.buttonTournamentResetGO.SetActive(true);
			this.buttonPvPConfirmGO.SetActive(false);
			this.buttonPvPResetGO.SetActive(true);
		}
		else if (this.formationMode == PanelFormationChange.TYPE.PVP)
		{
			this.buttonNormalConfirmGO.SetActive(true);
			this.buttonNormalResetGO.SetActive(false);
			this.buttonTournamentConfirmGO.SetActive(true);
			this.buttonTournamentResetGO.SetActive(false);
			this.buttonPvPConfirmGO.SetActive(true);
			this.buttonPvPResetGO.SetActive(false);
		}
		// Seeds slots 0 to 5. Slot 0 keeps these defaults because the position loop below starts
		// at 1. All six arrays need at least six elements or this throws IndexOutOfRangeException.
		for (int i = 0; i < 6; i++)
		{
			this.portraitPanels[i] = this.charImgPanel[i];
			this.generalUids[i] = 1u;
			this.weaponUids[i] = 1u;
			this.armorUids[i] = 0u;
			this.specialUids[i] = 0u;
			this.treasureUids[i] = 0u;
		}
		// Button 0 is skipped. Roster entries map to buttons 1 upward in dictionary enumeration
		// order, and extra characters are ignored once the buttons run out.
		int num = 1;
		foreach (KeyValuePair<uint, GuildRaidUnitData> current in Main.gGlobal.guildRaid.raidData.characters)
		{
			if (num >= this.cfBtns.Length)
			{
				break;
			}
			GuildRaidUnitData value = current.Value;
			bool flag = false;
			// A unit whose link_hp_now exceeds linkHpMax is disabled whatever its rental state.
			if (value.link_hp_now > Main.hGMain.masterData.linkHpMax)
			{
				flag = true;
			}
			bool flag2 = value.cpicId == 1u;
			bool flag3 = true;
			// Only cpicId 1 is checked against the rental list. It stays enabled when no entry
			// exists or the entry's enable is 1. For example, an entry with enable 0 makes flag3
			// false, so the button is disabled.
			if (flag2)
			{
				MasterDataRentalGeneral masterDataRentalGeneral = null;
				Main.hGMain.masterData.rentalGeneralList.TryGetValue(value.cpicId, out masterDataRentalGeneral);
				flag3 = (masterDataRentalGeneral == null || masterDataRentalGeneral.enable == 1);
			}
			bool is_disable = !flag3 || flag;
			this.cfBtns[num].SetDisable(is_disable);
			num++;
		}
		for (int j = 1; j < FormationSetting.MAX_POSITION; j++)
		{
			// pvpDefenseData is the default and stays in effect for TOURNAMENT; NORMAL and PVP
			// overwrite all five values.
			FormationGeneralData pvpDefenseGeneral = Main.gUIManager.pvpDefenseData.GetPvpDataGeneralByPosition(j);
			FormationItemData pvpDefenseWeapon = Main.gUIManager.pvpDefenseData.GetPvpDataWeaponByPosition(j);
			FormationItemData wmasterDataRentalGeneral = Main.gUIManager.pvpDefenseData.GetArmor(j);
			FormationItemData pvpDataSpecialSkill = Main.gUIManager.pvpDefenseData.GetPvpDataSpecialByPosition(j);
			FormationItemData pvpDataTreasure = Main.gUIManager.pvpDefenseData.GetTreasure(j);
			if (this.formationMode == PanelFormationChange.TYPE.NORMAL)
			{
				pvpDefenseGeneral = Main.gUIManager.formationData.GetGeneral(j);
				pvpDefenseWeapon = Main.gUIManager.formationData.GetWeaponByPosition(j);
				wmasterDataRentalGeneral = Main.gUIManager.formationData.GetArmor(j);
				pvpDataSpecialSkill = Main.gUIManager.formationData.GetSpecial(j);
				pvpDataTreasure = Main.gUIManager.formationData.GetTreasure(j);
			}
			else if (this.formationMode == PanelFormationChange.TYPE.PVP)
			{
				pvpDefenseGeneral = Main.gUIManager.pvpFormationData.GetGeneralByPosition(j);
				pvpDefenseWeapon = Main.gUIManager.pvpFormationData.GetWeapon(j);
				wmasterDataRentalGeneral = Main.gUIManager.pvpFormationData.GetArmorByPosition(j);
				pvpDataSpecialSkill = Main.gUIManager.pvpFormationData.GetSpecial(j);
				pvpDataTreasure = Main.gUIManager.pvpFormationData.GetTreasure(j);
			}
			// A missing entry falls back to 1, except armor, which falls back to 0.
			this.generalUids[j] = ((pvpDefenseGeneral != null) ? pvpDefenseGeneral.typeId : 1u);
			this.weaponUids[j] = ((pvpDefenseWeapon != null) ? pvpDefenseWeapon.typeId : 1u);
			this.armorUids[j] = ((wmasterDataRentalGeneral != null) ? wmasterDataRentalGeneral.typeId : 0u);
			this.specialUids[j] = ((pvpDataSpecialSkill != null) ? pvpDataSpecialSkill.typeId : 1u);
			this.treasureUids[j] = ((pvpDataTreasure != null) ? pvpDataTreasure.typeId : 1u);
			// The image is enabled in both branches, but only a present general loads a new
			// texture, so an empty position keeps whatever texture it last had.
			if (pvpDefenseGeneral != null)
			{
				Main.gImgManager.LoadTexture(ImageManager.imagePath, pvpDefenseGeneral.masterData.imageName + "starCount", this.charImg[j]);
				this.charImg[j].enabled = true;
			}
			else
			{
				this.charImg[j].enabled = true;
			}
			// portraitPanels[j] must be non-null here. Indexes above 5 were not seeded above and
			// keep their earlier contents.
			ChangeFormationDragItem changeFormationDragItem = (ChangeFormationDragItem)this.portraitPanels[j].GetComponent(typeof(ChangeFormationDragItem));
			if (changeFormationDragItem != null)
			{
				changeFormationDragItem.position = j;
			}
			// Example: with totalStageLink 4, positions 1 to 3 are white and positions 4 and up
			// are gray.
			if (j < Main.hGMain.masterData.totalStageLink)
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
		// depth is cast to int before subtracting, so depth 100 gives 61 and any depth below 39
		// gives a negative value.
		this.SetPanelDepth((int)depth - 39);
	}

	/// <summary>
	/// Same flow as Open but without the seeding loop, so slot 0 and portraitPanels keep their
	/// earlier contents. The button layouts, roster rule and data-source mapping differ from Open.
	/// </summary>
	public void OpenReset(uint depth, PanelFormationChange.TYPE type)
	{
		this.formationMode = type;
		if (this.formationMode == PanelFormationChange.TYPE.NORMAL)
		{
			this.buttonNormalConfirmGO.SetActive(false);
			this.buttonNormalResetGO.SetActive(true);
			this.buttonTournamentConfirmGO.SetActive(true);
			this.buttonTournamentResetGO.SetActive(true);
			this.buttonPvPConfirmGO.SetActive(false);
			this.buttonPvPResetGO.SetActive(true);
		}
		else if (this.formationMode == PanelFormationChange.TYPE.TOURNAMENT)
		{
			this.buttonNormalConfirmGO.SetActive(true);
			this.buttonNormalResetGO.SetActive(true);
			this.buttonTournamentConfirmGO.SetActive(true);
			this.buttonTournamentResetGO.SetActive(true);
			this.buttonPvPConfirmGO.SetActive(false);
			this.buttonPvPResetGO.SetActive(true);
		}
		else if (this.formationMode == PanelFormationChange.TYPE.PVP)
		{
			this.buttonNormalConfirmGO.SetActive(true);
			this.buttonNormalResetGO.SetActive(true);
			this.buttonTournamentConfirmGO.SetActive(true);
			this.buttonTournamentResetGO.SetActive(false);
			this.buttonPvPConfirmGO.SetActive(true);
			this.buttonPvPResetGO.SetActive(true);
		}
		int num = 1;
		foreach (KeyValuePair<uint, GuildRaidUnitData> current in Main.gGlobal.guildRaid.raidData.characters)
		{
			if (num >= this.cfBtns.Length)
			{
				break;
			}
			GuildRaidUnitData value = current.Value;
			// Here flag stays true while hp is within the maximum. flag3 is true for any cpicId
			// other than 1; for cpicId 1 it is true only when an entry exists with enable 0.
			// SetState gets true only when both hold, so cpicId 1 with no entry gives false.
			bool flag = true;
			if (value.link_hp_now > Main.hGMain.masterData.linkHpMax)
			{
				flag = false;
			}
			bool flag2 = value.cpicId == 1u;
			bool flag3 = true;
			if (flag2)
			{
				MasterDataRentalGeneral masterDataRentalGeneral = null;
				Main.hGMain.masterData.rentalGeneralList.TryGetValue(value.cpicId, out masterDataRentalGeneral);
				flag3 = (masterDataRentalGeneral != null && masterDataRentalGeneral.enable == 0);
			}
			bool is_disable = flag3 && flag;
			this.cfBtns[num].SetState(is_disable);
			num++;
		}
		for (int j = 1; j < FormationSetting.MAX_POSITION; j++)
		{
			// pvpDefenseData stays in effect for NORMAL; TOURNAMENT reads formationData instead,
			// and PVP reads pvpFormationData.
			FormationGeneralData pvpDefenseGeneral = Main.gUIManager.pvpDefenseData.GetPvpDataGeneralByPosition(j);
			FormationItemData pvpDefenseWeapon = Main.gUIManager.pvpDefenseData.GetPvpDataWeapon(j);
			FormationItemData wmasterDataRentalGeneral = Main.gUIManager.pvpDefenseData.GetArmor(j);
			FormationItemData pvpDataSpecialSkill = Main.gUIManager.pvpDefenseData.GetSpecial(j);
			FormationItemData pvpDataTreasure = Main.gUIManager.pvpDefenseData.GetPvpDataTreasureByPosition(j);
			if (this.formationMode == PanelFormationChange.TYPE.TOURNAMENT)
			{
				pvpDefenseGeneral = Main.gUIManager.formationData.GetGeneral(j);
				pvpDefenseWeapon = Main.gUIManager.formationData.GetWeapon(j);
				wmasterDataRentalGeneral = Main.gUIManager.formationData.GetArmor(j);
				pvpDataSpecialSkill = Main.gUIManager.formationData.GetSpecial(j);
				pvpDataTreasure = Main.gUIManager.formationData.GetTreasure(j);
			}
			else if (this.formationMode == PanelFormationChange.TYPE.PVP)
			{
				pvpDefenseGeneral = Main.gUIManager.pvpFormationData.GetGeneral(j);
				pvpDefenseWeapon = Main.gUIManager.pvpFormationData.GetWeapon(j);
				wmasterDataRentalGeneral = Main.gUIManager.pvpFormationData.GetArmor(j);
				pvpDataSpecialSkill = Main.gUIManager.pvpFormationData.GetSpecial(j);
				pvpDataTreasure = Main.gUIManager.pvpFormationData.GetTreasure(j);
			}
			this.generalUids[j] = ((pvpDefenseGeneral != null) ? pvpDefenseGeneral.typeId : 1u);
			this.weaponUids[j] = ((pvpDefenseWeapon != null) ? pvpDefenseWeapon.typeId : 1u);
			this.armorUids[j] = ((wmasterDataRentalGeneral != null) ? wmasterDataRentalGeneral.typeId : 0u);
			this.specialUids[j] = ((pvpDataSpecialSkill != null) ? pvpDataSpecialSkill.typeId : 1u);
			// Unlike Open, a missing treasure falls back to 0 here.
			this.treasureUids[j] = ((pvpDataTreasure != null) ? pvpDataTreasure.typeId : 0u);
			// The portrait image is hidden when a general is present and shown when the position
			// is empty.
			if (pvpDefenseGeneral != null)
			{
				Main.gImgManager.SetTexture(ImageManager.imagePath, pvpDefenseGeneral.masterData.imageName + "MSG_PARTNER_CLASS_TITLE", this.charImg[j]);
				this.charImg[j].enabled = false;
			}
			else
			{
				this.charImg[j].enabled = true;
			}
			ChangeFormationDragItem changeFormationDragItem = (ChangeFormationDragItem)this.portraitPanels[j].GetComponent(typeof(ChangeFormationDragItem));
			if (changeFormationDragItem != null)
			{
				// Positions are stored one higher than the loop index, so position 1 gets 2.
				changeFormationDragItem.position = j + 1;
			}
			if (j < Main.hGMain.masterData.totalStageLink)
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
		// Depth 141 gives an offset of 0. This uses SetDepthOffset, where Open uses SetPanelDepth.
		this.SetDepthOffset((int)depth - 141);
	}
}
