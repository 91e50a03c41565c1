// Another name of the XML table reader, with the names its loaders call.
public class XMLReader : XMLStreamReader
{
	/// <summary>
	/// Adds no state: the source goes unchanged to the base, and every method below only renames an
	/// inherited call.
	/// </summary>
	public XMLReader(string source) : base(source)
	{
	}

	/// <summary>
	/// BeginRead and IsEOF call Begin and End. NextElement and NextNode both call Next, so either
	/// one moves the reader on in the same way.
	/// </summary>
	public void BeginRead() { Begin(); }
	public bool IsEOF() { return End(); }
	public void NextElement() { Next(); }
	public void NextNode() { Next(); }
	/// <summary>
	/// All the ...ByName methods forward to the one generic Read, so the word in the name changes
	/// nothing: each returns Read's success flag and leaves in value what Read wrote.
	/// </summary>
	public bool ReadAttributeByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadContentByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadDataByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadElementByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadEntryByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadFieldByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadItemByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadKeyByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadNodeByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadStringByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadTagByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadTextByName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadValueByName<T>(string column, out T value) { return Read(column, out value); }
}
