/*
 * Stores one message row as public fields; only TraditionalChinese starts allocated, as nine null
 * slots, while the other strings start null.
 */
using System;
using System.Collections.Generic;

// A row of the message table (GameDB).
public class CMessage
{
	public string Ae;
	public string BR;
	public string EN;
	public string FilePath;
	public string FrenchFrance;
	public string German;
	public int ID;
	public string In;
	public string JpJp;
	public string KoKr;
	public uint Name;
	public string SimplifiedChinese;
	public string Spanish;
	public string[] TraditionalChinese = new string[9];
}
