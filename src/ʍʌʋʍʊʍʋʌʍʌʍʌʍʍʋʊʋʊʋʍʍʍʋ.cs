global using TeamMemberMetaData = ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ;
using System;

// One of the player's line-ups: its partners' uids by position (0 for an empty one) and its
// formation; the event tells the screens that a position of a line-up has changed.
public class ʍʌʋʍʊʍʋʌʍʌʍʌʍʍʋʊʋʊʋʍʍʍʋ
{
	public uint[] ʋʋʍʍʊʋʌʊʍʍʊʋʌʍʍʍʍʌʍʍʍʊʌ = new uint[ʍʍʌʊʊʌʋʋʋʌʍʋʌʋʍʋʌʋʊʍʋʊʋ.ʋʋʋʊʋʊʋʊʌʊʍʊʋʌʊʋʋʋʍʌʍʊʊ];
	public uint formation;

	static event Action<byte, int> changed;

	public static void ʍʍʍʊʍʊʊʋʌʊʍʌʊʊʋʋʍʍʌʌʌʍʌ(Action<byte, int> listener) { changed += listener; }
	public static void ʍʊʍʍʊʍʌʍʍʋʌʋʊʊʍʍʍʊʋʍʋʋʋ(Action<byte, int> listener) { changed += listener; }
	public static void ʍʋʌʋʊʌʍʌʍʊʋʊʌʌʊʋʊʌʍʋʋʊʊ(Action<byte, int> listener) { changed -= listener; }
	public static void Changed(byte team, int position) { changed?.Invoke(team, position); }
}
