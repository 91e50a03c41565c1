/*
 * Plain data holder with public fields only and no behaviour, grouping identifiers, license and
 * code counts, a token string and byte flags for one send result.
 */
using UnityEngine;
using P31.ThirdParty.MiniJSON;


public class GKSendGiftCodeResponseData
{
	public uint authorPlayerID;
	public string courseIdentifier;
	public uint academicYear;
	public uint totalLicensesInCode;
	/// <summary>
	/// Held as ushort, so limited to 0 through 65535, unlike the uint count kept for all courses.
	/// </summary>
	public ushort codesRemainingAfterTransaction;
	public uint licensesClaimedAfterTransaction;
	public ushort percentRedeemedAfterTransaction;
	public uint totalLicensesTransactedForThisCourse;
	public ushort codesRemainingForThisCourse;
	public uint totalLicensesTransactedByAuthorForThisCourse;
	public ushort codesRemainingForThisCourseByAuthor;
	/// <summary>
	/// Kept as a byte rather than a bool, as are the other flag fields here.
	/// </summary>
	public byte canAnotherSendGiftCodeOccur;
	public uint totalLicensesTransactedForAuthor;
	public byte hasCheckedCode;
	public byte typoInCheckedCode;
	public uint totalLicensesTransactedForAllCourses;
	public uint codesRemainingForAllCourses;
	public string jwt;
	public uint transactionID;
	public byte transactionSucceeded;
}
