using UnityEngine;

// The friend list: one line a friend of the player.
public class PanelFriendMenu : MonoBehaviour
{
	public UILabel friendListLabel;

	public void _FirendListInit()
	{
		friendListLabel.text = string.Join("\n", Main.gPlayer.ownerFriendList.ToArray());
	}
}
