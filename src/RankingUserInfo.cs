// One player of a ranking, with the value of each category (CharRankingType 0 to 4).
public class RankingUserInfo
{
	public uint playerTotalMarkPoint, playerMaxLoveLevel, playerTotalDateCount, playerMaxCharBaseStat, guildLv;
	public string playerName = "";
	public uint guildId, userUid;
}

// A row of the ranking and of the friends' ranking, under the names the list reads them by.
public class RankingItem : RankingUserInfo
{
	public string username { get { return playerName; } }
}

public class FriendRankingItem : RankingUserInfo
{
	public string name { get { return playerName; } }
}

// A row of the abyss ranking: its team's name and guild.
public class AbyssRankingInfo
{
	public string CTNM = "";
	public uint guildId;
}
