using UnityEngine;

// The friend detail's button that writes to the friend: the friend it is for.
public class ButtonSendFriendMail : MonoBehaviour
{
	public uint friendID;
	public string friendName = "";
}
