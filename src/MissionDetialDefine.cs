/*
 * Holds one mission-detail row as public fields: uint ids and counts, strings that start null, and
 * five uint lists (NeedTeamsColor, PointRandom, PointRandomType, Reward, Target_Show) that start
 * empty rather than null.
 */
using System;
using System.Collections.Generic;

// A row of the mission detail table (MissionDetialTable).
public class MissionDetialDefine
{
	public uint DescrictionID;
	public string NameImage_Sub1;
	public string NameImage_Sub2;
	public string NeedPet;
	public string NeedPetItem;
	public string NeedPetItemColor;
	public string NeedPetType;
	public uint NeedTeams;
	public List<uint> NeedTeamsColor = new List<uint>();
	public string Point;
	public List<uint> PointRandom = new List<uint>();
	public List<uint> PointRandomType = new List<uint>();
	public uint PointStr;
	public uint PointStrType;
	public List<uint> Reward = new List<uint>();
	public uint RewardType;
	public uint Target_Pos;
	public List<uint> Target_Show = new List<uint>();
	public uint TeamID;
	public string TypeName;
}
