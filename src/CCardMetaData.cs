/*
 * Holds one row of card data as plain public fields with no logic; string fields stay null and
 * dwCardID and Commission_PageID stay 0 until set.
 */
using System;
using System.Collections.Generic;

// A row of the card meta table (CardManager).
public class CCardMetaData
{
	public string Cardpath;
	public uint Commission_PageID;
	/// <summary>
	/// Begins as an empty list, not null, so a new instance can be added to or counted without a
	/// null check.
	/// </summary>
	public List<uint> Commission_Reward_Type = new List<uint>();
	public string Ssssss;
	public string Ssstr;
	public string SupportCardStringUrl7;
	public uint dwCardID;
	/// <summary>
	/// Also begins empty and non-null; entries are ushort, so each value lies in 0 to 65535.
	/// </summary>
	public List<ushort> listPossessValues = new List<ushort>();
	public string nHouseOwnerFamily;
	/// <summary>
	/// nLevel, nShopID and the house size fields are strings here, so any numeric use needs parsing
	/// by the caller.
	/// </summary>
	public string nLevel;
	public string nShopID;
	public string regex;
	public string ssss;
	public string szCamp;
	public string szCardDescription;
	public string szCardGameDescription;
	public string szCardGrade;
	public string szCardIntro;
	public string szCardName;
	public string szCardNation;
	public string szCardSkill;
	public string szChinese;
	public string szCompanyStatus;
	public string szCreateDate;
	public string szEnglish;
	public string szHouseBackgroundPath;
	public string szHouseBuildButtonText;
	public string szHouseDelAbility;
	public string szHouseGrade;
	public string szHouseGradeUpText;
	public string szHouseKnowledge;
	public string szHouseOwner;
	public string szHouseOwnerName;
	public string szHouseOwnerNameHead;
	public string szHousePicPath;
	public string szHousePosition;
	public string szHousePositions;
	public string szHouseSizeX;
	public string szHouseSizeZ;
	public string szHouseStatus;
	public string szHouseTitle;
	public string szHouseZonePosition;
	public string szIllustratorPath;
	public string szIntro;
	public string szLargeFile;
	public string szLargePath;
	public string szSeparator;
	public string szZonePosition;
	public string unCardTableID;
}
