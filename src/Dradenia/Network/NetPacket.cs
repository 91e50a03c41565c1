/*
 * Wraps NetMessage for code that builds a message from an id and a body: the constructor passes
 * both to the base, and the accessors return the base's header, buffer and size under several
 * names.
 */
namespace Dradenia.Network
{
	// A message as CountryWarPacketBuilder frames it.
	public class NetPacket : NetMessage
	{
		public NetPacket(ushort messageId, byte[] body) : base(messageId, body)
		{
		}

		public PacketHeader Header { get { return mPacketBuffer; } }
		public byte[] GetBytes() { return buffer; }
		public byte[] GetBuffer() { return buffer; }
		public ushort GetLength() { return size; }
		public ushort GetSize() { return size; }
		public ushort GetDataLength() { return size; }
		public void SetData(byte[] bytes, ushort size, ushort capacity) { InitMessagePtr(bytes, size, capacity); }
	}
}
