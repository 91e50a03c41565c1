using System;
using System.Collections.Generic;

// A row of the indexed value table (IndexedValueTable).
public class IndexedValueRecord
{
	public ushort DefaultValue;
	public ushort Id;
	public ushort Value0;
	public ushort Value1;
	public ushort Value2;
	public ushort Value3;
	public ushort Value4;
	public ushort Value5;
	public ushort Value6;
	public ushort Value7;
	public ushort Value8;
	public ushort Value9;
}
