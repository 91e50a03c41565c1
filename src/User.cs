using System.Collections.Generic;

// The logged-in user as the rankings reach it (Main.gUser): its guild, and the call that opens
// another player's info.
public class User
{
	public Player userInfo { get { return Main.gPlayer; } }

	public void ShowTargetInfo(uint targetId, byte popupType)
	{
		Main.gUIManager.panelFriendDetail.uid = targetId;
		Main.gUIManager.panelFriendDetailGO.SetActive(true);
		Main.netManager.FriendInfo(targetId);
	}
}

public enum TutorialCondition
{
	OpenRank,
	ViewRank
}

public enum WaitingPanelType
{
	UI_BUSY
}
