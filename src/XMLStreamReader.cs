// Another name of the XML table reader, with the names its loaders call.
public class XMLStreamReader : XmlTableReader
{
	public XMLStreamReader(string source) : base(source)
	{
	}

	public bool IsEnd() { return End(); }
	public bool IsEnd1() { return End(); }
	public bool IsEnd2() { return End(); }
	public bool IsEnd3() { return End(); }
	public bool IsEnd4() { return End(); }
	public void Next1() { Next(); }
	public void Next2() { Next(); }
	public void Next3() { Next(); }
	public void Next4() { Next(); }
	public void Next5() { Next(); }
	public void Next6() { Next(); }
	public void Next7() { Next(); }
	public void Next8() { Next(); }
	public void Start() { Begin(); }
	public void Start1() { Begin(); }
	public void Start2() { Begin(); }
	public void Start3() { Begin(); }
	public void Start4() { Begin(); }
	public bool Read1<T>(string column, out T value) { return Read(column, out value); }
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
	public bool Read2<T>(string column, out T value) { return Read(column, out value); }
	public bool Read3<T>(string column, out T value) { return Read(column, out value); }
	public bool Read4<T>(string column, out T value) { return Read(column, out value); }
	public bool Read5<T>(string column, out T value) { return Read(column, out value); }
	public bool Read6<T>(string column, out T value) { return Read(column, out value); }
	public bool Read7<T>(string column, out T value) { return Read(column, out value); }
	public bool Read8<T>(string column, out T value) { return Read(column, out value); }
	public bool Read9<T>(string column, out T value) { return Read(column, out value); }
}
