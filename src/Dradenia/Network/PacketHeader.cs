/*
 * Reads and writes a message's header straight in the array that GetPacketBuffer returns, keeping
 * no copy, so a change shows at once in that message; msg_Type is four bytes from offset 4,
 * MessageId two from offset 8.
 */
using System;

namespace Dradenia.Network
{
	// The header fields of a message, under the names the framing classes read them by.
	public class PacketHeader
	{
		NetMessage message;
		public string mOperStr = "";

		public PacketHeader(NetMessage message)
		{
			this.message = message;
		}

		public uint msg_Type
		{
			get { return BitConverter.ToUInt32(message.GetPacketBuffer(), 4); }
			set { BitConverter.GetBytes(value).CopyTo(message.GetPacketBuffer(), 4); }
		}

		public ushort MessageId
		{
			get { return BitConverter.ToUInt16(message.GetPacketBuffer(), 8); }
			set { BitConverter.GetBytes(value).CopyTo(message.GetPacketBuffer(), 8); }
		}

		public uint Checksum { get { return msg_Type; } set { msg_Type = value; } }
		public uint KEY { get { return msg_Type; } set { msg_Type = value; } }
		/// <summary>
		/// Widens the ushort message id to a uint.
		/// </summary>
		public uint Id { get { return MessageId; } }
		public ushort Opcode { get { return MessageId; } }
		public string Name { get { return mOperStr; } }
		public string NAME { get { return mOperStr; } }
	}
}
