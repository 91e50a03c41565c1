using System;
using System.Collections.Generic;

// A row of the chapter table (ChapterBasicTable).
public class ChapterBasic
{
	public uint ChapterID;
	public string ChapterName;
	public string ChapterRoute;
	public string ChapterStatus;
	public string ChapterType;
	public string OATE;
}
