using UnityEngine;

// The friend detail's button that deletes the friend: the friend it is for.
public class ButtonDeleteFriend : MonoBehaviour
{
	public uint friendID;
	public string Name = "";
}
