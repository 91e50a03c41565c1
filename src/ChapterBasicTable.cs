using System.Collections.Generic;
using P31;
public class ChapterBasicTable
{
	private UIAtlas atlas;
	public UIAtlas GetAtlas()
	{
		return this.atlas;
	}
	public void SetAtlas(UIAtlas newAtlas)
	{
		this.atlas = newAtlas;
	}
	/// <summary>
	/// Returns null rather than throwing when no chapter has this id.
	/// </summary>
	public ChapterBasic GetChapter(uint chapterId)
	{
		if (this.chapters.ContainsKey(chapterId))
		{
			return this.chapters[chapterId];
		}
		return null;
	}
	/// <summary>
	/// Keyed by each row's ChapterID; Load adds to it without clearing it first.
	/// </summary>
	public Dictionary<uint, ChapterBasic> chapters = new Dictionary<uint, ChapterBasic>();
	public ChapterBasicTable(string path)
	{
		this.Load(path);
	}
	public void Load(string path)
	{
		CSVStream cSVStream = new CSVStream();
		CSVLoader cSVLoader = cSVStream.Load(path);
		// The header is read first so the ReadValue calls below can find columns by name.
		cSVLoader.ReadHeader();
		while (!cSVLoader.IsEnd())
		{
			ChapterBasic chapterBasic = new ChapterBasic();
			cSVLoader.ReadValue("Honor_ChapterID", out chapterBasic.ChapterID);
			cSVLoader.ReadValue("Honor_ChapterType", out chapterBasic.ChapterType);
			cSVLoader.ReadValue("Honor_ChapterRoute", out chapterBasic.ChapterRoute);
			cSVLoader.ReadValue("Honor_OATE", out chapterBasic.OATE);
			cSVLoader.ReadValue("Honor_ChapterName", out chapterBasic.ChapterName);
			cSVLoader.ReadValue("Honor_ChapterStatus", out chapterBasic.ChapterStatus);
			// Dictionary.Add throws on a repeated ChapterID, so a duplicate id in the file, or
			// loading the same file twice, stops loading.
			this.chapters.Add(chapterBasic.ChapterID, chapterBasic);
			cSVLoader.NextLine();
		}
	}
}
