using System.Collections.Generic;

// A guild mission (Tables/GuildMission): the guild level it is for, its main type, and whether it
// is a hazard mission; the table's rows by id.
public class MissionData
{
	public uint missionID, requireGuildLevel, mainType, hazard;

	public class Table
	{
		public Dictionary<uint, MissionData> missions = new Dictionary<uint, MissionData>();

		public MissionData GetMissionConfig(uint id)
		{
			MissionData mission = missions.GetValueOrDefault(id);
			return mission != null && mission.hazard == 0 ? mission : null;
		}

		public MissionData GetHazardMissionConfig(uint id)
		{
			MissionData mission = missions.GetValueOrDefault(id);
			return mission != null && mission.hazard != 0 ? mission : null;
		}
	}
}
