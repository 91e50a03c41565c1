// The player's record of one commission: how often it was finished (its stars), whether its
// reward was taken, and the time left while it runs.
public class PlayerMissionData
{
	public uint count, RewardState, timeToMissionComplete, nLevel;

	public uint mStar { get { return count; } }
}
