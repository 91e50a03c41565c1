global using CommissionChapterData = ProtoTable.FunctionUnlockTable;
global using MissionChapterRecord = ProtoTable.FunctionUnlockTable;
global using StoryData = ProtoTable.FunctionUnlockTable;
using System;

namespace ProtoTable
{
	// A row of the commission chapter table (CommissionChapterTable), and the names that the
	// chapter button and the commission panel read it by: it is open from StartDay to EndDay.
	public class FunctionUnlockTable
	{
		public string Description;
		public DateTime EndDay;
		public uint Id;
		public string Name;
		public DateTime StartDay;

		public uint ID { get { return Id; } }
		public string Title { get { return Name; } }
		public string transition_word { get { return Name; } }
		public DateTime LimitLevel { get { return StartDay; } }
		public DateTime BeginTime { get { return StartDay; } }
		public DateTime LimitTime { get { return EndDay; } }
		public DateTime EndTime { get { return EndDay; } }
		// As the mission list reads it: the level it opens at, whether it is weekly and on which
		// day, and its window.
		public uint openLevel;
		public bool weekly;
		public DayOfWeek weekDay;
	}
}
