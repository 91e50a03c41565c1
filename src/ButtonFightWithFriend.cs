using UnityEngine;

// The friend detail's button that fights the friend: the friend it is for, and whether it is a
// guild member.
public class ButtonFightWithFriend : MonoBehaviour
{
	public uint friendID;
	public bool isGuild;
}
