// A formation challenge as the challenge list shows it: its id, texts and state (the kinds of
// condition are the constants).
public class PlayerFormationStatus
{
	public const int complete = 0, boss = 1, item_predict = 2, cost_predict = 3, time_predict = 4, complete_by_without_recover = 5;

	public uint uniqueID;
	public string title = "", desc = "", conditionDesc = "", rewardDesc = "";
	public bool isComplete;
}

public delegate void OnChallengeClick(uint uniqueID);
