// Opens the tables its loaders read.
public class CSVStream
{
	public CSVLoader Load(string source) { return new CSVLoader(source); }
}
// Another name of the CSV table reader, with the names its loaders call.
public class CSVLoader : CsvTableReader
{
	public CSVLoader(string source) : base(source)
	{
	}

	public bool IsEnd() { return End(); }
	public void NextLine() { Next(); }
	public void ReadHeader() { Begin(); }
	public bool ReadValue<T>(string column, out T value) { return Read(column, out value); }
}
