// Opens the tables its loaders read.
public class TableReaderFactory
{
	/// <summary>
	/// OpenReader1 to OpenReader14 are identical, and each builds a new TableReader from source.
	/// The number chooses nothing, so two calls with the same source give two separate readers. A
	/// change to how readers are opened must be made in all fourteen or in TableReader itself.
	/// </summary>
	public TableReader OpenReader1(string source) { return new TableReader(source); }
	public TableReader OpenReader10(string source) { return new TableReader(source); }
	public TableReader OpenReader11(string source) { return new TableReader(source); }
	public TableReader OpenReader12(string source) { return new TableReader(source); }
	public TableReader OpenReader13(string source) { return new TableReader(source); }
	public TableReader OpenReader14(string source) { return new TableReader(source); }
	public TableReader OpenReader2(string source) { return new TableReader(source); }
	public TableReader OpenReader3(string source) { return new TableReader(source); }
	public TableReader OpenReader4(string source) { return new TableReader(source); }
	public TableReader OpenReader5(string source) { return new TableReader(source); }
	public TableReader OpenReader6(string source) { return new TableReader(source); }
	public TableReader OpenReader7(string source) { return new TableReader(source); }
	public TableReader OpenReader8(string source) { return new TableReader(source); }
	public TableReader OpenReader9(string source) { return new TableReader(source); }
}
