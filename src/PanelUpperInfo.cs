using UnityEngine;

// The bar at the top of the screen: the player's name, level and gold.
public class PanelUpperInfo : MonoBehaviour
{
	public UILabel nameLabel, levelLabel, goldLabel;

	// The bar drawn again at once, as the screens that change what it shows ask.
	public void RefreshMenu() { Update(); }
	public void Refresh() { Update(); }
	public void RefreshBoughtTimes() { Update(); }
	public void RefreshCurFP() { Update(); }

	void Update()
	{
		nameLabel.text = Main.gPlayer.name;
		levelLabel.text = Main.gPlayer.level.ToString();
		goldLabel.text = Main.gPlayer.gold.ToString();
	}
}
