// Opens the tables its loaders read.
public class TableLoader
{
	/// <summary>
	/// Open and Open1 to Open4 are identical: each returns a new TableReader over source, never a
	/// shared one.
	/// </summary>
	public TableReader Open(string source) { return new TableReader(source); }
	public TableReader Open1(string source) { return new TableReader(source); }
	public TableReader Open2(string source) { return new TableReader(source); }
	public TableReader Open3(string source) { return new TableReader(source); }
	public TableReader Open4(string source) { return new TableReader(source); }
}
