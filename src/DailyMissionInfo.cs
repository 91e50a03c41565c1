// The player's daily missions.
public class DailyMissionInfo
{
	public MissionPoints totalPoints;
}
