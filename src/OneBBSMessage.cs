using UnityEngine;

// One message of the guild war's board: who wrote it, when, and what.
public class OneBBSMessage : MonoBehaviour
{
	public UILabel labelName, labelTime, labelMessage;

	public static OneBBSMessage CreateMessage(GameObject parent)
	{
		GameObject ret = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/UI/OneBBSMessage") as GameObject, Vector3.zero, Quaternion.identity);
		ret.transform.parent = parent.transform;
		ret.transform.localScale = Vector3.one;
		return ret.GetComponent<OneBBSMessage>();
	}

	public void SetMessage(string name, uint time, string msg)
	{
		labelName.text = name;
		labelTime.text = Main.stampToDateTime(time);
		labelMessage.text = msg;
	}
}
