using System.Collections.Generic;

// One wave of a battle's result as the server sends it: the turn, the experience that a skill or a
// kill gave (for the first and the second skill), the skill that set it off and the unit that acts,
// the units hit with their rounds, actions, damages, buffs and statuses, and the names shown.
public class ResultWaves
{
	public uint SkillExp, KillExp, SkillExp2, KillExp2, Skill, Skill2;
	public int Turn, SkillActivator, ActorId, skillCDStatus, SEStatus, KEStatus;
	public List<int> BeAttackeds = new List<int>(), Rounds = new List<int>(), Actions = new List<int>(), Damages = new List<int>();
	public List<uint> BuffWaves = new List<uint>(), StatusWaves = new List<uint>();
	public string SkillName = "", KillName = "", EffectName = "";
}
