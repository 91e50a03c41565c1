/*
 * Holds one message row as plain public fields that its loader fills; most are text, with ID a
 * uint, Prefab a long, TextResults an int and two number lists.
 */
using System;
using System.Collections.Generic;

// A row of the message table (ExcelDataManager).
public class ExcelMessageData
{
	/// <summary>
	/// The string fields have no initializer and stay null until the loader sets them.
	/// </summary>
	public string Attact_Camp;
	public string Audio;
	public string Audio_Camp;
	public string Backgroup;
	public string Bg;
	public string ButtonBgName;
	public string Cancel_Background;
	/// <summary>
	/// Starts as an empty list, never null, so a row without tips can be walked with no check;
	/// Title_Bar below holds ushorts the same way.
	/// </summary>
	public List<uint> Cancel_Tips = new List<uint>();
	public string ChangeClassIdx;
	public string ChildPrompt;
	public string Color;
	public string Condition_String;
	public string Content_Hyperlink;
	public string Content_Menu;
	public string ErrorMsg;
	public string Expression;
	public string FlashingLight;
	public string HideIfEmpty;
	public string Hint_Color;
	public string Hyperlink;
	public uint ID;
	public string Image;
	public string Item_Re;
	public string LoadingText;
	public string MailPriority;
	public string Menu;
	public string Notch_Content;
	public string OnLocalize;
	public string Placeholder;
	public long Prefab;
	public string Prefab_Path;
	public string RTF_Text;
	public string Rare;
	public string Result_Title;
	public string Result_Title_Text;
	public string Seat;
	public string Show_Content;
	public string SpriteName;
	public string SubmitButtonText;
	public string Szie;
	public string Text;
	public string TextID;
	public int TextResults;
	public string Tips;
	public List<ushort> Title_Bar = new List<ushort>();
	public string TranslationKey;
	public string Type_name;
	public string Unit_Frame;
	public string Waring;
}
