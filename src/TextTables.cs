// The holders that the scripts reach the one text table through (Global.GMS_Dictionary.Messages,
// Global.Localization.Texts and .MsgTable).
public class TextTables
{
	public TextTable Messages, Texts, MsgTable;
	public TextTable GameString { get { return Texts; } }
	public string GetText(string key) { return Texts.GetText(key); }

	public TextTables(TextTable table)
	{
		Messages = Texts = MsgTable = table;
	}
}
