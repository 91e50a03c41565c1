using System;

// The server's line-ups came (with the log-in, or when one is saved): the line-up screens listen.
public static class TeamSync
{
	public static event Action Synced;

	public static void AddListener(Action listener) { Synced += listener; }
	public static void RemoveListener(Action listener) { Synced -= listener; }
	public static void Received() { Synced?.Invoke(); }
}
