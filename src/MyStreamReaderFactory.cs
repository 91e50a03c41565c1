// Opens the tables its loaders read.
public class MyStreamReaderFactory
{
	public MyStreamReader Open(string source) { return new MyStreamReader(source); }
}
