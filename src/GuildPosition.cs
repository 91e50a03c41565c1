// A guild member's post.
public static class GuildPosition
{
	public const int Member = 0, Leader = 1, Assistant = 2;
}
