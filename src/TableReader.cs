// Another name of the text table reader, with the names its loaders call.
public class TableReader : TextTableReader
{
	/// <summary>
	/// Forwards source to the TextTableReader constructor; TableReader holds no state of its own.
	/// </summary>
	public TableReader(string source) : base(source)
	{
	}

	/// <summary>
	/// Advance, Forward, MoveToNext, Skip and Step all call Next, so Skip moves exactly one row,
	/// the same as the rest.
	/// </summary>
	public void Advance() { Next(); }
	/// <summary>
	/// AtEnd, EOF, IsDone, IsEnd5 and IsFinished all return End(), and the 5 in IsEnd5 changes
	/// nothing.
	/// </summary>
	public bool AtEnd() { return End(); }
	/// <summary>
	/// Begin1 to Begin5, Reset and SetZeroIndexing all call Begin; SetZeroIndexing does nothing
	/// beyond that call.
	/// </summary>
	public void Begin1() { Begin(); }
	public void Begin2() { Begin(); }
	public void Begin3() { Begin(); }
	public void Begin4() { Begin(); }
	public void Begin5() { Begin(); }
	public bool EOF() { return End(); }
	public void Forward() { Next(); }
	public bool IsDone() { return End(); }
	public bool IsEnd5() { return End(); }
	public bool IsFinished() { return End(); }
	public void MoveToNext() { Next(); }
	public void Reset() { Begin(); }
	public void SetZeroIndexing() { Begin(); }
	public void Skip() { Next(); }
	public void Step() { Next(); }
	/// <summary>
	/// GetText here reads a column through Read and is unrelated to TextTable.GetText. Like every
	/// getter below, it returns Read's bool and converts by T.
	/// </summary>
	public bool GetColumn<T>(string column, out T value) { return Read(column, out value); }
	public bool GetEntry<T>(string column, out T value) { return Read(column, out value); }
	public bool GetField<T>(string column, out T value) { return Read(column, out value); }
	public bool GetItem<T>(string column, out T value) { return Read(column, out value); }
	public bool GetText<T>(string column, out T value) { return Read(column, out value); }
	public bool GetValue<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn<T>(string column, out T value) { return Read(column, out value); }
	/// <summary>
	/// ReadColumn1 through ReadColumn16 forward the same arguments in the same way, so the suffix
	/// picks no column: ReadColumn2("hp", out v) reads the hp column exactly as ReadColumn("hp",
	/// out v) would.
	/// </summary>
	public bool ReadColumn1<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn10<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn11<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn12<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn13<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn14<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn15<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn16<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn2<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn3<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn4<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn5<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn6<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn7<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn8<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadColumn9<T>(string column, out T value) { return Read(column, out value); }
}
