/*
 * Plain row data with no behaviour; only _Tid starts filled, as nine string slots that all begin
 * null.
 */
using System;
using System.Collections.Generic;

// A row of the attribute table (cCATtr).
public class cTypATtr
{
	public int _Id;
	public string[] _Tid = new string[9];
	public sbyte _Tid_1;
	public int _Tid_2;
	public string _Tid_3;
	public string _Tid_4;
	public string _Tid_5;
	public string _Tid_6;
	public byte _Tid_7;
	public string _Tid_8;
	public ushort _Tid_9;
	public string _bTid;
	public byte _icon;
	public uint _name;
}
