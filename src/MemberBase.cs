// A member of the player's guild: who, the post held (leader, assistant or member), and the
// updates that the server sends for one.
public class MemberBase
{
	public uint Id;
	public string Name = "";
	public byte waypointIndex;
	protected const int ʍʍʍʌʊʍʍʍʍʊʍʍʌʋʌʌʊʋʊʌʌʊʍ = GuildPosition.Leader, ʍʊʍʊʌʊʍʌʋʌʊʋʊʌʍʌʍʍʊʋʍʊʋ = GuildPosition.Member, ʍʍʊʋʍʋʍʌʍʊʍʍʊʊʋʋʊʊʋʋʍʌʋ = GuildPosition.Assistant;
	protected int ʌʊʌʌʍʍʌʍʌʋʊʊʌʌʋʍʊʍʌʋʌʊʌ;

	public virtual void UpdateStatus(byte status) { }
	public virtual void UpdateWaypoint(byte waypoint) { waypointIndex = waypoint; }
}
