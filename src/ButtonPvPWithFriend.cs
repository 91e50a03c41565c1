using UnityEngine;

// The friend detail's button that challenges the friend in PvP: the friend it is for, whether it
// is a guild member, its head icon and its renown.
public class ButtonPvPWithFriend : MonoBehaviour
{
	public uint friendID, headIconID, renown;
	public bool isGuild;

	// A click asks what a PvP fight against the player would bring, on the prediction popup.
	void OnClick()
	{
		Main.netManager.PkPredict(friendID);
	}
}
