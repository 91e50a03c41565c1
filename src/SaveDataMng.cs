// The game's fixed sizes.
public static class SaveDataMng
{
	public const int VALUE_PARTNER_PSKILL_NUM = 3;
}
