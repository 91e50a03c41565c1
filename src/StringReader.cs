// Another name of the CSV table reader, with the names its loaders call.
public class StringReader : CsvTableReader
{
	/// <summary>
	/// Shares its name with System.IO.StringReader, so a file that imports System.IO must qualify
	/// one of them. The constructor just forwards source to CsvTableReader.
	/// </summary>
	public StringReader(string source) : base(source)
	{
	}

	/// <summary>
	/// GoNextLine, MoveNextLine and NextLine each call Next and advance one row.
	/// </summary>
	public void GoNextLine() { Next(); }
	/// <summary>
	/// IsEndOfData and IsEndOfStream both return End() and are interchangeable.
	/// </summary>
	public bool IsEndOfData() { return End(); }
	public bool IsEndOfStream() { return End(); }
	public void MoveNextLine() { Next(); }
	public void NextLine() { Next(); }
	public void ReadHeader() { Begin(); }
	/// <summary>
	/// ReadLine calls Begin, not Next, so unlike System.IO.StringReader.ReadLine it moves to no
	/// next line; it does exactly what ReadHeader and SkipHeader do.
	/// </summary>
	public void ReadLine() { Begin(); }
	public void SkipHeader() { Begin(); }
	/// <summary>
	/// All column getters forward to Read; names such as GetValueAsUInt8 or ReadFlag suggest a type
	/// or purpose, but T at the call site alone decides the conversion.
	/// </summary>
	public bool GetValue<T>(string column, out T value) { return Read(column, out value); }
	public bool GetValueAsInt32<T>(string column, out T value) { return Read(column, out value); }
	public bool GetValueAsSByte<T>(string column, out T value) { return Read(column, out value); }
	public bool GetValueAsString<T>(string column, out T value) { return Read(column, out value); }
	public bool GetValueAsUInt16<T>(string column, out T value) { return Read(column, out value); }
	public bool GetValueAsUInt32<T>(string column, out T value) { return Read(column, out value); }
	public bool GetValueAsUInt64<T>(string column, out T value) { return Read(column, out value); }
	public bool GetValueAsUInt8<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadField<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadFlag<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadIcon<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadKey<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadLink<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadName<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadNumber<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadOption<T>(string column, out T value) { return Read(column, out value); }
	public bool ReadText<T>(string column, out T value) { return Read(column, out value); }
}
