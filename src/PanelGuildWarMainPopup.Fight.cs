/*
 * Builds the fight ranking view from parallel per-member lists. Entries with kind 1 go to our side
 * and all others to the enemy side, and each side is rebuilt in descending score order. Both grids
 * are then cleared and refilled with rows ranked from 1. While filling our side, the row whose
 * name matches the user's nickname fills the personal labels; with no match, those labels show an
 * out-of-range message and zeros.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
	public void SetInfo_Fight(List<ushort> list_kind, List<string> list_name, List<int> list_party_power, List<int> list_score, List<int> list_up_cnt, List<int> list_mid_cnt, List<int> list_down_cnt, List<int> list_party_level)
	{
		Dictionary<string, FightMemberInfo> dictionary = new Dictionary<string, FightMemberInfo>();
		Dictionary<string, FightMemberInfo> dictionary2 = new Dictionary<string, FightMemberInfo>();
		// Every list is read at the same index as list_name, so each needs at least
		// list_name.Count entries; Add throws if a name repeats within one side.
		for (int i = 0; i < list_name.Count; i++)
		{
			FightMemberInfo item = default(FightMemberInfo);
			item.kind = list_kind[i];
			item.partyPower = list_party_power[i];
			item.score = list_score[i];
			item.upCount = list_up_cnt[i];
			item.midCount = list_mid_cnt[i];
			item.downCount = list_down_cnt[i];
			item.partyLevel = list_party_level[i];
			if (list_kind[i] == 1)
			{
				dictionary.Add(list_name[i], item);
			}
			else
			{
				dictionary2.Add(list_name[i], item);
			}
		}
		// The ordering is stable, so ties keep input order: scores A=50, B=80, C=50 give B, A, C,
		// and later ElementAt reads them as ranks 1, 2, 3.
		dictionary = (from KVp in dictionary
			orderby KVp.Value.score descending
			select KVp).ToDictionary((KeyValuePair<string, FightMemberInfo> KVp) => KVp.Key, (KeyValuePair<string, FightMemberInfo> KVp) => KVp.Value);
		dictionary2 = (from KVp in dictionary2
			orderby KVp.Value.score descending
			select KVp).ToDictionary((KeyValuePair<string, FightMemberInfo> KVp) => KVp.Key, (KeyValuePair<string, FightMemberInfo> KVp) => KVp.Value);
		// Turns off any running spring scroll before the content underneath it is replaced.
		SpringPanel component = Drag_Info_Fight_ourselves.GetComponent<SpringPanel>();
		if (component != null)
		{
			component.enabled = false;
		}
		component = Drag_Info_Fight_enemy.GetComponent<SpringPanel>();
		if (component != null)
		{
			component.enabled = false;
		}
		// Unity destroys objects at frame end, so detaching takes the old rows out of the grid now
		// and Reposition lays out only new ones.
		Grid_Info_Fight_ourselves.transform.DestroyChildren();
		Grid_Info_Fight_ourselves.transform.DetachChildren();
		Grid_Info_Fight_ourselves.Reposition();
		Grid_Info_Fight_enemy.transform.DestroyChildren();
		Grid_Info_Fight_enemy.transform.DetachChildren();
		Grid_Info_Fight_enemy.Reposition();
		// Set when the user's nickname is found on our side; since names are dictionary keys, at
		// most one row can match.
		bool flag = false;
		for (int j = 0; j < dictionary.Count; j++)
		{
			OneRankingGuildWar oneRankingGuildWar = OneRankingGuildWar.InitMenu(Grid_Info_Fight_ourselves.gameObject);
			oneRankingGuildWar.SetRankingInfo((uint)(j + 1), dictionary.ElementAt(j).Key, dictionary.ElementAt(j).Value.partyPower, dictionary.ElementAt(j).Value.score, dictionary.ElementAt(j).Value.upCount, dictionary.ElementAt(j).Value.midCount, dictionary.ElementAt(j).Value.downCount);
			if (dictionary.ElementAt(j).Key == Main.gUser.userInfo.nickName)
			{
				Label_Info_Fight_MyRank.text = string.Format(Main.gGlobal.localization.textTable.GetText("MSG_RANKING_RANK"), j + 1);
				Label_Info_Fight_MyName.text = dictionary.ElementAt(j).Key;
				Label_Info_Fight_MyScore.text = dictionary.ElementAt(j).Value.score.ToString();
				Label_Info_Fight_MyUp.text = dictionary.ElementAt(j).Value.upCount.ToString();
				Label_Info_Fight_MyMid.text = dictionary.ElementAt(j).Value.midCount.ToString();
				Label_Info_Fight_MyDown.text = dictionary.ElementAt(j).Value.downCount.ToString();
				flag = true;
			}
		}
		Grid_Info_Fight_ourselves.Reposition();
		if (!flag)
		{
			// With no match, the message is given our side's member count, for example 12.
			Label_Info_Fight_MyRank.text = string.Format(Main.gGlobal.localization.textTable.GetText("MSG_RANKING_OUT_OF_RANGE"),
				dictionary.Count);
			Label_Info_Fight_MyName.text = Main.gUser.userInfo.nickName;
			Label_Info_Fight_MyScore.text = 0.ToString();
			Label_Info_Fight_MyUp.text = 0.ToString();
			Label_Info_Fight_MyMid.text = 0.ToString();
			Label_Info_Fight_MyDown.text = 0.ToString();
		}
		for (int k = 0; k < dictionary2.Count; k++)
		{
			OneRankingGuildWar.InitMenu(Grid_Info_Fight_enemy.gameObject).SetRankingInfo((uint)(k + 1), dictionary2.ElementAt(k).Key, dictionary2.ElementAt(k).Value.partyPower, dictionary2.ElementAt(k).Value.score, dictionary2.ElementAt(k).Value.upCount, dictionary2.ElementAt(k).Value.midCount, dictionary2.ElementAt(k).Value.downCount);
		}
		Grid_Info_Fight_enemy.Reposition();
		// The scoreboard is only switched on here and is left as it is when neither side is
		// checked.
		if (Checkbox_Info_Fight_ourselves.isChecked || Checkbox_Info_Fight_enemy.isChecked)
		{
			Scoreboard.SetActive(value: true);
		}
	}
}
