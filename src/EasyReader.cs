// Another name of the CSV table reader, with the names its loaders call.
public class EasyReader : CsvTableReader
{
	/// <summary>
	/// Passes source to CsvTableReader unchanged.
	/// </summary>
	public EasyReader(string source) : base(source)
	{
	}

	/// <summary>
	/// ReadToNextSection runs the base's Next; no name in this class runs Begin or End.
	/// </summary>
	public void ReadToNextSection() { Next(); }
	/// <summary>
	/// ReadBool through ReadULong are one method under many names: each forwards to Read with the
	/// caller's T, so the type read comes from the out variable, not the name, and ReadRawString
	/// and ReadTrimmedString behave the same.
	/// </summary>
	public bool ReadBool<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadChar<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadDecimal<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadDouble<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadFloat<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadInt<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadLong<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadObject<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadRawString<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadSByte<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadShort<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadTrimmedString<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadUInt<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadULong<T>(string column, out T value) { return Read(column, out value); }
}
