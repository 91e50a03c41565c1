/*
 * Builds one dictionary from a Resources text asset in the constructor and answers every later
 * lookup from it, with no reload. The many lookup methods and the indexer all funnel into GetText,
 * so any change to lookup behaviour belongs there. The constructor is the only writer of texts, so
 * a table built over a missing asset stays empty and echoes every key for its whole life. The
 * textTable and messageTable properties return this same instance.
 */
using System.Collections.Generic;
using UnityEngine;

// The game's text table: a key's text, read from a Resources text file of "key<TAB>text" lines.
// A key with no row gives the key itself.
public class TextTable
{
	/// <summary>
	/// Keyed by the text before the first tab, using the default ordinal, case-sensitive string
	/// comparer. So "Ok" and "OK" are separate keys, and spaces around a key are kept as part of
	/// it.
	/// </summary>
	Dictionary<string, string> texts = new Dictionary<string, string>();

	public TextTable(string resourceName)
	{
		// The as cast gives null when no TextAsset of that name can be loaded, and that case
		// reaches the warning below.
		TextAsset asset = Resources.Load(resourceName, typeof(TextAsset)) as TextAsset;
		// Returning here leaves texts empty but usable, so lookups still work and return their
		// keys instead of throwing.
		if (asset == null)
		{
			Logger.LogWarning("no text table " + resourceName);
			return;
		}
		// Splits on the newline character only, so lines from CRLF files keep a trailing carriage
		// return, which is handled below. A blank line or one with no tab, such as a final empty
		// line, is skipped.
		foreach (string line in asset.text.Split('\n'))
		{
			// Only the first tab divides key from text: a line of title, tab, A, tab, B gives key
			// "title" and a text of A, tab, B, keeping the second tab.
			int tab = line.IndexOf('\t');
			if (tab >= 0)
			{
				// The indexer overwrites, so a duplicated key keeps its last line's text instead
				// of throwing as Add would. The carriage return is trimmed before each backslash-n
				// pair is turned into a real newline. So a text part of Hi, backslash, n, There
				// and a carriage return becomes "Hi" and "There" on two lines.
				texts[line.Substring(0, tab)] = line.Substring(tab + 1).TrimEnd('\r').Replace("\\n", "\n");
			}
		}
	}

	/// <summary>
	/// Every other lookup in the class calls this. A missing key echoes back, so GetText("btn_ok")
	/// with no such row returns "btn_ok" and shows the raw key on screen rather than failing. A
	/// null key makes Dictionary.TryGetValue throw ArgumentNullException.
	/// </summary>
	public string GetText(string key)
	{
		string text;
		return texts.TryGetValue(key, out text) ? text : key;
	}

