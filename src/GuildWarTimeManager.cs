using System;

// The guild war's clock: who hears each change of phase and each second of the countdown.
public static class GuildWarTimeManager
{
	public static event Action<uint> OnCountDown;
	static event Action<uint> stateChange;

	public static void UnregisterStateChange(Action<uint> callback)
	{
		stateChange -= callback;
	}
}
