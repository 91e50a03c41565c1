global using cCommission_Data = ProtoTable.BreakawayChapterTable;
global using MissionEntry = ProtoTable.BreakawayChapterTable;
global using CommissionSetting = ProtoTable.BreakawayChapterTable;
global using CommissionMissionRecord = ProtoTable.BreakawayChapterTable;
global using ChapterData = ProtoTable.BreakawayChapterTable;
global using MissionRecord = ProtoTable.BreakawayChapterTable;
global using ʋʊʋʋʋʍʋʌʊʋʋʊʌʋʍʋʋʍʊʊʍʊʍ = ProtoTable.BreakawayChapterTable;
using System.Collections.Generic;

namespace ProtoTable
{
	// A row of the commission table (CommissionTable), and the names that the chapter's rows,
	// the commission panel and its preview read it by: it follows PreCommission done
	// PreFrequency times, takes CDTime seconds and rewards RewardMin to RewardMax of RewardID.
	public class BreakawayChapterTable
	{
		public uint CDTime;
		public uint ChapterID;
		public string Description;
		public uint HpBonus;
		public float HpBonusRate;
		public uint ID;
		public uint IntBonus;
		public float IntBonusRate;
		public string Name;
		public uint PreCommission;
		public uint PreFrequency;
		public uint Preview1;
		public uint Preview1Type;
		public uint Price;
		public uint RewardID;
		public uint RewardMax;
		public uint RewardMin;
		public uint RewardType;
		public uint StrBonus;
		public float StrBonusRate;

		public uint PreID { get { return PreCommission; } }
		public uint Star { get { return PreFrequency; } }
		public uint dwMisID { get { return ID; } }
		public string title { get { return Name; } }
		public string title_text { get { return Name; } }
		public string desc { get { return Description; } }
		public string body_text { get { return Description; } }
		public uint spendTime { get { return CDTime; } }
		public int target_type { get { return (int)RewardType; } }
		public uint target_id { get { return RewardID; } }
		public uint party_data { get { return ChapterID; } }
		// No commission is kept for VIPs or needs a preference level; as a mission record, it takes
		// its time and has no other condition.
		public uint IfCanShow, VIP, NoteLevel, MissionLevel;
		public uint coldDownEndTime { get { return CDTime; } }
		public uint targetId { get { return ID; } }
		public uint result, startTime, commissionType, requiredCount, bossLevel, kind;
		public List<uint> dwMatIDList = new List<uint>();
	}
}
