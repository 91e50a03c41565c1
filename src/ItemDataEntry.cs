using System.Collections.Generic;

// A row of the item table (ItemData): its id and code, and the values its rows append.
public class ItemDataEntry
{
	public ushort Id;
	public ushort Code;
	public List<uint> Indices = new List<uint>();
	public List<uint> Values = new List<uint>();
	public List<ushort> Flags = new List<ushort>();
	public List<string> Texts = new List<string>();
}
