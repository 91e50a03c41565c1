/*
 * Exposes the NetMessage fields mPacketBuffer, buffer and size under the names its framing code
 * reads, and hands SetBuffer on to InitMessagePtr; GetBuffer and GetData return the same array.
 */
namespace Dradenia.Network
{
	// A message as ClientPackets frames it.
	public class BasePacket : NetMessage
	{
		public PacketHeader Header { get { return mPacketBuffer; } }
		public byte[] GetBuffer() { return buffer; }
		public byte[] GetData() { return buffer; }
		public ushort GetBufferSize() { return size; }
		public ushort GetDataLength() { return size; }
		public void SetBuffer(byte[] bytes, ushort size, ushort capacity) { InitMessagePtr(bytes, size, capacity); }
	}
}
