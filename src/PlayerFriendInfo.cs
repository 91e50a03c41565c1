// A player's profile as the server sends it for the friend detail: id, name, avatar (the player's
// own, by id), contest points, guild, level, last log-in (seconds since 1970), and whether the
// player may be challenged this season.
public class PlayerFriendInfo
{
	public uint playerID, mAvatar, mAvatarFrame, avatar, contestPoint, dateTime;
	public string friendName = "", partnerName = "";
	public int friendLvStr;
	public bool CanPKThisRonew;
}
