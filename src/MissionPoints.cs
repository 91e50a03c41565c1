using System.Collections.Generic;

// The points earned by daily missions.
public class MissionPoints
{
	public List<uint> missionPoints = new List<uint>();
}
