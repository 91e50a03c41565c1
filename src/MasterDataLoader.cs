// Opens the tables its loaders read.
public class MasterDataLoader
{
	public MasterDataReader Open(string source) { return new MasterDataReader(source); }
}
