// Another name of the XML table reader, with the names its loaders call.
public class P31XmlData : XmlTableReader
{
	/// <summary>
	/// Forwards source to the XmlTableReader constructor and adds no state.
	/// </summary>
	public P31XmlData(string source) : base(source)
	{
	}

	/// <summary>
	/// AdvanceRow, MoveNextRow, StepForward and UnlockDataSource all call Next, so UnlockDataSource
	/// advances one row and releases nothing.
	/// </summary>
	public void AdvanceRow() { Next(); }
	/// <summary>
	/// IsAtEnd, IsFinished and ReachedEnd all return End(), so any of them can stop a row loop.
	/// </summary>
	public bool IsAtEnd() { return End(); }
	public bool IsFinished() { return End(); }
	public void MoveNextRow() { Next(); }
	/// <summary>
	/// MoveToFirst, PrepareRead, Rewind and SeekStart are interchangeable, because each calls
	/// Begin.
	/// </summary>
	public void MoveToFirst() { Begin(); }
	public void PrepareRead() { Begin(); }
	public bool ReachedEnd() { return End(); }
	public void Rewind() { Begin(); }
	public void SeekStart() { Begin(); }
	public void StepForward() { Next(); }
	/// <summary>
	/// FormatString, NextSubItem and Trim are plain column reads like GetValue: they format,
	/// advance or trim nothing, and T alone picks the conversion.
	/// </summary>
	public bool FormatString<T>(string column, out T value) { return Read(column, out value); }
	public bool GetCell<T>(string column, out T value) { return Read(column, out value); }
	public bool GetEntry<T>(string column, out T value) { return Read(column, out value); }
	public bool GetField<T>(string column, out T value) { return Read(column, out value); }
	public bool GetItem<T>(string column, out T value) { return Read(column, out value); }
	public bool GetValue<T>(string column, out T value) { return Read(column, out value); }
	public bool NextSubItem<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadCell<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadData<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadEntry<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadItem<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadValue<T>(string column, out T value) { return Read(column, out value); }
	public void UnlockDataSource() { Next(); }
	public bool Trim<T>(string column, out T value) { return Read(column, out value); }
}
