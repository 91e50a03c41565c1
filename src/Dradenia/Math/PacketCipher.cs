namespace Dradenia.Math
{
	// The keyed cipher of packet bodies: each byte is XORed with a stream that the key seeds, so the
	// same call with the same key undoes it.
	public static class PacketCipher
	{
		public static void Encrypt(ref byte[] data, ushort length, uint key)
		{
			uint state = key;
			for (int i = 0; i < length; i++)
			{
				state = state * 1103515245u + 12345u;
				data[i] ^= (byte)(state >> 16);
			}
		}

		// The other names that the framing classes call it by.
		public static void Decrypt(ref byte[] data, ushort length, uint key) { Encrypt(ref data, length, key); }
		public static void Scramble(ref byte[] data, ushort length, uint key) { Encrypt(ref data, length, key); }
		public static void Unscramble(ref byte[] data, ushort length, uint key) { Encrypt(ref data, length, key); }
		public static void EncryptBlock(ref byte[] data, ushort length, uint key) { Encrypt(ref data, length, key); }
		public static void DecryptBlock(ref byte[] data, ushort length, uint key) { Encrypt(ref data, length, key); }
		public static void EncryptShort(ref byte[] data, ushort length, uint key) { Encrypt(ref data, length, key); }
		public static void DecryptShort(ref byte[] data, ushort length, uint key) { Encrypt(ref data, length, key); }
	}
}
