// Another name of the XML table reader, with the names its loaders call.
public class XMLStreamReader : XmlTableReader
{
	/// <summary>
	/// Adds no state; the source goes unchanged to XmlTableReader, and XMLReader builds its names
	/// on top of these.
	/// </summary>
	public XMLStreamReader(string source) : base(source)
	{
	}

	/// <summary>
	/// Start1 to Start4 all call Begin, so any of them can be used in place of another.
	/// </summary>
	public void Start1() { Begin(); }
	public void Start2() { Begin(); }
	public void Start3() { Begin(); }
	public void Start4() { Begin(); }
	/// <summary>
	/// Read9 to Read19 each pass the column name to the inherited generic Read and return its
	/// result, with value holding what Read wrote.
	/// </summary>
	public bool Read10<T>(string column, out T value) { return Read(column, out value); }
	public bool Read11<T>(string column, out T value) { return Read(column, out value); }
	public bool Read12<T>(string column, out T value) { return Read(column, out value); }
	public bool Read13<T>(string column, out T value) { return Read(column, out value); }
	public bool Read14<T>(string column, out T value) { return Read(column, out value); }
	public bool Read15<T>(string column, out T value) { return Read(column, out value); }
	public bool Read16<T>(string column, out T value) { return Read(column, out value); }
	public bool Read17<T>(string column, out T value) { return Read(column, out value); }
	public bool Read18<T>(string column, out T value) { return Read(column, out value); }
	public bool Read19<T>(string column, out T value) { return Read(column, out value); }
	public bool Read9<T>(string column, out T value) { return Read(column, out value); }
}
