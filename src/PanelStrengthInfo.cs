using UnityEngine;

// The partner detail's strength tab: what one stone adds to strength, intelligence and army.
public class PanelStrengthInfo : MonoBehaviour
{
	public const int STR_COUNT_PER_STR_STONE = 5, INT_COUNT_PER_INT_STONE = 5, ARMS_COUNT_PER_ARMS_STONE = 50;

	public UILabel[] stoneLabels;

	public void InitializeAttributes()
	{
		int[] perStone = { STR_COUNT_PER_STR_STONE, INT_COUNT_PER_INT_STONE, ARMS_COUNT_PER_ARMS_STONE };
		for (int i = 0; i < perStone.Length; i++)
		{
			stoneLabels[i].text = "+" + perStone[i];
		}
	}
}
