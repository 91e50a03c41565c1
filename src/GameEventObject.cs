using System;
using System.Collections.Generic;

// A row of the game event table (GameEventDef).
public class GameEventObject
{
	public string CardTypeIcon;
	public string D2;
	public short Lv;
	public string MSG_CHANGE_NAME_ATTR_HEADER;
	public string MsgPvpResult1;
	public string Name;
	public uint Quest_WarCDTime;
	public string WP_Description;
	public string WP_Name;
	public string plus;
	public string wind_effect;
}
