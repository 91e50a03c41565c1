// Opens the tables its loaders read.
public class CSVParser_DIYDataWithHeader_UTF8
{
	public CSVParser_UTF8_ByteReader Parsing_ByteReader(string source) { return new CSVParser_UTF8_ByteReader(source); }
}
