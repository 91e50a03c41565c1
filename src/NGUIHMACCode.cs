// Opens the tables its loaders read.
public class NGUIHMACCode
{
	/// <summary>
	/// All four return a new P31XmlData built from source; the method names make no difference to
	/// what is opened.
	/// </summary>
	public P31XmlData FindPinForUniqueColor(string source) { return new P31XmlData(source); }
	public P31XmlData FineToCwithXML(string source) { return new P31XmlData(source); }
	public P31XmlData OpenWithXML(string source) { return new P31XmlData(source); }
	public P31XmlData ToCwithXML(string source) { return new P31XmlData(source); }
}
