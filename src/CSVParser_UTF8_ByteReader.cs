// Another name of the CSV table reader, with the names its loaders call.
public class CSVParser_UTF8_ByteReader : CsvTableReader
{
	public CSVParser_UTF8_ByteReader(string source) : base(source)
	{
	}

	public bool IsEnd() { return End(); }
	public void ReadToNextLine() { Next(); }
	public void SetByteReader() { Begin(); }
	public bool ReadNextField<T>(string column, out T value) { return Read(column, out value); }
}
