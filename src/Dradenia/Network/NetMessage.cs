using System;

namespace Dradenia.Network
{
	// A message as bytes: a 10-byte header ([0..1] its plain length, [2..3] its framed length,
	// [4..7] checksum, [8..9] message id) and the body behind it.
	public class NetMessage
	{
		protected byte[] buffer = new byte[0];
		protected ushort size;
		public PacketHeader mPacketBuffer;

		public NetMessage()
		{
			mPacketBuffer = new PacketHeader(this);
		}

		// A message with this id and body, its plain length written in its header.
		public NetMessage(ushort messageId, byte[] body) : this()
		{
			byte[] bytes = new byte[10 + body.Length];
			BitConverter.GetBytes((ushort)bytes.Length).CopyTo(bytes, 0);
			BitConverter.GetBytes(messageId).CopyTo(bytes, 8);
			body.CopyTo(bytes, 10);
			InitMessagePtr(bytes, (ushort)bytes.Length, (ushort)bytes.Length);
		}

		public byte[] GetPacketBuffer() { return buffer; }
		public byte[] GetRawBuffer() { return buffer; }
		public ushort GetPacketSize() { return size; }
		public ushort GetDataSize() { return size; }
		public ushort GetPacketLength() { return size; }

		// Takes the bytes as the message, the first size of them in use.
		public void InitMessagePtr(byte[] bytes, ushort size, ushort capacity)
		{
			buffer = bytes;
			this.size = size;
		}
	}
}
