// Limits that the card scripts share: the highest PvP position and the list's selection count.
public static class CardLimits
{
	public const int MaxPvpPosition = 5;
	public const int MaxSelectCount = 10;
}
