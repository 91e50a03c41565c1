// A member of the player's guild: who, the post held (leader, assistant or member), and the
// updates that the server sends for one.
public class MemberBase
{
	public uint Id;
	public string Name = "";
	public byte waypointIndex;
	protected const int PostLeader = GuildPosition.Leader, PostMember = GuildPosition.Member, PostAssistant = GuildPosition.Assistant;
	protected int post;

	public virtual void UpdateStatus(byte status) { }
	public virtual void UpdateWaypoint(byte waypoint) { waypointIndex = waypoint; }
}
