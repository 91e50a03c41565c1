global using BattleDefine = Protocol;

// A reply from the server, as MsgCreateAccountProc's handlers take it.
public class Protocol
{
	// The kind of a battle, as the fight button and the prediction popup name it; its number is
	// the mode the battle is asked in.
	public enum BattleType
	{
		BATTLE_TYPE_NONE, BATTLE_TYPE_PVP, BATTLE_TYPE_CONTEST, BATTLE_TYPE_RAID, BATTLE_TYPE_SNATCH, BATTLE_TYPE_NPC, BATTLE_TYPE_FRIEND, BATTLE_TYPE_BOSS_ATTACK
	}
}
