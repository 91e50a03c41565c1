// The logged-in player's session: its account.
public static class UserSession
{
	public static uint USER_ID { get { return Main.gPlayer.accountId; } }
}
