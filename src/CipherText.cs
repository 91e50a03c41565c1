// Another name of the text table reader, with the names its loaders call.
public class CipherText : TextTableReader
{
	/// <summary>
	/// Hands source to TextTableReader unchanged; whether it holds a path or the text itself is
	/// left to the base.
	/// </summary>
	public CipherText(string source) : base(source)
	{
	}

	/// <summary>
	/// Moves on through the base's Next; IsEndOfText and ResetToBegin below map straight to End and
	/// Begin.
	/// </summary>
	public void ContinueHeadSearch() { Next(); }
	public bool IsEndOfText() { return End(); }
	public void ResetToBegin() { Begin(); }
	/// <summary>
	/// The type in each of these names is not enforced: every one calls the same Read with the
	/// caller's T, so GetNextBoolBefore into an int variable reads an int, and each returns Read's
	/// bool as it is.
	/// </summary>
	public bool GetNextBoolBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextByteBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextCountBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextDoubleBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextFloatBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextIdListBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextIntBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextKeyBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextLongBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextSByteBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextShortBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextTextAfterTag<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextTextBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextUIntBefore<T>(string column, out T value) { return Read(column, out value); }
	public bool GetNextUShortBefore<T>(string column, out T value) { return Read(column, out value); }
}
