using System.Collections.Generic;

// A formation challenge's record (Main.gameData.MDFmChlg): its formation and its limits.
public class ChallengeFormationData
{
	public class FormationChallenge
	{
		public uint fmNum, itemValue, unitCost;
		public List<uint> equipList = new List<uint>();
	}

	public FormationChallenge formationChallenge = new FormationChallenge();
	public uint gameOverTime;
}
