/*
 * Exposes NetMessage's header, buffer and size under the names its framing code reads; most
 * accessors return buffer or size as they are, and SetBuffer and Copy_HERE both call
 * InitMessagePtr.
 */
namespace Dradenia.Network
{
	// A message as Crypt_RC4 and PacketCodec frame it.
	public class Packet : NetMessage
	{
		public PacketHeader Header { get { return mPacketBuffer; } }
		public PacketHeader HEADER { get { return mPacketBuffer; } }
		public byte[] GetBuffer() { return buffer; }
		public byte[] GetHeaderBytes() { return buffer; }
		/// <summary>
		/// Total size less the ten header bytes that PacketHeader reads up to: size 26 gives 16,
		/// and as the ushort cast wraps, size 8 gives 65534.
		/// </summary>
		public ushort GetBodyLength() { return (ushort)(size - 10); }
		public ushort GetTotalLength() { return size; }
		public byte[] DATA() { return buffer; }
		public byte[] OPCODE_BYTE() { return buffer; }
		public ushort OPCODE() { return size; }
		public ushort LENGTH() { return size; }
		public ushort PACKET_SIZE() { return size; }
		public void SetBuffer(byte[] bytes, ushort size, ushort capacity) { InitMessagePtr(bytes, size, capacity); }
		public void Copy_HERE(byte[] bytes, ushort size, ushort capacity) { InitMessagePtr(bytes, size, capacity); }
	}
}
