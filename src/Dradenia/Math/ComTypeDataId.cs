namespace Dradenia.Math
{
	// One slot of ValueSelfObfuscator's heap.
	public struct ComTypeDataId
	{
		public uint Count;
		public ushort Parent;
		public ushort ID;
		public ushort ValueTypeID;
		public byte Type;
	}
}
