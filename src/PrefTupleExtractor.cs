// Opens the tables its loaders read.
public class PrefTupleExtractor
{
	/// <summary>
	/// Each of the three methods returns a new FileProcessorIterator over source; they differ only
	/// in name.
	/// </summary>
	public FileProcessorIterator CreateIterator(string source) { return new FileProcessorIterator(source); }
	public FileProcessorIterator CreateIterator2(string source) { return new FileProcessorIterator(source); }
	public FileProcessorIterator CreateIterator3(string source) { return new FileProcessorIterator(source); }
}
