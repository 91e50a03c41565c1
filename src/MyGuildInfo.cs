// The player's guild in the guild war: when the war started, and which strongholds it holds (1)
// or not (0).
public class MyGuildInfo
{
	public uint m_iWarStartTime;
	public uint m_u32OwnAchievement, m_u32OwnLuCastle, m_u32OwnBadCastle, m_u32OwnGuildEventField, m_u32OwnMineWoodSupportFort,
		m_u32OwnMineWoodFort, m_u32OwnMineOreSupportFort, m_u32OwnMineOreFort, m_u32OwnChampionSeat, m_u32OwnFinalChampionSeat;
}
