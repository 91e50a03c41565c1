using System.Collections.Generic;
using System.Xml;

// The game's XML tables: a root element holding one element a row, each holding
// <col name="column">value</col> elements.
public class XmlTableReader : TextTableReader
{
	public XmlTableReader(string source) : base(source)
	{
	}

	protected override void Parse(string text)
	{
		if (text.Trim().Length == 0)
		{
			return;
		}
		XmlDocument document = new XmlDocument();
		document.LoadXml(text);
		foreach (XmlNode rowNode in document.DocumentElement.ChildNodes)
		{
			if (rowNode.NodeType != XmlNodeType.Element)
			{
				continue;
			}
			Dictionary<string, string> r = new Dictionary<string, string>();
			foreach (XmlNode col in rowNode.ChildNodes)
			{
				if (col.NodeType == XmlNodeType.Element && col.Attributes["name"] != null)
				{
					r[col.Attributes["name"].Value] = col.InnerText;
				}
			}
			rows.Add(r);
		}
	}
}