	// The other names that the scripts look a text up by.
	public string GetMessage(string key) { return GetText(key); }
	/// <summary>
	/// Every alias from here on returns GetText(key) unchanged, so names such as GetTextFormat or
	/// getFormatString format nothing, and ChangeKeyWord replaces nothing.
	/// </summary>
	public string GetString(string key) { return GetText(key); }
	public string GetStringParam(string key) { return GetText(key); }
	public string GetTextStr(string key) { return GetText(key); }
	public string GetInfo(string key) { return GetText(key); }
	public string getLocalizationText(string key) { return GetText(key); }
	public string GetMulLang(string key) { return GetText(key); }
	public string GetColorText(string key) { return GetText(key); }
	public string GetTextByKey(string key) { return GetText(key); }
	public string GetTextFormat(string key) { return GetText(key); }
	public string Lookup(string key) { return GetText(key); }
	/// <summary>
	/// Looks up each key in order and joins the results with no separator. With keys "a" and "b"
	/// and only "a" mapped to "Hi", the result is "Hib". An empty array gives an empty string, and
	/// a null array throws from Array.ConvertAll.
	/// </summary>
	public string GetTextConcat(string[] keys) { return string.Concat(System.Array.ConvertAll(keys, GetText)); }
	/// <summary>
	/// textTable and messageTable return this instance, so chained calls like
	/// table.textTable.GetText(k) reach the same dictionary.
	/// </summary>
	public TextTable textTable { get { return this; } }
	public TextTable messageTable { get { return this; } }
	public string GetWording(string key) { return GetText(key); }
	public string GetLine(string key) { return GetText(key); }
	public string GetLabel(string key) { return GetText(key); }
	public string GetHint(string key) { return GetText(key); }
	public string GetNotice(string key) { return GetText(key); }
	public string GetHeader(string key) { return GetText(key); }
	public string GetWarning(string key) { return GetText(key); }
	public string GetTitle(string key) { return GetText(key); }
	public string GetError(string key) { return GetText(key); }
	public string GetMsgStr(string key) { return GetText(key); }
	public string GetPopUpMsgStr(string key) { return GetText(key); }
	public string GetDialogMsgStr(string key) { return GetText(key); }
	public string GetErrorMsgStr(string key) { return GetText(key); }
	public string GetNoticeMsgStr(string key) { return GetText(key); }
	public string GetSystemMsgStr(string key) { return GetText(key); }
	public string GetWarningMsgStr(string key) { return GetText(key); }
	public string GetLocalization(string key) { return GetText(key); }
	public string GetPopupText(string key) { return GetText(key); }
	public string GetCaption(string key) { return GetText(key); }
	public string GetTooltip(string key) { return GetText(key); }
	public string GetLocalized(string key) { return GetText(key); }
	public string ChangeKeyWord(string key) { return GetText(key); }
	public string ChangeHeaderKeyWord(string key) { return GetText(key); }
	public string ChangeUnitKeyWord(string key) { return GetText(key); }
	public string ChangeRankKeyWord(string key) { return GetText(key); }
	public string Get(string key) { return GetText(key); }
	public string GetSystemText(string key) { return GetText(key); }
	public string GetButtonText(string key) { return GetText(key); }
	public string GetBuffText(string key) { return GetText(key); }
	public string GetErrorText(string key) { return GetText(key); }
	public string GetWord(string key) { return GetText(key); }
	public string GetPhrase(string key) { return GetText(key); }
	public string GetEntry(string key) { return GetText(key); }
	public string GetName(string key) { return GetText(key); }
	public string GetTip(string key) { return GetText(key); }
	public string GetDescText(string key) { return GetText(key); }
	public string GetFormat(string key) { return GetText(key); }
	public string Get_desc_by_id(string key) { return GetText(key); }
	public string GetOneString(string key) { return GetText(key); }
	public string getFormat(string key) { return GetText(key); }
	public string getXmlText(string key) { return GetText(key); }
	public string getPopupText(string key) { return GetText(key); }
	public string getTag(string key) { return GetText(key); }
	public string getDescription(string key) { return GetText(key); }
	public string getMessageWithFormName(string key) { return GetText(key); }
	public string getHeaderMessage(string key) { return GetText(key); }
	public string getButtonMessage(string key) { return GetText(key); }
	public string getShopMessage(string key) { return GetText(key); }
	public string getLabelMessage(string key) { return GetText(key); }
	public string getConfirmMessage(string key) { return GetText(key); }
	public string GetUIText(string key) { return GetText(key); }
	public string GetFormatText(string key) { return GetText(key); }
	public string Translate(string key) { return GetText(key); }
	/// <summary>
	/// The indexer lets a lookup be written as table[key] and behaves exactly like GetText, echoing
	/// missing keys.
	/// </summary>
	public string this[string key] { get { return GetText(key); } }
	public string GetTextFromClientTable(string key) { return GetText(key); }
	public string getTitle(string key) { return GetText(key); }
	public string getLabel(string key) { return GetText(key); }
	public string getRank(string key) { return GetText(key); }
	public string getGender(string key) { return GetText(key); }
	public string getJobName(string key) { return GetText(key); }
	public string getElementName(string key) { return GetText(key); }
	public string GetTypeText(string key) { return GetText(key); }
	public string GetHeaderText(string key) { return GetText(key); }
	public string GetAttributeText(string key) { return GetText(key); }
	public string GetConditionText(string key) { return GetText(key); }
	public string GetPositionText(string key) { return GetText(key); }
	public string GetLocalizedText(string key) { return GetText(key); }
	public string GetContent(string key) { return GetText(key); }
	public string GetLanguageString(string key) { return GetText(key); }
	public string GetMsg(string key) { return GetText(key); }
	public string GetFormatString(string key) { return GetText(key); }
	public string getMessage(string key) { return GetText(key); }
	public string GetTextA(string key) { return GetText(key); }
	public string GetTextB(string key) { return GetText(key); }
	public string GetTextC(string key) { return GetText(key); }
	public string GetTextD(string key) { return GetText(key); }
	public string GetTextE(string key) { return GetText(key); }
	public string GetTextF(string key) { return GetText(key); }
	public string GetTextG(string key) { return GetText(key); }
	public string GetTextH(string key) { return GetText(key); }
	public string LookupText(string key) { return GetText(key); }
	public string FindText(string key) { return GetText(key); }
	public string GetTextById(string key) { return GetText(key); }
	public string getText(string key) { return GetText(key); }
	public string getString(string key) { return GetText(key); }
	public string getStr(string key) { return GetText(key); }
	public string getFormatString(string key) { return GetText(key); }
	public string findStr(string key) { return GetText(key); }
	// The prediction popup's captions.
	public string getContentStr(string key) { return GetText(key); }
	/// <summary>
	/// These caption getters also return GetText(key) as is, with the key itself as the fallback.
	/// </summary>
	public string getTitleStr(string key) { return GetText(key); }
	public string getRenownStr(string key) { return GetText(key); }
	public string getDescStr(string key) { return GetText(key); }
	public string getButtonStr(string key) { return GetText(key); }
	public string getTipStr(string key) { return GetText(key); }
	public string getConfirmStr(string key) { return GetText(key); }
}
