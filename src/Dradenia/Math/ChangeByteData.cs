namespace Dradenia.Math
{
	// Another name that PacketHelper calls the packet cipher by.
	public static class ChangeByteData
	{
		public static void CPUAID(ref byte[] data, ushort length, uint key) { PacketCipher.Encrypt(ref data, length, key); }
	}
}
