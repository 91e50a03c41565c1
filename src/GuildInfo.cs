using System.Collections.Generic;

// The player's guild, from the server (Main.guildManager.myGuild, Main.Instance.mGuildInfo,
// Main.localPlayer.guild, Main.instance.altarInfo): its level, funds and commission resource,
// leader and assistant, members, the commission boxes' ends (Unix seconds), the missions' states
// and the altar: the buff chosen, the buffs' states and the effect running.
public class GuildInfo
{
	public uint id, level, funds, commissionResource, leaderId, assistantId;
	public string name = "", leaderName = "", assistantName = "";
	public string GuildName { get { return name; } }
	public string Name { get { return name; } }
	public string strGuildName { get { return name; } }
	public List<GuildMember> members = new List<GuildMember>();
	public Dictionary<uint, uint> commissionEnds = new Dictionary<uint, uint>();
	public Dictionary<uint, MissionState> missions = new Dictionary<uint, MissionState>();
	public int activeBuffIndex, buffStateA, buffStateB, buffStateC, buffStateD, buffStateE;
	public uint effectType, effectEnd;

	public uint effectRemainTime { get { return effectEnd > Main.GetServerTime() ? effectEnd - Main.GetServerTime() : 0; } }

	// The guild's name as the friend detail reads it.
	public GuildInfo commonInfo { get { return this; } }
	public string guildName { get { return name; } }
}
