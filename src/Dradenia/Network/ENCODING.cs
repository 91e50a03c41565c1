namespace Dradenia.Network
{
	// Another name that Crypt_RC4 calls the packet checksum by.
	public static class ENCODING
	{
		public static uint Encode(byte[] data, int start, int end) { return CPUAID.Rand(data, start, end); }
	}
}
