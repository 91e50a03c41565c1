namespace Dradenia.Network
{
	// Reads a little-endian uint at an offset, inside the first size bytes.
	public static class ByteConverter
	{
		public static uint ReadLittleEndian(byte[] data, int offset, int size)
		{
			return offset + 4 <= size ? System.BitConverter.ToUInt32(data, offset) : 0u;
		}

		public static uint ToUInt32(byte[] data, int offset, int size) { return ReadLittleEndian(data, offset, size); }
	}
}
