/*
 * Shows one guild war town's build progress in a panel loaded from a prefab. InitMenu creates the
 * panel under a parent and returns its component, Start fills the two item labels from the string
 * table, and SetInfo reads the town's level and experience from the main popup's tower arrays and
 * draws them as a slider and a rounded percent.
 */
using System;
using UnityEngine;

public class GuildWarInfoBuildTown : MonoBehaviour
	{
		public UISlicedSprite Base;

		public UILabel Label_TownName;

		public UILabel Label_Lv;

		public UISlider ProgressBar;

		public UILabel Label_Progress;

		public UILabel Label_itemName;

		public UILabel Label_itemRate;

		private int currentExp;

		private int maxExp;

		private void Update()
		{
		}

		public void SetInfo(uint townId)
		{
			GuildWarTownInfo a = Main.gGlobal.GameData.GuildWarTownTable.GetTown(townId);
			// An unknown town id leaves the panel unchanged.
			if (a != null)
			{
				Label_TownName.text = a.Name;
				// Type 1 towns read the tower arrays at their own index, and type 0 towns read
				// four slots further on; other types keep the level label and the previous exp
				// fields.
				if (a.Type == 1)
				{
					Label_Lv.text = "Lv " + Main.gUIManager.GuildWarMainPopup.TowerLv[(int)a.Index];
					currentExp = (int)Main.gUIManager.GuildWarMainPopup.TowerExp[(int)a.Index];
					// Needed exp is 800 per level over a base of 2000, so level 3 needs 4400.
					maxExp = 800 * Main.gUIManager.GuildWarMainPopup.TowerLv[(int)a.Index] + 2000;
				}
				else if (a.Type == 0)
				{
					Label_Lv.text = "Lv " + Main.gUIManager.GuildWarMainPopup.TowerLv[a.Index + 4];
					currentExp = (int)Main.gUIManager.GuildWarMainPopup.TowerExp[a.Index + 4];
					maxExp = 800 * Main.gUIManager.GuildWarMainPopup.TowerLv[a.Index + 4] + 2000;
				}
				ProgressBar.sliderValue = (float)currentExp / (float)maxExp;
				// The percent is taken from the slider value, so 2200 of 4400 shows "50 %".
				Label_Progress.text = (ProgressBar.sliderValue * 100f).ToString("0") + " %";
			}
		}

		private void Start()
		{
			Label_itemName.text = Main.gGlobal.GameData.StringTable.GetString("MSG_GUILDWAR_MAINPOPUP_INFO_BUILD_ITEM_NAME");
			Label_itemRate.text = Main.gGlobal.GameData.StringTable.GetString("MSG_GUILDWAR_MAINPOPUP_INFO_BUILD_ITEM_STATE");
		}

		public static GuildWarInfoBuildTown InitMenu(GameObject parent, Vector3 position)
		{
			// The panel spawns at world z 5 and is then reparented; the local position and unit
			// scale set after that decide where it appears.
			GameObject gameObject = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/UI/GuildWarInfoBuildTown") as GameObject, new Vector3(0f, 0f, 5f), Quaternion.identity);
			gameObject.transform.parent = parent.transform;
			gameObject.transform.localPosition = position;
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
			return gameObject.GetComponent<GuildWarInfoBuildTown>();
		}

		public GuildWarInfoBuildTown()
		{
		}
	}
