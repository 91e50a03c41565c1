namespace Dradenia.Math
{
	// Another name that PacketCodec calls the packet checksum by.
	public static class PacketChecksum
	{
		public static uint Compute(byte[] data, int start, int end) { return Dradenia.Network.CPUAID.Rand(data, start, end); }
		public static uint ComputeAlt(byte[] data, int start, int end) { return Dradenia.Network.CPUAID.Rand(data, start, end); }
	}
}
