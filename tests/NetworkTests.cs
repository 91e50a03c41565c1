/*
 * Checks the network layer: framing, encrypting and reading back block packets, refusing a wrong
 * key or a changed byte, writing messages and reading them back by id, and recording territory
 * updates in the game's definitions. Frame and Read are inverses: Frame makes the checksummed
 * message, block-encodes and encrypts it with a key, and Read undoes these steps in reverse order.
 * The codecs are static and shared, so FreshCodecs replaces both before packets go through them.
 */
using System.Text;
using Dradenia.Math;
using Dradenia.Network;
using Xunit;

public class NetworkTests
{
	static void FreshCodecs()
	{
		// Encoder and decoder are replaced together, so both start from the same empty state
		// before the first packet.
		AdaptiveHuffmanCodec.Decoder = new AdaptiveHuffmanCodec();
		AdaptiveHuffmanCodec.Encoder = new AdaptiveHuffmanCodec();
	}

	static NetPacket Frame(byte[] body, uint key)
	{
		// 20 is the message id that the tests check again after the read.
		NetPacket packet = new NetPacket(20, body);
		NetMessage message = packet;
		PacketHelper.RtpFBLogin_(ref message);
		CountryWarPacketBuilder.EncodeBlockPacket(ref packet);
		CountryWarPacketBuilder.EncryptBody(ref packet, key);
		return packet;
	}

	// Decrypts, decompresses and checks the checksum; a packet the code refuses gives false.
	static bool Read(NetPacket packet, uint key)
	{
		// Any exception from the decrypt or the decode counts as a refusal, as does a false
		// checksum result.
		try
		{
			CountryWarPacketBuilder.DecryptBody(ref packet, key);
			CountryWarPacketBuilder.DecodeBlockPacket(ref packet);
		}
		catch (System.Exception)
		{
			return false;
		}
		return PacketHelper.RgfFBLoginAckPacket(packet);
	}

	[Fact]
	public void FramedPacketReadsBackWithItsBodyLengthAndChecksum()
	{
		FreshCodecs();
		// Two packets go through the same codecs in turn, so the second also checks the codecs'
		// state after the first.
		foreach (string text in new[] { "the first block packet", "a second block packet, after the first" })
		{
			byte[] body = Encoding.ASCII.GetBytes(text);
			NetPacket packet = Frame(body, 0x1234u);
			// Bytes 2 and 3 of the framed packet hold its whole size, read as a ushort.
			Assert.Equal(packet.GetSize(), System.BitConverter.ToUInt16(packet.GetBytes(), 2));
			Assert.True(Read(packet, 0x1234u));
			// After the read the packet is a 10-byte header plus the body, and the body starts at
			// offset 10.
			Assert.Equal(10 + body.Length, packet.GetSize());
			Assert.Equal(20, packet.Header.MessageId);
			Assert.Equal(text, Encoding.ASCII.GetString(packet.GetBytes(), 10, body.Length));
		}
	}

	[Fact]
	public void WrongKeyOrChecksumIsRefused()
	{
		FreshCodecs();
		byte[] body = Encoding.ASCII.GetBytes("a packet sent with one key and read with another");
		// A packet framed with key 7 and read with key 8 is refused.
		Assert.False(Read(Frame(body, 7u), 8u));
		NetMessage plain = new NetMessage(20, body);
		PacketHelper.RtpFBLogin_(ref plain);
		// Flipping the lowest bit of byte 12, past the 10-byte header, makes the checksum fail.
		plain.GetPacketBuffer()[12] ^= 1;
		Assert.False(PacketHelper.RgfFBLoginAckPacket(plain));
	}

	/// <summary>
	/// Writes the message with its id and a three-byte payload, reads the id back first, builds a
	/// fresh message for it from the factory and reads the rest; the stream must then be at its
	/// end, so nothing is left unread.
	/// </summary>
	static Message WriteAndReadBack(Message message, int id, System.Func<uint, Message> factory)
	{
		message.id = id;
		message.payload.bytes = new byte[] { 9, 8, 7 };
		MessageStream written = new MessageStream();
		message.Write(written);
		MessageStream stream = new MessageStream(written.ToArray());
		int readId = 0;
		stream.Read(ref readId);
		Message read = factory((uint)readId);
		read.id = readId;
		read.Read(stream);
		Assert.Equal(message.GetType(), read.GetType());
		Assert.Equal(message.key, read.key);
		Assert.Equal(new byte[] { 9, 8, 7 }, read.payload.bytes);
		Assert.True(stream.AtEnd);
		return read;
	}

	[Fact]
	public void MessagesReadBackUnderBothIdSchemesAndRegisterUnderTheirKey()
	{
		SessionKey key = new SessionKey { first = 3, second = 4 };
		Message first = Message.CreateFromFirstScheme(137);
		first.key = key;
		Message readFirst = WriteAndReadBack(first, 137, Message.CreateFromFirstScheme);
		MessageRegistry registry = MessageRegistry.Instance();
		// Reading a message registers it under its key in the shared registry.
		Assert.Same(readFirst, registry.Find(key));

		Message second = Message.CreateFromSecondScheme(105);
		// Id 137 in the first scheme and 105 in the second give the same message type.
		Assert.Equal(first.GetType(), second.GetType());
		second.key = key;
		Message readSecond = WriteAndReadBack(second, 105, Message.CreateFromSecondScheme);
		// The second read replaces the first under the same key.
		Assert.Same(readSecond, registry.Find(key));
		// An id the first scheme does not know gives null.
		Assert.Null(Message.CreateFromFirstScheme(1));
	}

	static PktFramePayload1002Msg Frame20(ushort territory, int warType, int country)
	{
		MessageStream stream = new MessageStream();
		stream.Write(new PktmsgTerritoryZonePublicInfo { territoryId = territory, intWarType = warType, intCountryNeedToFight = country });
		return new PktFramePayload1002Msg(stream.ToArray());
	}

	[Fact]
	public void TerritoryUpdateIsRecordedAndASecondOneReplacesIt()
	{
		// The territory table is shared, so it is cleared before the first update.
		GameRoot.Defs().territories.Clear();
		PktFrameProcessor_UI_Territory first = new PktFrameProcessor_UI_Territory { mTerritoryID = 20 };
		first.領20更新了的Territory的資訊(Frame20(5, 1, 3));
		Assert.Same(first, GameRoot.Defs().FindTerritory(first.mPktmsgTerritoryZonePublicInfo));
		PktFrameProcessor_UI_Territory second = new PktFrameProcessor_UI_Territory { mTerritoryID = 20 };
		second.領20更新了的Territory的資訊(Frame20(5, 2, 4));
		// A second update for territory 5 replaces its entry instead of adding one.
		Assert.Single(GameRoot.Defs().territories);
		Assert.Same(second, GameRoot.Defs().territories[5]);
		Assert.Equal(4, GameRoot.Defs().territories[5].mPktmsgTerritoryZonePublicInfo.intCountryNeedToFight);

		// Without mTerritoryID set to 20, the processor leaves the frame unread and records
		// nothing.
		PktFrameProcessor_UI_Territory unset = new PktFrameProcessor_UI_Territory();
		PktFramePayload1002Msg frame = Frame20(6, 1, 1);
		unset.領20更新了的Territory的資訊(frame);
		Assert.False(frame.AtEnd);
		Assert.Single(GameRoot.Defs().territories);
	}
}
