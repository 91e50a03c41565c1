/*
 * Plain data holder for one claimed code: year, course name, two timestamps and the code string.
 */
using UnityEngine;
using System;
using P31.ThirdParty.MiniJSON;


public class GKClaimedCodesResponseData
{
	public uint academicYear;
	public string courseName;
	public DateTime dateClaimedUTC;
	public DateTime expirationUTC;
	public string giftCode;
}
