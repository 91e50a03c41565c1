using UnityEngine;

// The bar at the top of the screen: the player's name, level and gold.
public class PanelUpperInfo : MonoBehaviour
{
	public UILabel nameLabel, levelLabel, goldLabel;

	void Update()
	{
		nameLabel.text = Main.gPlayer.name;
		levelLabel.text = Main.gPlayer.level.ToString();
		goldLabel.text = Main.gPlayer.gold.ToString();
	}
}
