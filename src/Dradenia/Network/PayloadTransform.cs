/*
 * Gives Dradenia.Math.PacketCipher.Encrypt four more names; each passes data, length and key
 * through unchanged, so all four act alike whatever their names say.
 */
namespace Dradenia.Network
{
	// The names that ClientPackets calls the packet cipher by.
	public static class PayloadTransform
	{
		/// <summary>
		/// data is passed by ref, so Encrypt may hand the caller a different array as well as
		/// change its bytes.
		/// </summary>
		public static void TransformWithIdentifierOnPayload1(ref byte[] data, ushort length, uint key) { Dradenia.Math.PacketCipher.Encrypt(ref data, length, key); }
		public static void TransformWithIdentifierOnPayload2(ref byte[] data, ushort length, uint key) { Dradenia.Math.PacketCipher.Encrypt(ref data, length, key); }
		public static void TransformWithIdentifierOnPayload_Stance(ref byte[] data, ushort length, uint key) { Dradenia.Math.PacketCipher.Encrypt(ref data, length, key); }
		public static void TransformWithIdentifierOnPayload_MissionCoop_InviteMessage(ref byte[] data, ushort length, uint key) { Dradenia.Math.PacketCipher.Encrypt(ref data, length, key); }
	}
}
