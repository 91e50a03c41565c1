// Another name of the CSV table reader, with the names its loaders call.
public class CsvReader : CsvTableReader
{
	/// <summary>
	/// Passes source to CsvTableReader unchanged.
	/// </summary>
	public CsvReader(string source) : base(source)
	{
	}

	public bool AtEndOfStream() { return End(); }
	/// <summary>
	/// CommitRow, NextLine and ReadLine all run Next; AtEndOfStream above is End.
	/// </summary>
	public void CommitRow() { Next(); }
	public void NextLine() { Next(); }
	public void ReadHeader() { Begin(); }
	public void ReadLine() { Next(); }
	/// <summary>
	/// ReadHeader, ReadStringNamedColmun, SkipHeader and SkipLine all run Begin, so any of them
	/// puts the reader where Begin puts it rather than one step on through Next.
	/// </summary>
	public void ReadStringNamedColmun() { Begin(); }
	public void SkipHeader() { Begin(); }
	public void SkipLine() { Begin(); }
	/// <summary>
	/// Every Read-style name here forwards column and T to the same Read; the name adds nothing the
	/// code checks, and the bool returned is Read's own.
	/// </summary>
	public bool ReadCell<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadData<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadEntry<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadId<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadInfo<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadKey<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadLabel<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadNamedElement<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadNumber<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadPath<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadPrefab<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadText<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadTitle<T>(string column, out T value) { return Read(column, out value); }
}
