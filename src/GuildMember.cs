public partial class GuildMember : MemberBase
{
	/// <summary>
	/// Applies a post change to this member, comparing the stored post (still the old value) with
	/// the incoming one. The guild's leader and assistant fields are adjusted only for the
	/// transitions checked below. Any other change, such as leader to assistant, only reaches the
	/// access-right and row updates.
	/// </summary>
	public virtual void UpdatePost(byte post)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.guildPost = post;
		}
		// The incoming byte is widened to int so it can be compared with the int post constants
		// and stored in base.post.
		int num = post;
		// A demoted leader clears the guild's leader slot only if that slot still names this
		// member, so a leader already replaced is left alone.
		if (base.post == PostLeader && num == PostMember && Main.localPlayer.guild != null && Main.localPlayer.guild.leaderId == Id)
		{
            Main.localPlayer.guild.leaderId = 0u;
            Main.localPlayer.guild.leaderName = string.Empty;
			if (Main.gUIManager.guildPanel != null)
			{
                Main.gUIManager.guildPanel.ResetLeaderName(string.Empty);
			}
		}
		if (base.post == PostAssistant && num == PostMember && Main.localPlayer.guild != null && Main.localPlayer.guild.assistantId == Id)
		{
            Main.localPlayer.guild.assistantId = 0u;
            Main.localPlayer.guild.assistantName = string.Empty;
			if (Main.gUIManager.guildPanel != null)
			{
                Main.gUIManager.guildPanel.GuildAssistantUpdate(string.Empty);
			}
		}
		// An assistant promoted to leader takes the leader slot. The assistant slot is then
		// emptied only if it held this same member.
		if (base.post == PostAssistant && num == PostLeader && Main.localPlayer.guild != null)
		{
            Main.localPlayer.guild.leaderId = Id;
            Main.localPlayer.guild.leaderName = Name;
			if (Main.gUIManager.guildPanel != null)
			{
                Main.gUIManager.guildPanel.PromoteAssistantToLeader(Name);
			}
			if (Main.localPlayer.guild.assistantId == Id)
			{
                Main.localPlayer.guild.assistantId = 0u;
                Main.localPlayer.guild.assistantName = string.Empty;
				if (Main.gUIManager.guildPanel != null)
				{
                    Main.gUIManager.guildPanel.GuildAssistantUpdate(string.Empty);
				}
			}
		}
		if (base.post == PostMember && num == PostLeader && Main.localPlayer.guild != null)
		{
            Main.localPlayer.guild.leaderId = Id;
            Main.localPlayer.guild.leaderName = Name;
			if (Main.gUIManager.guildPanel != null)
			{
                Main.gUIManager.guildPanel.PromoteMemberToLeader(Name);
			}
		}
		if (base.post == PostMember && num == PostAssistant && Main.localPlayer.guild != null)
		{
            Main.localPlayer.guild.assistantId = Id;
            Main.localPlayer.guild.assistantName = Name;
			if (Main.gUIManager.guildPanel != null)
			{
                Main.gUIManager.guildPanel.PromoteMemberToAssistant(Name);
			}
		}
		// Only the local player's own change alters access rights. It receives the new post first
		// and the old post second.
		if (Main.localPlayer != null && Main.localPlayer.character != null && Id == Main.localPlayer.character.id && Main.gUIManager.guildPanel != null)
		{
            Main.gUIManager.guildPanel.GuildMemberAccessRightUpdate(num, base.post);
		}
		if (Main.gUIManager.guildPanel != null)
		{
			Main.gUIManager.guildPanel.GuildMemberPostUpdate(Id, post);
		}
		// The assignment must stay last, because every check above relies on base.post still
		// holding the previous post.
		base.post = num;
	}

	/// <summary>
	/// Has the same body as UpdateStatus: only the local player's copy of the status changes, and
	/// for other members the call does nothing.
	/// </summary>
	public virtual void UpdateGuildStatus(byte guildStatus)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.guildStatus = guildStatus;
		}
	}

	public override void UpdateStatus(byte guildStatus)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.guildStatus = guildStatus;
		}
	}

	/// <summary>
	/// Has no check on Id, so an update arriving through any member sets the guild-wide points
	/// display.
	/// </summary>
	public virtual void UpdateGuildPoints(uint guildPoints)
	{
		if (Main.gUIManager.guildInfoPanel != null)
		{
			Main.gUIManager.guildInfoPanel.SetGuildPoints(guildPoints);
		}
	}

	public virtual void UpdateContribution(uint contribution)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.contribution = contribution;
		}
	}

	/// <summary>
	/// The player's own resource store and counter change only for the local player. The per-member
	/// row gets both the resource and total values for any member.
	/// </summary>
	public virtual void UpdateResource(uint resource, uint totalResource)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.guildResource = resource;
			if (Main.gUIManager.guildPanel != null)
			{
				Main.gUIManager.guildPanel.SetResource(resource);
			}
		}
		if (Main.gUIManager.guildPanel != null)
		{
			Main.gUIManager.guildPanel.GuildMemberResourceUpdate(Id, resource, totalResource);
		}
	}

	/// <summary>
	/// Matches UpdateBuildStart: it stores the time and replays the build animation.
	/// UpdateBuildFinish instead refreshes the build info.
	/// </summary>
	public virtual void UpdateBuildTime(uint buildTime)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.buildTime = buildTime;
			if (Main.gUIManager.buildPanel != null)
			{
				Main.gUIManager.buildPanel.UpdateBuildAnimation();
			}
		}
	}

	public virtual void UpdateBuildCount(uint buildCount)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.buildCount = buildCount;
			if (Main.gUIManager.buildPanel != null)
			{
				Main.gUIManager.buildPanel.RefreshBuildInfo();
			}
		}
	}

	public override void UpdateWaypoint(byte waypoint)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.waypointIndex = waypoint;
			// The waypoint list is redrawn only while its window is active.
			if (Main.gUIManager.waypointPanel != null && Main.gUIManager.waypointWindow.activeSelf)
			{
				Main.gUIManager.waypointPanel.WaypointUpdate();
			}
		}
	}

	public virtual void UpdateBuildStart(uint buildTime)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.buildTime = buildTime;
			if (Main.gUIManager.buildPanel != null)
			{
				Main.gUIManager.buildPanel.UpdateBuildAnimation();
			}
		}
	}

	public virtual void UpdateBuildFinish(uint buildTime)
	{
		if (Id == Main.localPlayer.character.id)
		{
			Main.localPlayer.buildTime = buildTime;
			if (Main.gUIManager.buildPanel != null)
			{
				Main.gUIManager.buildPanel.RefreshBuildInfo();
			}
		}
	}
}
