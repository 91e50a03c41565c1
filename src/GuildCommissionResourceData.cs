global using GuildCommissionInfo = GuildCommissionResourceData;

// A row of the guild's commission resources (Tables/GuildCommissionResource): the resource, the
// guild level it opens at, what opening it costs in guild funds, how long it runs, its reward and
// its texts.
public class GuildCommissionResourceData
{
	public uint resourceID, minLevel, price, duration, rewardId;
	public int rewardType;
	public string name = "", desc = "";

	public uint id { get { return resourceID; } }
}
