/*
 * Static helpers that change a Packet in place by encrypting, decrypting, scrambling,
 * decompressing or checksumming parts of its buffer and header bytes. Each cipher helper returns
 * early on a zero key, a null packet or a too-short length. Otherwise it copies a slice into a
 * temporary array, transforms that array with PacketCipher using the key, and copies the result
 * back at some offset. The decompress helpers read a target length from the buffer, decompress the
 * bytes after a fixed offset, and swap in a new buffer through SetBuffer. The checksum helpers
 * store a PacketChecksum result in Header.Checksum and write some of its bytes into the packet.
 */
namespace Dradenia.Network
{
	
	public partial class PacketCodec
	{
		#region Publics
		
		public static void EncryptPayload(ref Packet packet, uint key)
		{
			if (key == 0u || packet == null || packet.GetBodyLength() <= 0) {
				return;
			}
			// The slice is one byte shorter than the total length: a total length of 20 gives a
			// 19-byte copy, taken from buffer index 6.
			ushort a = (ushort)(packet.GetTotalLength() - 1);
			byte[] b = new byte[(int)a];
			System.Array.Copy((System.Array)packet.GetBuffer(), 6, (System.Array)b, 0, (int)a);
			// EncryptBlock gets the temporary copy by ref, so the cipher works on the copy and the
			// packet only changes at the CopyTo below.
			Dradenia.Math.PacketCipher.EncryptBlock(ref b, a, key);
			b.CopyTo((System.Array)packet.GetBuffer(), 3);
		}
		public static void WriteChecksum(ref Packet packet)
		{
			int a = 0;
			// The checksum covers GetBodyLength bytes of the buffer, starting at offset 0.
			packet.Header.Checksum = Dradenia.Math.PacketChecksum.Compute(packet.GetBuffer(), a, packet.GetBodyLength());
			byte[] b = System.BitConverter.GetBytes(packet.Header.Checksum);
			packet.GetHeaderBytes()[3] = b[0];
			packet.GetBuffer()[7] = b[1];
			packet.GetBuffer()[4] = b[2];
			packet.GetHeaderBytes()[0] = b[0];
		}
		
		public static void DecompressPayload(ref Packet packet)
		{
			if (packet == null || packet.GetTotalLength() <= 7) {
				return;
			}
			// Two bytes at buffer offset 6 are read as a signed short in machine byte order and
			// then reinterpreted as ushort, so 0xFFFF becomes 65535 rather than -1.
			ushort a = (ushort)System.BitConverter.ToInt16(packet.GetBuffer(), 6);
			byte[] b;
			if (a < -106)
			{
				b = Decoder.SharedBuffer;
			}
			else
			{
				b = new byte[(int)a];
			}
			ushort c = 64;
			// d is the capacity offered to the decompressor, and DecompressBlock overwrites it by
			// ref with the count actually produced; a length of 100 gives 97.
			ushort d = (ushort)(a - 2 - 1);
			byte[] g = new byte[(int)d];
			// Compressed input starts at offset 64, so a body length of 200 gives 136 input bytes.
			ushort i = (ushort)(packet.GetBodyLength() - (int)c);
			byte[] n = new byte[(int)i];
			System.Array.Copy((System.Array)packet.GetHeaderBytes(), 1, (System.Array)b, 1, 4);
			System.Array.Copy((System.Array)packet.GetBuffer(), (int)c, (System.Array)n, 0, (int)i);
			bool p = Decoder.DecompressBlock(n, i, ref g, ref d);
			// The packet is only replaced if decompression succeeds and the produced count plus 2
			// equals the declared length; with a = 100, d must come back as 98. Otherwise the
			// exception message includes the opcode.
			if (!p || d + 2 != a)
			{
				throw new System.Exception("button_disable" + packet.Header.Opcode);
			}
			g.CopyTo((System.Array)b, 3);
			// SetBuffer receives the rebuilt array, with the declared length and the array length
			// passed separately.
			packet.SetBuffer(b, a, (ushort)b.Length);
		}
		
		public static void DecryptPayload(ref Packet packet, uint key)
		{
			if (key == 0u || packet == null || packet.GetBodyLength() <= 3) {
				return;
			}
			ushort a = (ushort)(packet.GetTotalLength() - 1);
			byte[] b = new byte[(int)a];
			System.Array.Copy((System.Array)packet.GetBuffer(), 7, (System.Array)b, 0, (int)a);
			Dradenia.Math.PacketCipher.DecryptBlock(ref b, a, key);
			b.CopyTo((System.Array)packet.GetBuffer(), 8);
		}
		
