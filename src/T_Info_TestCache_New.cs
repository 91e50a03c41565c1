/*
 * Holds one test-cache row as public fields; arrText starts as nine null slots, so indexes 0 to 8
 * are valid and each entry needs a null check before use.
 */
using System;
using System.Collections.Generic;

// A row of the test cache table (T_TestCache_New).
public class T_Info_TestCache_New
{
	public string[] arrText = new string[9];
	public string atkBar;
	public int formationGetID;
	public string hpBar;
	public string ikonPath;
	public uint itemID;
	public string msgInfoText;
	public string msgTitleBar;
	public string strEquipmentName;
	public string strInfoText;
	public string strIssuedUnique;
	public string strShareGetError;
	public string strShareInfo;
	public string strShareType;
}
