using System.Collections.Generic;
using UnityEngine;

// The guild panel (UIManager's panelGuild; its scene object holds its widgets and pages): the
// leader, the assistant, the guild's points, the player's resource, building and waypoint, the
// leader's tools, and a row for each member with its post and resources.
public class PanelGuild : MonoBehaviour
{
	public UILabel leaderName, assistantName, guildPoints, resource, build, waypoint;
	public GameObject leaderTools;
	public UIGrid memberGrid;
	public PageGuildCommission pageCommission;
	public PageGuildAltar pageAltar;
	Dictionary<uint, GameObject> rows = new Dictionary<uint, GameObject>();

	// The guild asked for again whenever the panel shows.
	void OnEnable()
	{
		Main.netManager.RequestGuildInfo();
	}

	// The pages, shown once there is a guild, drawn from it: a box for each commission resource
	// with its end, the missions of the guild's level, the altar's effect and buffs.
	public void ShowGuild(GuildInfo guild)
	{
		foreach (MonoBehaviour page in new MonoBehaviour[] { pageCommission, Main.gUIManager.pageMission, pageAltar })
		{
			page.gameObject.SetActive(true);
		}
		pageCommission.SetupList(new List<uint>(guild.commissionEnds.Keys), new List<uint>(guild.commissionEnds.Values));
		pageCommission.Init();
		Main.gUIManager.pageMission.ShowMissionsByLevel(guild.level);
		pageAltar.UpdateCurrentEffect(guild.effectType, guild.effectRemainTime);
		pageAltar.UpdateBuffElements(guild.activeBuffIndex, guild.buffStateA, guild.buffStateB, guild.buffStateC, guild.buffStateD, guild.buffStateE);
		pageAltar.UpdateButtonsByPosition(Main.localPlayer.guildPost);
	}

	public void ResetLeaderName(string name) { leaderName.text = name; }
	public void PromoteAssistantToLeader(string name) { leaderName.text = name; }
	public void PromoteMemberToLeader(string name) { leaderName.text = name; }
	public void GuildAssistantUpdate(string name) { assistantName.text = name; }
	public void PromoteMemberToAssistant(string name) { assistantName.text = name; }
	public void SetGuildPoints(uint points) { guildPoints.text = points.ToString(); }
	public void SetResource(uint value) { resource.text = value.ToString(); }

	// The leader's tools show while the player leads.
	public void GuildMemberAccessRightUpdate(int post, int previousPost)
	{
		leaderTools.SetActive(post == GuildPosition.Leader);
	}

	public void GuildMemberPostUpdate(uint memberId, byte post)
	{
		Row(memberId).transform.Find("Post").GetComponent<UILabel>().text = Main.gGlobal.texts.GetText("MSG_GUILD_POST_" + post);
	}

	public void GuildMemberResourceUpdate(uint memberId, uint value, uint total)
	{
		Row(memberId).transform.Find("Resource").GetComponent<UILabel>().text = value + "/" + total;
	}

	public void UpdateBuildAnimation() { RefreshBuildInfo(); }

	public void RefreshBuildInfo()
	{
		build.text = Main.localPlayer.buildCount + " " + Main.SecondToTimeString(Main.localPlayer.buildTime);
	}

	public void WaypointUpdate() { waypoint.text = Main.localPlayer.waypointIndex.ToString(); }

	// A member's row, made the first time from the member's name.
	GameObject Row(uint memberId)
	{
		GameObject row;
		if (!rows.TryGetValue(memberId, out row))
		{
			row = new GameObject(Main.guildManager.myGuild.members.Find(m => m.Id == memberId).Name);
			row.transform.SetParent(memberGrid.transform, false);
			row.AddComponent<UILabel>().text = row.name;
			new GameObject("Post", typeof(UILabel)).transform.SetParent(row.transform, false);
			new GameObject("Resource", typeof(UILabel)).transform.SetParent(row.transform, false);
			rows[memberId] = row;
			memberGrid.Reposition();
		}
		return row;
	}
}
