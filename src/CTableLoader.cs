// Opens the tables its loaders read.
public class CTableLoader
{
	public CTable_CardMeta Load(string source) { return new CTable_CardMeta(source); }
}
