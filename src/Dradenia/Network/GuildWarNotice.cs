global using GuildWarNotice = Dradenia.Network.GuildWarNotice;

namespace Dradenia.Network
{
	// One of the messages that the two factories of Message make. Its two handlers
	// hear the guild war's start and its messages, each with its time.
	public class GuildWarNotice : Message
	{
		public static System.Action<uint> WarStarted, MessageReceived;
	}
}
