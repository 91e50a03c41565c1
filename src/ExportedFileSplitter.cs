// Opens the tables its loaders read.
public class ExportedFileSplitter
{
	public CipherText ProccessRTPFile(string source) { return new CipherText(source); }
}
