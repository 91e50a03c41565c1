// Another name of the text table reader, with the names its loaders call.
public class MasterDataReader : TextTableReader
{
	/// <summary>
	/// Hands source to the TextTableReader constructor and keeps no state of its own.
	/// </summary>
	public MasterDataReader(string source) : base(source)
	{
	}

	/// <summary>
	/// IsEnd is the only row-control alias here; this class adds no alias for Begin or Next.
	/// </summary>
	public bool IsEnd() { return End(); }
	/// <summary>
	/// Every getter forwards to Read unchanged, so the type in its name is never checked:
	/// GetBool&lt;int&gt;("x", out n) compiles and converts exactly as GetInt&lt;int&gt; would. T
	/// alone decides the conversion, and Read's bool is returned as is.
	/// </summary>
	public bool GetBool<T>(string column, out T value) { return Read(column, out value); }
	public bool GetByte<T>(string column, out T value) { return Read(column, out value); }
	public bool GetDateTime<T>(string column, out T value) { return Read(column, out value); }
	public bool GetDouble<T>(string column, out T value) { return Read(column, out value); }
	public bool GetFloat<T>(string column, out T value) { return Read(column, out value); }
	public bool GetInt<T>(string column, out T value) { return Read(column, out value); }
	public bool GetListText<T>(string column, out T value) { return Read(column, out value); }
	public bool GetLong<T>(string column, out T value) { return Read(column, out value); }
	public bool GetSByte<T>(string column, out T value) { return Read(column, out value); }
	public bool GetShort<T>(string column, out T value) { return Read(column, out value); }
	public bool GetString<T>(string column, out T value) { return Read(column, out value); }
	public bool GetText<T>(string column, out T value) { return Read(column, out value); }
	public bool GetUInt<T>(string column, out T value) { return Read(column, out value); }
	public bool GetULong<T>(string column, out T value) { return Read(column, out value); }
	public bool GetUShort<T>(string column, out T value) { return Read(column, out value); }
}
