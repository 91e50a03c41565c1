// The guild war's strongholds as the war's state gives them: how many there are, the points each
// slot gives its holder, and the points in all.
public static class StrongHolds
{
	public static int m_iMaxOccupyCount;
	public static uint[] m_u32SlotPoint = new uint[0];
	public static uint m_u32MaxPoint;
}
