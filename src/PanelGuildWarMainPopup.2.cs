using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public partial class PanelGuildWarMainPopup : MonoBehaviour
{
	/// <summary>
	/// RTP 랭킹 데이터를 진영별로 나눠 점수 순으로 정렬하고 UI 갱신
	/// </summary>
	/// <param name="a_lesRanking"> 진영 구분 (0 이면 자진영)</param>
	/// <param name="a_lesTopgName"> 길드명(Key)</param>
	/// <param name="a_lesRank"> 길드 유저들 명수</param>
	/// <param name="a_lesScore"> 길드 명예치</param>
	/// <param name="a_lesUp"> 길드 상단 뱃지</param>
	/// <param name="a_lesMid"> 길드 중단 뱃지</param>
	/// <param name="a_lesDown"> 길드 하단 뱃지</param>
	/// <param name="a_lesTopgScore"> 길드 보유 총 점수</param>
	public void SetGuildWarRTP(
		List<ushort> a_lesRanking, List<string> a_lesTopgName, List<int> a_lesRank,
		List<int> a_lesScore, List<int> a_lesUp, List<int> a_lesMid, List<int> a_lesDown, List<int> a_lesTopgScore)
	{
		Dictionary<string, GuildWarRTP> TopGuildInfo = new Dictionary<string, GuildWarRTP>();
		Dictionary<string, GuildWarRTP> BottomGuildInfo = new Dictionary<string, GuildWarRTP>();

		// The name list sets the count; every other list must be at least as long, or the indexing
		// below throws ArgumentOutOfRangeException.
		for (int i = 0; i < a_lesTopgName.Count; i++)
		{
			GuildWarRTP GWR;

			GWR.Ranking = a_lesRanking[i];
			GWR.Rank = a_lesRank[i];
			GWR.Score = a_lesScore[i];
			GWR.Up = a_lesUp[i];
			GWR.Mid = a_lesMid[i];
			GWR.Down = a_lesDown[i];
			GWR.TopgScore = a_lesTopgScore[i];

			// Ranking 0 is the player's side and any other value is the enemy side; a guild name
			// repeated on one side makes Add throw.
			if (a_lesRanking[i] == 0)
				TopGuildInfo.Add(a_lesTopgName[i], GWR);
			else
				BottomGuildInfo.Add(a_lesTopgName[i], GWR);
		}

		// 길드랭킹 점수 순으로 Sort
		TopGuildInfo = TopGuildInfo.OrderByDescending(i => i.Value.Score).ToDictionary(item => item.Key, item => item.Value);
		// OrderByDescending is stable, so guilds with equal scores keep their server order; the
		// ElementAt reads below rely on this enumeration order.
		BottomGuildInfo = BottomGuildInfo.OrderByDescending(i => i.Value.Score).ToDictionary(item => item.Key, item => item.Value);

		SpringPanel sp = Drag_Info_Fight_ourselves.GetComponent<SpringPanel>();
		if (sp != null)
		{
			sp.enabled = true;
		}

		sp = Drag_Info_Fight_enemy.GetComponent<SpringPanel>();
		if (sp != null)
		{
			sp.enabled = true;
		}

		// 자식 오브젝트 삭제
		Utility.DestroyChildren(Grid_Info_Fight_ourselves.transform);
		// Destroyed objects stay until the end of the frame, so children are detached first to
		// keep Reposition from laying them out.
		Grid_Info_Fight_ourselves.transform.DetachChildren();
		Grid_Info_Fight_ourselves.Reposition();
		Utility.DestroyChildren(Grid_Info_Fight_enemy.transform);
		Grid_Info_Fight_enemy.transform.DetachChildren();
		Grid_Info_Fight_enemy.Reposition();

		// Stays true unless the player's own name appears among the player's side entries.
		bool bChk = true;

		// 자진영 GuildUser List UI 갱신
		for (int i = 0; i < TopGuildInfo.Count; i++)
		{
			OneRankingGuildWar RRS = OneRankingGuildWar.SetUI(Grid_Info_Fight_ourselves.gameObject);
			// Shown rank is 1-based: index 0 is displayed as 1.
			RRS.setData((uint)(i + 1), TopGuildInfo.ElementAt(i).Key, TopGuildInfo.ElementAt(i).Value.Rank, TopGuildInfo.ElementAt(i).Value.Score, TopGuildInfo.ElementAt(i).Value.Up,
				TopGuildInfo.ElementAt(i).Value.Mid, TopGuildInfo.ElementAt(i).Value.Down);

			if(TopGuildInfo.ElementAt(i).Key == Main.instance.mMyInfo.mName)
			{
				Label_Info_Fight_MyRank.text = string.Format(Main.gGlobal.mDataManager.mTextTable.GetText("RTP_Enemy"), i + 1);
				Label_Info_Fight_MyName.text = TopGuildInfo.ElementAt(i).Key;
				Label_Info_Fight_MyScore.text = TopGuildInfo.ElementAt(i).Value.Score.ToString();
				Label_Info_Fight_MyUp.text = TopGuildInfo.ElementAt(i).Value.Up.ToString();
				Label_Info_Fight_MyMid.text = TopGuildInfo.ElementAt(i).Value.Mid.ToString();
				Label_Info_Fight_MyDown.text = TopGuildInfo.ElementAt(i).Value.Down.ToString();

				bChk = false;
			}
		}
		Grid_Info_Fight_ourselves.Reposition();

		// 자진영 내 길드가 16강 탈락 후라서 RTP 데이터에 없는 경우
		if(bChk == true)
		{
			// The fallback rank text receives the number of player's side entries, e.g. 16 entries
			// gives 16.
			Label_Info_Fight_MyRank.text = string.Format(Main.gGlobal.mDataManager.mTextTable.GetLocalText("rtpFBLogin"), TopGuildInfo.Count);
			Label_Info_Fight_MyName.text = Main.instance.mMyInfo.mName;
			Label_Info_Fight_MyScore.text = '0'.ToString();
			Label_Info_Fight_MyUp.text = '1'.ToString();
			Label_Info_Fight_MyMid.text = '0'.ToString();
			Label_Info_Fight_MyDown.text = '1'.ToString();
		}

		// 적진영 GuildUser List UI 갱신
		for (int i = 0; i < BottomGuildInfo.Count; i++)
		{
			OneRankingGuildWar RRS = OneRankingGuildWar.SetEnemyUI(Grid_Info_Fight_enemy.gameObject);
			RRS.setEnemyData((uint)(i + 1), BottomGuildInfo.ElementAt(i).Key, BottomGuildInfo.ElementAt(i).Value.Rank, BottomGuildInfo.ElementAt(i).Value.Score, BottomGuildInfo.ElementAt(i).Value.Up,
				BottomGuildInfo.ElementAt(i).Value.Mid, BottomGuildInfo.ElementAt(i).Value.Down);
		}
		Grid_Info_Fight_enemy.Reposition();

		// 현재 순위 정보창 보고 있는 상태에서 새로고침하면 스코어 보드는 icon 아이콘 가림 방지로 false 해준다
		if (Checkbox_Info_Fight_ourselves.isChecked || Checkbox_Info_Fight_enemy.isChecked)
		{
			Scoreboard.SetActive(false);
		}
	}

	public void ResetHonorDetailList()
	{
		// Entries are reset in place and none are removed; an empty list does nothing.
		foreach (KeyValuePair<uint, HonorDetail> item in HonorDetailList)
		{
			item.Value.ResetData();
		}
	}
}
