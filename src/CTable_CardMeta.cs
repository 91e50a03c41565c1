// Another name of the text table reader, with the names its loaders call.
public class CTable_CardMeta : TextTableReader
{
	/// <summary>
	/// Passes the source string straight to the TextTableReader constructor and adds no state of
	/// its own.
	/// </summary>
	public CTable_CardMeta(string source) : base(source)
	{
	}

	/// <summary>
	/// Forwards to the base Begin with nothing added; the wrappers below forward the same way and
	/// hold no state.
	/// </summary>
	public void BeginLineScan() { Begin(); }
	/// <summary>
	/// Calls Next, so it advances the base reader rather than ending anything; IsEndTable reports
	/// End() unchanged.
	/// </summary>
	public void EndLineScan() { Next(); }
	public bool IsEndTable() { return End(); }
	/// <summary>
	/// Every GetColumn method, whatever its suffix, calls the same Read with the same column and
	/// out value and returns its result unchanged, so they are interchangeable; for a given T the
	/// choice of name changes nothing.
	/// </summary>
	public bool GetColumnCell<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnContent<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnData<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnEntry<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnField<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnId<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnItem<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnNumber<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnPath<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnRank<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnRaw<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnRecord<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnSize<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnString<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnText<T>(string column, out T value) { return Read(column, out value); }
	public bool GetColumnValue<T>(string column, out T value) { return Read(column, out value); }
}
