/*
 * Holds one key-table row: a numeric Id and Kind, fifteen string parameters that start null, and
 * Values, which starts as an empty list of uint.
 */
using System;
using System.Collections.Generic;

// A row of the key table (License_key).
public class License_keys
{
	public uint Id;
	public ushort Kind;
	public string Param1;
	public string Param10;
	public string Param11;
	public string Param12;
	public string Param13;
	public string Param14;
	public string Param15;
	public string Param2;
	public string Param3;
	public string Param4;
	public string Param5;
	public string Param6;
	public string Param7;
	public string Param8;
	public string Param9;
	public List<uint> Values = new List<uint>();
}
