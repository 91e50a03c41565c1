// Opens the tables its loaders read.
public class CSVReaderFactory
{
	public EasyReader Create(string source) { return new EasyReader(source); }
}
