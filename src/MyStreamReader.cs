// Another name of the CSV table reader, with the names its loaders call.
public class MyStreamReader : CsvTableReader
{
	/// <summary>
	/// Forwards source to the CsvTableReader constructor without adding state.
	/// </summary>
	public MyStreamReader(string source) : base(source)
	{
	}

	/// <summary>
	/// EndOfStream is a method here, not a property as on System.IO.StreamReader, so it must be
	/// called with parentheses.
	/// </summary>
	public bool EndOfStream() { return End(); }
	/// <summary>
	/// ReadHeading calls Begin and ReadNextLine calls Next; these are the only row-control aliases
	/// in this class.
	/// </summary>
	public void ReadHeading() { Begin(); }
	public void ReadNextLine() { Next(); }
	/// <summary>
	/// The method name fixes no type: T at the call site decides, and GetUIntList forwards to Read
	/// exactly as GetBool does.
	/// </summary>
	public bool GetBool<T>(string column, out T value) { return Read(column, out value); }
	public bool GetByte<T>(string column, out T value) { return Read(column, out value); }
	public bool GetDateTime<T>(string column, out T value) { return Read(column, out value); }
	public bool GetDouble<T>(string column, out T value) { return Read(column, out value); }
	public bool GetFloat<T>(string column, out T value) { return Read(column, out value); }
	public bool GetInt<T>(string column, out T value) { return Read(column, out value); }
	public bool GetLong<T>(string column, out T value) { return Read(column, out value); }
	public bool GetRawString<T>(string column, out T value) { return Read(column, out value); }
	public bool GetShort<T>(string column, out T value) { return Read(column, out value); }
	public bool GetUInt<T>(string column, out T value) { return Read(column, out value); }
	public bool GetUIntList<T>(string column, out T value) { return Read(column, out value); }
	public bool GetUShort<T>(string column, out T value) { return Read(column, out value); }
}
