// The main panel as the rankings panel reaches it (Main.s_UIMainPanel): it sends the ranking
// request, and its local player and guild data stay unset until the main panel's family fills
// them.
public class UIMainPanel
{
	public LocalPlayerData m_localPlayerData;
	public LocalGuildHandle m_localguildHandle;

	public void RequestRankInfo(byte rankType, uint rank)
	{
		Main.instance.RequestRankList(rankType, rank);
	}
}

public class LocalPlayerData
{
	public uint m_level, m_battlepower, m_maxBattlepower, m_equipmentStarCount, m_totalPlayerScore, m_headIconId;
}

public class LocalGuildHandle
{
	public uint m_guildCashSum;
}
