/*
 * Builds the guild war scoreboard from parallel per-member lists and refreshes countdown displays.
 * setRankingData splits members into two tables by side, sorts each by score descending, clears
 * both grids, and adds one ranking row per member with a 1-based rank. It also fills the personal
 * labels from the current user's entry in the side-0 table, or fills them with default values when
 * the user is absent. The two update methods tick the remaining time on every entry of their own
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
	public void setRankingData(List<ushort> top_side, List<string> top_name, List<int> top_level, List<int> top_score, List<int> top_up, List<int> top_mid, List<int> top_down, List<int> top_point)
	{
		Dictionary<string, PanelGuildWarMainPopup.SetRankingInfo> dictionary = new Dictionary<string, PanelGuildWarMainPopup.SetRankingInfo>();
		Dictionary<string, PanelGuildWarMainPopup.SetRankingInfo> dictionary2 = new Dictionary<string, PanelGuildWarMainPopup.SetRankingInfo>();
		// Indexes every list by position in top_name, so each list needs at least top_name.Count
		// entries or indexing throws. A side of 0 goes to the first table and any other side goes
		// to the second. A name repeated within one side makes Add throw.
		for (int num = 0; num < top_name.Count; num++)
		{
			PanelGuildWarMainPopup.SetRankingInfo value;
			value.side = top_side[num];
			value.level = top_level[num];
			value.score = top_score[num];
			value.up = top_up[num];
			value.mid = top_mid[num];
			value.down = top_down[num];
			value.point = top_point[num];
			if (top_side[num] == 0)
			{
				dictionary.Add(top_name[num], value);
			}
			else
			{
				dictionary2.Add(top_name[num], value);
			}
		}
		// Ranks come from the position of each entry after this sort. For example, scores 50, 80
		// and 30 become 80, 50, 30 with ranks 1, 2 and 3.
		dictionary = (from entry in dictionary
		orderby entry.Value.score descending
		select entry).ToDictionary((KeyValuePair<string, PanelGuildWarMainPopup.SetRankingInfo> pair) => pair.Key, (KeyValuePair<string, PanelGuildWarMainPopup.SetRankingInfo> pair) => pair.Value);
		dictionary2 = (from entry in dictionary2
		orderby entry.Value.score descending
		select entry).ToDictionary((KeyValuePair<string, PanelGuildWarMainPopup.SetRankingInfo> pair) => pair.Key, (KeyValuePair<string, PanelGuildWarMainPopup.SetRankingInfo> pair) => pair.Value);
		SpringPanel springPanel = this.Drag_Info_Fight_ourselves.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = false;
		}
		springPanel = this.Drag_Info_Fight_enemy.GetComponent<SpringPanel>();
		if (springPanel != null)
		{
			springPanel.enabled = true;
		}
		// Destroys and detaches the old rows so Reposition lays out an empty grid before the new
		// rows are added.
		Util.DestroyChildren(this.Grid_Info_Fight_ourselves.transform);
		this.Grid_Info_Fight_ourselves.transform.DetachChildren();
		this.Grid_Info_Fight_ourselves.Reposition();
		Util.DestroyChildren(this.Grid_Info_Fight_enemy.transform);
		this.Grid_Info_Fight_enemy.transform.DetachChildren();
		this.Grid_Info_Fight_enemy.Reposition();
		bool flag = false;
		for (int num = 0; num < dictionary.Count; num++)
		{
			OneRankingGuildWar oneRankingGuildWar = OneRankingGuildWar.Make(this.Grid_Info_Fight_ourselves.gameObject);
			oneRankingGuildWar.ShowValue((uint)(num + 1), dictionary.ElementAt(num).Key, dictionary.ElementAt(num).Value.level, dictionary.ElementAt(num).Value.score, dictionary.ElementAt(num).Value.up, dictionary.ElementAt(num).Value.mid, dictionary.ElementAt(num).Value.down);
			// The user is only searched for in the side-0 table. With the example scores above, a
			// user scoring 50 gets a rank label formatted with 2.
			if (dictionary.ElementAt(num).Key == Main.gData.USER.NAME)
			{
				this.Label_Info_Fight_MyRank.text = string.Format(Main.gGlobal.dataManager.localizeTable.getLocalize("MSG_INTENSIFY_BREAK_THROUGH_PAGE_INDUCTION"), num + 1);
				this.Label_Info_Fight_MyName.text = dictionary.ElementAt(num).Key;
				this.Label_Info_Fight_MyScore.text = dictionary.ElementAt(num).Value.score.ToString();
				this.Label_Info_Fight_MyUp.text = dictionary.ElementAt(num).Value.up.ToString();
				this.Label_Info_Fight_MyMid.text = dictionary.ElementAt(num).Value.mid.ToString();
				this.Label_Info_Fight_MyDown.text = dictionary.ElementAt(num).Value.down.ToString();
				flag = true;
			}
		}
		this.Grid_Info_Fight_ourselves.Reposition();
		// When the user has no entry, the rank label is formatted with the side-0 member count,
		// and the personal fields are set to 0, 0, 1 and 1.
		if (!flag)
		{
			this.Label_Info_Fight_MyRank.text = string.Format(Main.gGlobal.dataManager.localizeTable.getLocalize("MSG_GUILD_ACTION_ERROR_3"), dictionary.Count);
			this.Label_Info_Fight_MyName.text = Main.gData.USER.NAME;
			this.Label_Info_Fight_MyScore.text = 0.ToString();
			this.Label_Info_Fight_MyUp.text = 0.ToString();
			this.Label_Info_Fight_MyMid.text = 1.ToString();
			this.Label_Info_Fight_MyDown.text = 1.ToString();
		}
		for (int num = 0; num < dictionary2.Count; num++)
		{
			OneRankingGuildWar oneRankingGuildWar2 = OneRankingGuildWar.Make(this.Grid_Info_Fight_enemy.gameObject);
			oneRankingGuildWar2.ShowValue((uint)(num + 1), dictionary2.ElementAt(num).Key, dictionary2.ElementAt(num).Value.level, dictionary2.ElementAt(num).Value.score, dictionary2.ElementAt(num).Value.up, dictionary2.ElementAt(num).Value.mid, dictionary2.ElementAt(num).Value.down);
		}
		this.Grid_Info_Fight_enemy.Reposition();
		// The scoreboard is only activated when one of the checkboxes is checked. Otherwise its
		// active state is left unchanged.
		if (this.Checkbox_Info_Fight_ourselves.isChecked || this.Checkbox_Info_Fight_enemy.isChecked)
		{
			this.Scoreboard.SetActive(true);
		}
	}

	public void UpDateRemainingTime()
	{
		// Asks each box in _GameObjectMapper to recompute its displayed remaining time.
		foreach (KeyValuePair<uint, CopperShopItemBox2> current in this._GameObjectMapper)
		{
			current.Value.updateRemainingTime();
		}
	}

	public void UpDateSeconds()
	{
		// Does the same per-entry refresh for each HonorDetail in HonorDetailList.
		foreach (KeyValuePair<uint, HonorDetail> current in this.HonorDetailList)
		{
			current.Value.updateRemainingTime();
		}
	}
}
