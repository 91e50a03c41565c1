using System.Collections.Generic;

// A list as the server's messages carry it: its count and its entries by index.
public class NetList
{
	List<object> items = new List<object>();

	public void Add(object item) { items.Add(item); }
	public int Count() { return items.Count; }
	public object Get(int index) { return items[index]; }
	public int GetCount() { return items.Count; }
	public object GetAt(int index) { return items[index]; }
}
