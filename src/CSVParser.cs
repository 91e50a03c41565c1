// Opens the tables its loaders read.
public class CSVParser
{
	/// <summary>
	/// All three wrap the source text itself, not a path, in a new StringReader, and they behave
	/// the same.
	/// </summary>
	public StringReader InitTemporaryData(string source) { return new StringReader(source); }
	public StringReader LoadTemporaryData(string source) { return new StringReader(source); }
	public StringReader OpenTemporaryData(string source) { return new StringReader(source); }
}
