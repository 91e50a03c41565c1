using System.Collections.Generic;

// One step of a battle as it plays: the actor (its unit index; -1 for a damage step, -10 for the
// equipment glow, 36 for a replayed cut-in), the duel banners' cards and result, the turn, whether
// the actor strikes its targets, its skill and skill gauge change, status and buff, weather change,
// and per target: its unit index, damage (negative), gauge, HP and maximum HP changes, status and
// buff.
public class BattleAttakAction
{
	public int actorAction = -1, targetDown, actorDown, battleTargetDown, battleActorDown, rncontainer, battleResult, mapBattleTurn, skillCounter, skillID;
	public bool iscrosswithhelp, bigHintSkill, isHeal;
	public uint actorEff, battleBuf, weatherChange;
	public List<int> targetPositions = new List<int>(), hurtNumberList = new List<int>(), targetSkillCounter = new List<int>(), targetMaxHPChange = new List<int>(), targetHPChange = new List<int>();
	public List<uint> targetEff = new List<uint>(), targetBuff = new List<uint>();
}
