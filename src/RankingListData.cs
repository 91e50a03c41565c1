using System.Collections.Generic;

// A ranking reply: the player's own row first, then one page of ranked rows, and how many are
// ranked in all.
public class RankingListData
{
	public List<RankingUserInfo> rows = new List<RankingUserInfo>();
	public uint recordNum;

	public int GetCount() { return rows.Count; }
	public RankingItem GetRankItem(int i) { return rows[i] as RankingItem; }
	public FriendRankingItem GetFriendItem(int i) { return rows[i] as FriendRankingItem; }
	public uint GetRecordNum() { return recordNum; }
}
