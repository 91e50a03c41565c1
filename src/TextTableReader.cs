/*
 * Turns a tab-separated table into a list of rows, each a dictionary from column name to cell, and
 * lets loaders walk those rows with a cursor. The constructor resolves the source to text and
 * parses it once. Loaders then call Begin, End and Next to move through the rows and Read to fetch
 * one cell of the current row, converted to the asked type. The many alias methods forward to
 * these same four calls.
 */
using System.Collections.Generic;
using UnityEngine;

// The game's text tables: tab-separated lines, the first line the column names, then one row a
// line. The source is a Resources text file's name, or the text itself. Reads go by column name
// in the current row.
public class TextTableReader
{
	protected List<Dictionary<string, string>> rows = new List<Dictionary<string, string>>();
	int row;

	public TextTableReader(string source)
	{
		Parse(Text(source));
	}

	// A name of a Resources text file gives its text; anything with a line break is the text itself.
	protected static string Text(string source)
	{
		// A null source, or one whose text starts with "<" after leading spaces, is also taken as
		// text; null becomes an empty string.
		if (source == null || source.Contains("\n") || source.TrimStart().StartsWith("<"))
		{
			return source ?? "";
		}
		TextAsset asset = Resources.Load(source, typeof(TextAsset)) as TextAsset;
		// A missing asset yields an empty string, which parses to a header line and no rows, so
		// End is true at once.
		if (asset == null)
		{
			Debug.LogWarning("no table " + source);
			return "";
		}
		return asset.text;
	}

	protected virtual void Parse(string text)
	{
		// Removing carriage returns lets files with CRLF line endings split the same way as LF
		// files.
		string[] lines = text.Replace("\r", "").Split('\n');
		string[] header = Split(lines[0]);
		for (int i = 1; i < lines.Length; i++)
		{
			// Blank lines are skipped, so a trailing newline adds no empty row.
			if (lines[i].Length == 0)
			{
				continue;
			}
			string[] cells = Split(lines[i]);
			Dictionary<string, string> r = new Dictionary<string, string>();
			// A row with fewer cells than the header lacks the later columns, so Read returns
			// false for them. Cells beyond the header are dropped.
			for (int c = 0; c < header.Length && c < cells.Length; c++)
			{
				// If two header names are the same, the later column overwrites the earlier one in
				// the row.
				r[Unescape(header[c])] = Unescape(cells[c]);
			}
			rows.Add(r);
		}
	}

	protected virtual string[] Split(string line)
	{
		return line.Split('\t');
	}

	static string Unescape(string s)
	{
		return s.Replace("\\n", "\n").Replace("\\t", "\t");
	}

	public void Begin()
	{
		row = 0;
	}

	public bool End()
	{
		return row >= rows.Count;
	}

	public bool Next()
	{
		// Next moves past the last row without a limit; since End tests >=, the reader stays at
		// its end.
		row++;
		return !End();
	}

	// The names that several of the readers' loaders call these by.
	public bool IsEnd() { return End(); }
	public bool IsEnd1() { return End(); }
	public bool IsEnd2() { return End(); }
	public bool IsEnd3() { return End(); }
	public bool IsEnd4() { return End(); }
	public bool IsEof() { return End(); }
	public void MoveNext() { Next(); }
	public void Next1() { Next(); }
	public void Next2() { Next(); }
	public void Next3() { Next(); }
	public void Next4() { Next(); }
	public void Next5() { Next(); }
	public void Next6() { Next(); }
	public void Next7() { Next(); }
	public void Next8() { Next(); }
	public void MoveFirst() { Begin(); }
	public void Rewind() { Begin(); }
	public void Start() { Begin(); }
	public bool GetString<T>(string column, out T value) { return Read(column, out value); }
	public bool Read1<T>(string column, out T value) { return Read(column, out value); }
	public bool Read2<T>(string column, out T value) { return Read(column, out value); }
	public bool Read3<T>(string column, out T value) { return Read(column, out value); }
	public bool Read4<T>(string column, out T value) { return Read(column, out value); }
	public bool Read5<T>(string column, out T value) { return Read(column, out value); }
	public bool Read6<T>(string column, out T value) { return Read(column, out value); }
	public bool Read7<T>(string column, out T value) { return Read(column, out value); }
	public bool Read8<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadByte<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadItem<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadString<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadUShort<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadValue<T>(string column, out T value) { return Read(column, out value); }

	// The cell of this column in the current row, as T; a column the row lacks gives default(T) and false.
	public bool Read<T>(string column, out T value)
	{
		string cell;
		// Reading after the end gives default(T) and false instead of indexing past the rows.
		if (End() || !rows[row].TryGetValue(column, out cell))
		{
			value = default(T);
			return false;
		}
		// A cell that cannot be converted, such as "abc" read as an int, throws from ChangeType
		// instead of returning false.
		value = (T)Convert(cell, typeof(T));
		return true;
	}

	// Lists are cells of values between semicolons.
	static object Convert(string cell, System.Type type)
	{
		System.Globalization.CultureInfo inv = System.Globalization.CultureInfo.InvariantCulture;
		if (type == typeof(string) || type == typeof(object)) return cell;
		// Only "1" or "true" in any case count as true; every other cell is false.
		if (type == typeof(bool)) return cell == "1" || cell.ToLower() == "true";
		if (type == typeof(System.DateTime)) return System.DateTime.Parse(cell, inv);
		if (type == typeof(char)) return cell.Length > 0 ? cell[0] : '\0';
		if (type == typeof(List<uint>)) return ConvertList<uint>(cell);
		if (type == typeof(List<ushort>)) return ConvertList<ushort>(cell);
		if (type == typeof(List<int>)) return ConvertList<int>(cell);
		if (type == typeof(List<string>)) return ConvertList<string>(cell);
		if (type == typeof(uint[])) return ConvertList<uint>(cell).ToArray();
		if (type == typeof(string[])) return ConvertList<string>(cell).ToArray();
		// An empty cell gives a new default instance, 0 for numbers. Otherwise the invariant
		// culture makes "1.5" parse the same on any device locale.
		return cell.Length == 0 ? System.Activator.CreateInstance(type) : System.Convert.ChangeType(cell, type, inv);
	}

	static List<T> ConvertList<T>(string cell)
	{
		List<T> list = new List<T>();
		// Empty entries are dropped, so "3;;5;" gives [3, 5] and an empty cell gives an empty
		// list.
		foreach (string item in cell.Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries))
		{
			list.Add((T)Convert(item, typeof(T)));
		}
		return list;
	}
}
