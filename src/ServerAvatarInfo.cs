// The server's avatar record, kept as Main.gGlobal.ServerAvatarInfo_Instance (the player, Main.gPlayer).
public class ServerAvatarInfo : AvatarInfo
{
	public static bool IsFirstLogin = true;

	// Keeps the lists that this reply leaves empty from the record it replaces.
	public void InheritLocalState(ServerAvatarInfo previous)
	{
		if (previous == null)
		{
			return;
		}
		if (ownerMail.Count == 0)
		{
			ownerMail = previous.ownerMail;
		}
		if (ownerFriendList.Count == 0)
		{
			ownerFriendList = previous.ownerFriendList;
		}
	}
}
