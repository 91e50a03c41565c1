global using CommissionInfo = RTPBaseSlot;
global using MissionUpdateInfo = RTPBaseSlot;
global using MissionInfo = RTPBaseSlot;
using System.Collections.Generic;

// A commission the player runs in one of the commission slots: its chapter and mission, the cards
// sent, and when it started and ends (Unix seconds), under the names the commission screens read.
public class RTPBaseSlot
{
	public byte slot;
	public uint chapterID, missionID, startTime, missionTime;
	public List<uint> cards = new List<uint>();
	public uint curTotalRound, nextAvailableTime, eventID;

	public uint CommissionInfo { get { return missionID; } }
	public uint fServerTime { get { return missionTime; } }
	public uint ServerTime { get { return missionTime; } }
	public uint cdEndTime { get { return missionTime - startTime; } }
	public uint leftTime { get { return missionTime > Main.GetServerTime() ? missionTime - Main.GetServerTime() : 0; } }
}
