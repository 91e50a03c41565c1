using System;
using System.Collections.Generic;

// A row of the commission chapter table (CommissionChapterTable).
public class CommissionChapterData
{
	public string Description;
	public DateTime EndDay;
	public uint Id;
	public string Name;
	public DateTime StartDay;
}
