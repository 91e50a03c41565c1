using System.Collections.Generic;

// The commission panel's handler of the server's commission updates: a slot's commission, its
// finished count, its end (0 when the slot is free again) and cards, applied to the player's
// running commissions and shown.
public class CommissionMessages : RTPCommission_messages
{
	public override void PerformRPC_RTPCommission_UP_STATE(uint in_id, uint in_Count)
	{
		PlayerMissionData record;
		if (!Main.mPlayerData.m_breakawayNumber.TryGetValue(in_id, out record))
		{
			record = Main.mPlayerData.m_breakawayNumber[in_id] = new PlayerMissionData();
		}
		record.count = in_Count;
	}

	// The slot comes last: the whole update is known.
	public override void PerformRPC_RTPCommission_ChangeSlot(byte in_Slot)
	{
		Dictionary<uint, RTPBaseSlot> running = Main.mPlayerData.missionTimelimit;
		bool started = FinishTime != 0 && !running.ContainsKey(in_Slot);
		running.Remove(in_Slot);
		if (FinishTime != 0)
		{
			running[in_Slot] = new RTPBaseSlot
			{
				slot = in_Slot,
				missionID = id,
				chapterID = Main.gGlobal.commissionTable.GetData(id).ChapterID,
				startTime = Main.GetServerTime(),
				missionTime = FinishTime,
				cards = new List<uint> { memberUID1, memberUID2, memberUID3, memberUID4, memberUID5, memberUID6 }.FindAll(uid => uid != 0),
			};
		}
		// A start goes back to the slots, with the start banner.
		PanelCommission panel = Main.gUIManager.panelCommission;
		panel.StateCheck();
		if (started)
		{
			panel.ReHome();
			panel.CheckComplete(1);
		}
	}
}
