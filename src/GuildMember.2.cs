public partial class GuildMember
{
	/// <summary>
	/// Previous progress; still holds the old value while the tracker is notified.
	/// </summary>
	private int progress;

	public virtual void SetProgress(byte newProgress)
	{

		if (Main.guildData.progressTracker != null)
		{
			// This must run before the assignment below so the tracker receives both new and old
			// values; reversing the order would pass the new value twice.
			Main.guildData.progressTracker.OnMemberProgressChanged(memberId, newProgress, progress);
		}
		progress = newProgress;
	}

	public virtual void UpdateMemberSupplyCount(uint supplyCount)
	{
		// If no panel exists, the supply count is simply dropped.
		if (Main.gUIManager.cityWarPanel != null)
		{
			Main.gUIManager.cityWarPanel.CWUpdateMemberSupplyCount(supplyCount);
		}
	}

	public virtual void UpdateMemberInfo(uint value)
	{
		if (Main.gUIManager.guildMemberPanel != null)
		{
			Main.gUIManager.guildMemberPanel.UpdateMemberInfo(memberId, value);
		}
	}

	public virtual void GuildMemberRenownUpdate(uint value)
	{
		if (Main.gUIManager.guildMemberPanel != null)
		{
			Main.gUIManager.guildMemberPanel.GuildMemberRenownUpdate(memberId, value);
		}
	}
}
