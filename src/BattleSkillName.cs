/*
 * Copies the BattleSkillName prefab under parent at pos and writes name into its nameLabel, which
 * the prefab must have set.
 */
using UnityEngine;

// A skill's name floating over the unit that casts it.
public class BattleSkillName : MonoBehaviour
{
	public UILabel nameLabel;

	public static void ShowBattleSkillName(GameObject parent, Vector3 pos, string name)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefab/UI/BattleSkillName") as GameObject, Vector3.zero, Quaternion.identity);
		go.transform.parent = parent.transform;
		// This is set after parenting, so pos is relative to parent.
		go.transform.localPosition = pos;
		go.transform.localScale = Vector3.one;
		go.GetComponent<BattleSkillName>().nameLabel.text = name;
	}
}
