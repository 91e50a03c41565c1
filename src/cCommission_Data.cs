using System;
using System.Collections.Generic;

// A row of the commission table (CommissionTable).
public class cCommission_Data
{
	public uint CDTime;
	public uint ChapterID;
	public string Description;
	public uint HpBonus;
	public float HpBonusRate;
	public uint ID;
	public uint IntBonus;
	public float IntBonusRate;
	public string Name;
	public uint PreCommission;
	public uint PreFrequency;
	public uint Preview1;
	public uint Preview1Type;
	public uint Price;
	public uint RewardID;
	public uint RewardMax;
	public uint RewardMin;
	public uint RewardType;
	public uint StrBonus;
	public float StrBonusRate;
}
