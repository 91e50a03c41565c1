namespace Dradenia.Network
{
	// The packet checksum: FNV-1a over the bytes from start up to end.
	public static class CPUAID
	{
		public static uint Rand(byte[] data, int start, int end)
		{
			uint hash = 2166136261u;
			for (int i = start; i < end; i++)
			{
				hash = (hash ^ data[i]) * 16777619u;
			}
			return hash;
		}

		// The other names that PacketHelper calls it by.
		public static uint RandEx(byte[] data, int start, int end) { return Rand(data, start, end); }
		public static uint RandAck(byte[] data, int start, int end) { return Rand(data, start, end); }
		public static uint RandAck_(byte[] data, int start, int end) { return Rand(data, start, end); }
	}
}
