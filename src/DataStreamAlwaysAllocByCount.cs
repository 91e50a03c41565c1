// Opens the tables its loaders read.
public class DataStreamAlwaysAllocByCount
{
	public TableReader OpenFile(string source) { return new TableReader(source); }
	public TableReader OpenTableFile(string source) { return new TableReader(source); }
}
