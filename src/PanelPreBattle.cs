/*
 * Shows a guild-war countdown before battle. SetData stores a state and end time, and Update turns
 * the end time into a remaining-time label each frame. A zero state, a zero time or an elapsed
 * countdown shows the block overlay and disables the trigger.
 */
using System;
using UnityEngine;

public class PanelPreBattle : MonoBehaviour
{
	public GameObject GuildWar_Block;
	public UILabel GuildWar_Block_Label;
	public Collider FunctionTrigger;
	private byte warState;
	private uint endTime;

	public void SetData(byte state, uint time)
	{
		warState = state;
		endTime = time;
		// Update skips both zero cases, so the timeout message set here stays on the label.
		if (warState == 0 || endTime == 0u)
		{
			GuildWar_Block.SetActive(value: true);
			UILabel guildWar_Block_Label = GuildWar_Block_Label;
			Global gGlobal = Main.gGlobal;
			GVG gVG = gGlobal.gvg;
			GVG.GUILD_WAR_INFO gUILD_WAR_INFO = gVG.defData;
			guildWar_Block_Label.text = gUILD_WAR_INFO.GetMessage("MSG_GUILDWAR_TIMEOUT");
			GuildWar_Block_Label.gameObject.SetActive(value: true);
			FunctionTrigger.enabled = false;
		}
		else
		{
			GuildWar_Block.SetActive(value: false);
			GuildWar_Block_Label.gameObject.SetActive(value: true);
			FunctionTrigger.enabled = true;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
		if (endTime > 0 && warState != 0)
		{
			DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, 0);
			// endTime is read as seconds after the 1970 UTC epoch and converted to local time
			// before Main.CurrentDateTime() is subtracted.
			DateTime t = dateTime.AddSeconds(endTime).ToLocalTime();
			TimeSpan timeSpan = t.Subtract(Main.CurrentDateTime());
			if (timeSpan.TotalSeconds > 0.0)
			{
				// The cast drops fractional seconds, so 90.7 seconds remaining is shown as 90.
				GuildWar_Block_Label.text = Main.SecondToTimeString((uint)timeSpan.TotalSeconds);
				return;
			}
			// Once the end time has passed, this branch runs again every frame.
			GuildWar_Block.SetActive(value: true);
			GuildWar_Block_Label.text = Main.SecondToTimeString(0u);
			FunctionTrigger.enabled = false;
		}
	}
}
