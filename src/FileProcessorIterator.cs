// Another name of the text table reader, with the names its loaders call.
public class FileProcessorIterator : TextTableReader
{
	/// <summary>
	/// Passes source to TextTableReader unchanged.
	/// </summary>
	public FileProcessorIterator(string source) : base(source)
	{
	}

	/// <summary>
	/// HasReachedToEOF, IsAtEnd and IsFinished are all End.
	/// </summary>
	public bool HasReachedToEOF() { return End(); }
	/// <summary>
	/// Initialise runs Next, not Begin, so it steps forward like NextRecord and NextRow; only Open
	/// runs Begin.
	/// </summary>
	public void Initialise() { Next(); }
	public bool IsAtEnd() { return End(); }
	public bool IsFinished() { return End(); }
	public void NextRecord() { Next(); }
	public void NextRow() { Next(); }
	public void Open() { Begin(); }
	/// <summary>
	/// Every generic name from here down calls the same Read with column and the caller's T,
	/// whatever the name suggests, and returns Read's bool unchanged.
	/// </summary>
	public bool AcceptLiteral<T>(string column, out T value) { return Read(column, out value); }
	public bool AcquireToken<T>(string column, out T value) { return Read(column, out value); }
	public bool AcquireValue<T>(string column, out T value) { return Read(column, out value); }
	public bool CompareToString<T>(string column, out T value) { return Read(column, out value); }
	public bool CopyPasteTypesetter<T>(string column, out T value) { return Read(column, out value); }
	public bool GoToNextField<T>(string column, out T value) { return Read(column, out value); }
	public bool OverridePlusReference<T>(string column, out T value) { return Read(column, out value); }
	public bool OverrideValueBeforeToken<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadAttribute<T>(string column, out T value) { return Read(column, out value); }
	/// <summary>
	/// Unlike CsvReader.ReadHeader, which runs Begin, this ReadHeader reads one column like its
	/// neighbours.
	/// </summary>
	public bool ReadHeader<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadIdentifier<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadRemainder<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadSeparatedList<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadValueAfterToken<T>(string column, out T value) { return Read(column, out value); }
	public bool TranslateTextTag<T>(string column, out T value) { return Read(column, out value); }
}
