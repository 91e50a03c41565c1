using System.Collections.Generic;

// The game's shared data, reached as Main.gGlobal.
public class Global
{
	public List<string> roleInfo;
	public DailyMissionInfo dailyMissionInfo = new DailyMissionInfo();
}