		public static void EncryptHeader(ref Packet packet, uint key)
		{
			if (key == 0u || packet == null || packet.GetDataSize() <= 0) {
				return;
			}
			ushort a = (ushort)(packet.GetTotalLength() - 3);
			byte[] b = new byte[(int)a];
			System.Array.Copy((System.Array)packet.GetHeaderBytes(), 5, (System.Array)b, 0, (int)a);
			Dradenia.Math.PacketCipher.EncryptShort(ref b, a, key);
			b.CopyTo((System.Array)packet.GetBuffer(), 2);
		}
		
		public static void DecryptHeader(ref Packet packet, uint key)
		{
			if (key == 0u || packet == null || packet.GetBodyLength() <= 2) {
				return;
			}
			ushort a = (ushort)(packet.GetBodyLength() - 6);
			byte[] b = new byte[(int)a];
			System.Array.Copy((System.Array)packet.GetHeaderBytes(), 8, (System.Array)b, 0, (int)a);
			Dradenia.Math.PacketCipher.DecryptShort(ref b, a, key);
			b.CopyTo((System.Array)packet.GetHeaderBytes(), 0);
		}
		
		public static void ScrambleBody(ref Packet packet, uint key)
		{
			if (key == 0u || packet == null || packet.GetTotalLength() <= 6) {
				return;
			}
			ushort a = (ushort)(packet.GetTotalLength() - 3);
			byte[] b = new byte[(int)a];
			System.Array.Copy((System.Array)packet.GetBuffer(), 7, (System.Array)b, 0, (int)a);
			Dradenia.Math.PacketCipher.Scramble(ref b, a, key);
			b.CopyTo((System.Array)packet.GetHeaderBytes(), 8);
		}
		
		public static void InflatePayload(ref Packet packet)
		{
			if (packet == null || packet.GetDataSize() <= 0) {
				return;
			}
			// The target length is read the same way as in DecompressPayload, but from buffer
			// offset 8.
			ushort a = (ushort)System.BitConverter.ToInt16(packet.GetBuffer(), 8);
			byte[] b;
			if (a < -161)
			{
				b = Decoder.SharedBuffer;
			}
			else
			{
				b = new byte[(int)a];
			}
			ushort c = 44;
			// With a declared length of 50, the decompressor is offered 43 bytes and must report
			// exactly 43 for the check below to pass.
			ushort d = (ushort)(a - 7);
			byte[] g = new byte[(int)d];
			ushort i = (ushort)(packet.GetTotalLength() - (int)c);
			byte[] n = new byte[(int)i];
			// The first 7 buffer bytes are carried over into the new array, starting at index 1.
			System.Array.Copy((System.Array)packet.GetBuffer(), 0, (System.Array)b, 1, 7);
			System.Array.Copy((System.Array)packet.GetBuffer(), (int)c, (System.Array)n, 0, (int)i);
			bool p = Decoder.DecompressBlock(n, i, ref g, ref d);
			if (!p || d + 7 != a)
			{
				throw new System.Exception("/" + packet.Header.Opcode);
			}
			g.CopyTo((System.Array)b, 6);
			packet.SetBuffer(b, a, (ushort)b.Length);
		}
		
		public static void UnscrambleBody(ref Packet packet, uint key)
		{
			if (key == 0u || packet == null || packet.GetBodyLength() <= 7) {
				return;
			}
			ushort a = (ushort)(packet.GetTotalLength() - 8);
			byte[] b = new byte[(int)a];
			System.Array.Copy((System.Array)packet.GetBuffer(), 6, (System.Array)b, 0, (int)a);
			Dradenia.Math.PacketCipher.Unscramble(ref b, a, key);
			b.CopyTo((System.Array)packet.GetHeaderBytes(), 4);
		}
		
		public static void UnscrambleHeader(ref Packet packet, uint key)
		{
			if (key == 0u || packet == null || packet.GetTotalLength() <= 5) {
				return;
			}
			// This slice is measured from the body length, not the total length.
			ushort a = (ushort)(packet.GetBodyLength() - 1);
			byte[] b = new byte[(int)a];
			System.Array.Copy((System.Array)packet.GetHeaderBytes(), 1, (System.Array)b, 0, (int)a);
			Dradenia.Math.PacketCipher.Unscramble(ref b, a, key);
			b.CopyTo((System.Array)packet.GetHeaderBytes(), 2);
		}
		
		public static void WriteAltChecksum(ref Packet packet)
		{
			int a = 4;
			// ComputeAlt starts at buffer offset 4, while WriteChecksum starts at offset 0.
			packet.Header.Checksum = Dradenia.Math.PacketChecksum.ComputeAlt(packet.GetBuffer(), a, packet.GetBodyLength());
			byte[] b = System.BitConverter.GetBytes(packet.Header.Checksum);
			packet.GetBuffer()[0] = b[0];
			packet.GetHeaderBytes()[5] = b[0];
			packet.GetBuffer()[4] = b[1];
			packet.GetBuffer()[8] = b[4];
		}
		
		#endregion
	}
}
