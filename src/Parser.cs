// Another name of the text table reader, with the names its loaders call.
public class Parser : TextTableReader
{
	/// <summary>
	/// Passes source to the TextTableReader constructor; Parser keeps no state.
	/// </summary>
	public Parser(string source) : base(source)
	{
	}

	/// <summary>
	/// NextRow, which calls Next, is the only row-control alias here, and there is no end check
	/// under another name.
	/// </summary>
	public void NextRow() { Next(); }
	/// <summary>
	/// ReadField1 through ReadField15 are identical forwards to Read: the number in the name
	/// selects nothing and the column string does. So ReadField3("a", out v) and ReadField9("a",
	/// out v) read the same cell with the same T-driven conversion.
	/// </summary>
	public bool ReadField1<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField10<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField11<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField12<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField13<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField14<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField15<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField2<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField3<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField4<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField5<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField6<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField7<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField8<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField9<T>(string column, out T value) { return Read(column, out value); }
}
