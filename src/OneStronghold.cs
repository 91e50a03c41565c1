using UnityEngine;

// One stronghold of the guild war's attacking page: its name and the points that holding it gives.
public class OneStronghold : MonoBehaviour
{
	public UILabel labelName, labelPoint;
	public int owner, slot;

	public static OneStronghold Create(GameObject parent)
	{
		GameObject ret = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/UI/OneStronghold") as GameObject, Vector3.zero, Quaternion.identity);
		ret.transform.parent = parent.transform;
		ret.transform.localScale = Vector3.one;
		return ret.GetComponent<OneStronghold>();
	}

	public void init(int owner, int slot, string name, uint point)
	{
		this.owner = owner;
		this.slot = slot;
		labelName.text = name;
		labelPoint.text = point.ToString();
	}

	public void SetOwnerShip(int owner, int slot, string name, uint point) { init(owner, slot, name, point); }
}
