// Opens the tables its loaders read.
public class TableParser
{
	/// <summary>
	/// All ten methods only construct a new TableReader from source, and Parse, Load and Read take
	/// no other step here. Any reading happens through the returned reader, and each call gives a
	/// separate instance.
	/// </summary>
	public TableReader Build(string source) { return new TableReader(source); }
	public TableReader Create(string source) { return new TableReader(source); }
	public TableReader Load(string source) { return new TableReader(source); }
	public TableReader LoadText(string source) { return new TableReader(source); }
	public TableReader Open(string source) { return new TableReader(source); }
	public TableReader OpenText(string source) { return new TableReader(source); }
	public TableReader Parse(string source) { return new TableReader(source); }
	public TableReader ParseText(string source) { return new TableReader(source); }
	public TableReader Read(string source) { return new TableReader(source); }
	public TableReader ReadTable(string source) { return new TableReader(source); }
}
