// A guild member's profile as the server sends it for the friend detail.
public class GuildFriendInfo
{
	public uint friendID, avatar, contestPoint, dateTime;
	public string friendName = "";
	public int friendLvStr;
}
