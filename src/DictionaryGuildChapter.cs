using System;
using System.Collections.Generic;

// A row of the guild chapter table (WordDirectory).
public class DictionaryGuildChapter
{
	public string Character;
	public string Explain;
	public uint Key;
	public uint MapName;
	public string Title;
	public string Value;
}
