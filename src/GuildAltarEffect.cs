// The effects that the guild altar runs.
public static class GuildAltarEffect
{
	public const long FoodSpeed = 1, CommandSpeed = 2;
}
