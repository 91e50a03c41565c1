// The line-up that the formation editor fills and saves (UIManager.teamManager and its other
// names): the player's line-up 0, its members by position. Line-ups hold partners only, so a
// position's equipment is none.
public class TeamManager
{
	public uint team;
	uint[] members;
	uint formation;

	public PartnerInfo GetGeneralAt(int position)
	{
		TeamMemberMetaData lineUp;
		PartnerInfo general = null;
		if (Main.gPlayer.teams.TryGetValue(team, out lineUp))
		{
			Main.gPlayer.Generals.TryGetValue(lineUp.memberUids[position], out general);
		}
		return general;
	}

	public PartnerInfo GetGeneral(int position) { return GetGeneralAt(position); }
	public PartnerInfo GetGeneralInSlot(int position) { return GetGeneralAt(position); }
	public EquipmentWrapper GetWeapon(int position) { return null; }
	public EquipmentWrapper GetArmor(int position) { return null; }
	public EquipmentWrapper GetArmorInSlot(int position) { return null; }
	public EquipmentWrapper GetSpecial(int position) { return null; }
	public EquipmentWrapper GetTreasure(int position) { return null; }
	public EquipmentWrapper GetTreasureAt(int position) { return null; }

	// The editor's members (from position 1) and formation, kept until SaveTeam sends them.
	public void SetTeamData(uint[] generals, uint[] weapons, uint[] armors, uint[] specials, uint[] treasures)
	{
		members = (uint[])generals.Clone();
	}

	public void ChangeFormation(uint formationId)
	{
		formation = formationId;
	}

	public void SaveTeam()
	{
		Main.netManager.SaveTeam((byte)team, members, formation);
	}

	// The same steps under the names of the editor's other confirm.
	public void ChangeGeneralList(uint[] generals, uint[] weapons, uint[] armors, uint[] specials, uint[] treasures) { SetTeamData(generals, weapons, armors, specials, treasures); }
	public void UpdateFormationSlotMonster(uint formationId) { ChangeFormation(formationId); }
	public void SyncTeamFormationToServer() { SaveTeam(); }
	public void SetCurrentPartnerSkillInfo() { RefreshTeam(); }

	public void RefreshTeam()
	{
		Main.gUIManager.panelMainPartner.RefreshAllSlots();
	}
}
