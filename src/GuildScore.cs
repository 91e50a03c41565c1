// A guild's score in the guild war.
public class GuildScore
{
	public int Score;
}
