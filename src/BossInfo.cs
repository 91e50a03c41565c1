// A boss: its id and its portrait (a boss fought is the player's boss state).
public class BossInfo
{
	public uint bossId;
	public ShowUserInfo showInfo;
}
