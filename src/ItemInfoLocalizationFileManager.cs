// Opens the tables its loaders read.
public class ItemInfoLocalizationFileManager
{
	// Another name of the text table reader, with the names its loaders call.
	public class ItemInfoLocalizationRead : TextTableReader
	{
		/// <summary>
		/// Passes source straight to the TextTableReader constructor; this wrapper adds no state of
		/// its own.
		/// </summary>
		public ItemInfoLocalizationRead(string source) : base(source)
		{
		}

		/// <summary>
		/// AdvanceRow, ClearLocalizationInfo, MoveNext and NextRecord all call Next, so
		/// ClearLocalizationInfo moves to the next row like the others and empties nothing.
		/// </summary>
		public void AdvanceRow() { Next(); }
		public void BeginRead() { Begin(); }
		public void ClearLocalizationInfo() { Next(); }
		/// <summary>
		/// The four end checks all return End(), so end of file and end of table cannot be told
		/// apart through them.
		/// </summary>
		public bool IsEndOfFile() { return End(); }
		public bool IsEndOfTable() { return End(); }
		public bool IsReadFinished() { return End(); }
		public bool LoadLocalizationInfoFinish() { return End(); }
		/// <summary>
		/// LocalizationInfo, BeginRead and StartRead all call Begin; LocalizationInfo is a void
		/// method, not a getter.
		/// </summary>
		public void LocalizationInfo() { Begin(); }
		public void MoveNext() { Next(); }
		public void NextRecord() { Next(); }
		public void StartRead() { Begin(); }
		/// <summary>
		/// Each reader below forwards column and value to Read unchanged, so the conversion is
		/// fixed by T at the call site, not by the method name; ReadPrice&lt;string&gt; and
		/// ReadPrice&lt;int&gt; are both accepted, and the bool returned is Read's own.
		/// </summary>
		public bool GetLocalizationText<T>(string column, out T value) { return Read(column, out value); }
		public bool LocalizationInfo_GetInfo<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadCell<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadColumn<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadEntry<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadField<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadIndex<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadLimit<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadName<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadNumber<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadPrice<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadSprite<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadTitle<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadType<T>(string column, out T value) { return Read(column, out value); }
		public bool ReadValue<T>(string column, out T value) { return Read(column, out value); }
	}

	/// <summary>
	/// The four openers are identical: each call returns a new reader object over source, so no two
	/// callers share one instance.
	/// </summary>
	public ItemInfoLocalizationRead OpenAntibodyFile(string source) { return new ItemInfoLocalizationRead(source); }
	public ItemInfoLocalizationRead OpenCardFile(string source) { return new ItemInfoLocalizationRead(source); }
	public ItemInfoLocalizationRead OpenCardPackageFile(string source) { return new ItemInfoLocalizationRead(source); }
	public ItemInfoLocalizationRead OpenItemFile(string source) { return new ItemInfoLocalizationRead(source); }
}
