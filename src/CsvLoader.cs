// Opens the tables its loaders read.
public class CsvLoader
{
	public CsvReader Load(string source) { return new CsvReader(source); }
	public CsvReader LoadFile(string source) { return new CsvReader(source); }
	public CsvReader LoadText(string source) { return new CsvReader(source); }
}
