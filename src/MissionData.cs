global using GWHonorTask = MissionData;
global using OneAchieve = MissionData;
global using MissionNode = MissionData;
global using ʋʌʍʋʍʌʍʊʊʌʋʋʍʋʊʌʍʋʌʋʍʍʌ = MissionData;
using System.Collections.Generic;

// A guild mission (Tables/GuildMission): the guild level it is for, its main type, and whether it
// is a hazard mission; the table's rows by id. A guild war's town mission (Tables/GuildWarMission)
// is one too: its town's chapter, title and description, the experience (or damage) it gives and
// its cooldown in seconds.
public class MissionData
{
	public uint missionID, requireGuildLevel, mainType, hazard, chapter, missionTime;
	public int missionEXP;
	public string missionTitle = "", missionDesc = "";

	public uint honorTaskID { get { return missionID; } }
	public uint Index { get { return missionID; } }
	public uint dwNodeID { get { return missionID; } }

	public class Table
	{
		public Dictionary<uint, MissionData> missions = new Dictionary<uint, MissionData>();

		public MissionData GetMissionConfig(uint id)
		{
			MissionData mission = missions.GetValueOrDefault(id);
			return mission != null && mission.hazard == 0 ? mission : null;
		}

		public MissionData GetMission(uint id)
		{
			return missions.GetValueOrDefault(id);
		}

		public MissionData FindMission(uint id) { return GetMission(id); }
		public List<MissionData> GetHonorSectionRewardVectorFromID(uint chapter) { return GetHonorTasks(chapter); }

		// A town's missions, in the table's order.
		public List<MissionData> GetHonorTasks(uint chapter)
		{
			return new List<MissionData>(missions.Values).FindAll(m => m.chapter == chapter);
		}

		public MissionData GetHazardMissionConfig(uint id)
		{
			MissionData mission = missions.GetValueOrDefault(id);
			return mission != null && mission.hazard != 0 ? mission : null;
		}
	}
}
