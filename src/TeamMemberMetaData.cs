using System;

// One of the player's line-ups: its partners' uids by position (0 for an empty one) and its
// formation; the event tells the screens that a position of a line-up has changed.
public class TeamMemberMetaData
{
	public uint[] memberUids = new uint[CardLimits.MaxPvpPosition];
	public uint formation;

	static event Action<byte, int> changed;

	public static void AddListener(Action<byte, int> listener) { changed += listener; }
	public static void RemoveListener(Action<byte, int> listener) { changed -= listener; }
	public static void Changed(byte team, int position) { changed?.Invoke(team, position); }
}
