global using TownValue = HonorChapterData;
global using GWHonorTitle = HonorChapterData;
global using GuildWarStatus = HonorChapterData;
global using GuildWarTownInfo = HonorChapterData;
global using HonorTitleData = HonorChapterData;
global using AchieveChapter = HonorChapterData;
global using MapReward = HonorChapterData;
global using ʌʋʊʍʊʍʍʌʋʌʌʌʍʋʋʌʌʋʊʊʊʍʊ = HonorChapterData;
using System.Collections.Generic;

// A town of the guild war and the chapter of its missions (Tables/GuildWarConfigPage): its id and
// name; the phase it is played in (ChapterType: 0 build, 1 fight); the side (Team: 1 the player's
// guild, 0 the enemy); the tower it stands for (MapID: 0 main, 1 up, 2 middle, 3 down); its tab;
// whether it is open (status) and read (readFlag), and the side and position that pick its icon.
public class HonorChapterData
{
	public uint ID, MapID;
	public int ChapterType, Team, TabType, readFlag, side, positionType, status;
	public string name = "";

	public uint id { get { return ID; } }
	// The town as a mission's target: build or fight, whose tower, and which.
	public int StrongHoldType { get { return ChapterType; } }
	public int TowerStatus { get { return Team; } }
	public int TowerCityDamageSourceIndex { get { return (int)MapID; } }
	// The town under the names of the war's other lists.
	public string Name { get { return name; } }
	public int Type { get { return Team; } }
	public int Index { get { return (int)MapID; } }
	public int warStatus { get { return TabType; } }
	public uint difficulty { get { return ID; } }
	public uint Id { get { return ID; } }
	public int Level { get { return TabType; } }
	public int Status { get { return status; } }

	public class Table
	{
		public Dictionary<uint, HonorChapterData> mDataByID = new Dictionary<uint, HonorChapterData>();

		public HonorChapterData GetChapter(uint id)
		{
			return mDataByID.GetValueOrDefault(id);
		}

		public Dictionary<uint, HonorChapterData> gGuildWarStatusDic { get { return mDataByID; } }
		public Dictionary<uint, HonorChapterData> Items { get { return mDataByID; } }
		public HonorChapterData GetHonorTitle(uint id) { return GetChapter(id); }
		public HonorChapterData GetTown(uint id) { return GetChapter(id); }
		public HonorChapterData GetHonorMapRewardMapFromID(uint id) { return GetChapter(id); }
	}
}
