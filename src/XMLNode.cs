// Opens the tables its loaders read.
public class XMLNode
{
	/// <summary>
	/// Each method here only wraps the source in a new reader, so every call creates a separate
	/// reader object and no reader is shared between calls.
	/// </summary>
	public XMLReader CreateReader(string source) { return new XMLReader(source); }
	/// <summary>
	/// CreateReader1 to CreateReader15 differ only in name. They give a plain XMLStreamReader,
	/// which has the Start and numbered Read names but not the ...ByName names that XMLReader adds.
	/// </summary>
	public XMLStreamReader CreateReader1(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader10(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader11(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader12(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader13(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader14(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader15(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader2(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader3(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader4(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader5(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader6(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader7(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader8(string source) { return new XMLStreamReader(source); }
	public XMLStreamReader CreateReader9(string source) { return new XMLStreamReader(source); }
	/// <summary>
	/// InitReader and OpenReader, like CreateReader, give the XMLReader subclass, so the result
	/// answers to both sets of names.
	/// </summary>
	public XMLReader InitReader(string source) { return new XMLReader(source); }
	public XMLReader OpenReader(string source) { return new XMLReader(source); }
}
