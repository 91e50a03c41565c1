using System.Collections.Generic;

// A queued step of a battle built from its waves: a group's header (its turn, skill flags and
// names, and the units acting) or its detail (each wave's units hit, rounds, actions, damages,
// buffs and statuses), or an experience award. Fold turns it into the action that plays.
public class AttackQueueItem : BattleAttakAction
{
	public int ExpSkillAward, ExpKillAward, ExpSkillAward2, ExpKillAward2, Turn;
	public uint Skill, Skill2;
	public bool IsEmpty = true, IsPassiveSkill, IsActiveSkill;
	public int skillCDStatus, SEStatus, KEStatus;
	public string SkillName = "", KillName = "", EffectName = "";
	public List<int> ActorWaves = new List<int>();
	public List<List<int>> BeAttakedWaves = new List<List<int>>(), RoundWaves = new List<List<int>>(), ActionsWaves = new List<List<int>>(), DamageWaves = new List<List<int>>();
	public List<List<uint>> BuffWaves = new List<List<uint>>(), StatusWaves = new List<List<uint>>();

	// A header acts with its first unit and its skill; a detail hits every wave's units with their
	// damages, buffs and statuses; an award only passes its turn.
	public void Fold()
	{
		mapBattleTurn = Turn;
		skillID = (int)(Skill != 0 ? Skill : Skill2);
		if (BeAttakedWaves.Count > 0)
		{
			actorAction = -1;
			for (int w = 0; w < BeAttakedWaves.Count; w++)
			{
				for (int i = 0; i < BeAttakedWaves[w].Count; i++)
				{
					targetPositions.Add(BeAttakedWaves[w][i]);
					hurtNumberList.Add(i < DamageWaves[w].Count ? DamageWaves[w][i] : 0);
					targetBuff.Add(i < BuffWaves[w].Count ? BuffWaves[w][i] : 0u);
					targetEff.Add(i < StatusWaves[w].Count ? StatusWaves[w][i] : 0u);
					targetSkillCounter.Add(0);
					targetMaxHPChange.Add(0);
					targetHPChange.Add(0);
				}
			}
		}
		else if (ActorWaves.Count > 0)
		{
			actorAction = ActorWaves[0];
			iscrosswithhelp = true;
		}
	}
}
