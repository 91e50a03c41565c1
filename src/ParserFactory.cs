// Opens the tables its loaders read.
public class ParserFactory
{
	public Parser CreateReader(string source) { return new Parser(source); }
	public Parser CreateReader2(string source) { return new Parser(source); }
	public Parser CreateReader3(string source) { return new Parser(source); }
}
