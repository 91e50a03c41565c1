/*
 * Gives the packet cipher four more names, each forwarding data, length and key to
 * PacketCipher.Encrypt unchanged.
 */
namespace Dradenia.Network
{
	// The names that Crypt_RC4 calls the packet cipher by.
	public static class MD5_MANAGER
	{
		/// <summary>
		/// data goes by ref, so the caller's variable may come back holding another array.
		/// </summary>
		public static void CS_MD5_ENCODER(ref byte[] data, ushort length, uint key) { Dradenia.Math.PacketCipher.Encrypt(ref data, length, key); }
		public static void CS_MD5_DECODER(ref byte[] data, ushort length, uint key) { Dradenia.Math.PacketCipher.Encrypt(ref data, length, key); }
		public static void CS_MD5_ATTACK_ENCODER(ref byte[] data, ushort length, uint key) { Dradenia.Math.PacketCipher.Encrypt(ref data, length, key); }
		public static void CS_MD5_REMOTE_ENCODER(ref byte[] data, ushort length, uint key) { Dradenia.Math.PacketCipher.Encrypt(ref data, length, key); }
	}
}
