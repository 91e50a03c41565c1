/*
 * Keeps a growable byte list with one read position: Write appends at the end and never moves the
 * position, while Read takes bytes from the position on, so reads must ask for the same types in
 * the same order the writes used. Numbers go through BitConverter in the machine's byte order.
 */
using System;
using System.Collections.Generic;

namespace Dradenia.Network
{
	// The byte stream that messages write themselves to and read themselves from.
	public class MessageStream
	{
		List<byte> bytes = new List<byte>();
		int position;

		public MessageStream()
		{
		}

		/// <summary>
		/// AddRange copies the bytes, so later changes to data don't reach the stream.
		/// </summary>
		public MessageStream(byte[] data)
		{
			bytes.AddRange(data);
		}

		public byte[] ToArray() { return bytes.ToArray(); }

		public bool AtEnd { get { return position >= bytes.Count; } }

		public void Write<T>(T value)
		{
			object v = value;
			if (v is int) { bytes.AddRange(BitConverter.GetBytes((int)v)); }
			else if (v is uint) { bytes.AddRange(BitConverter.GetBytes((uint)v)); }
			else if (v is ushort) { bytes.AddRange(BitConverter.GetBytes((ushort)v)); }
			else if (v is SessionKey) { SessionKey k = (SessionKey)v; Write(k.first); Write(k.second); }
			else if (v is Payload) { byte[] b = ((Payload)v).bytes; Write(b.Length); bytes.AddRange(b); }
			else if (v is PktmsgTerritoryZonePublicInfo) { PktmsgTerritoryZonePublicInfo t = (PktmsgTerritoryZonePublicInfo)v; Write(t.territoryId); Write(t.intWarType); Write(t.intCountryNeedToFight); }
			else { throw new ArgumentException("cannot write " + typeof(T)); }
		}

		public void Read<T>(ref T value)
		{
			object v;
			// Chooses the branch by the declared T, where Write goes by the runtime type, and
			// throws for any type not listed.
			if (typeof(T) == typeof(int)) { v = BitConverter.ToInt32(Take(4), 0); }
			else if (typeof(T) == typeof(uint)) { v = BitConverter.ToUInt32(Take(4), 0); }
			else if (typeof(T) == typeof(ushort)) { v = BitConverter.ToUInt16(Take(2), 0); }
			else if (typeof(T) == typeof(SessionKey)) { SessionKey k = new SessionKey(); Read(ref k.first); Read(ref k.second); v = k; }
			else if (typeof(T) == typeof(Payload)) { int n = 0; Read(ref n); v = new Payload { bytes = Take(n) }; }
			else if (typeof(T) == typeof(PktmsgTerritoryZonePublicInfo)) { PktmsgTerritoryZonePublicInfo t = new PktmsgTerritoryZonePublicInfo(); Read(ref t.territoryId); Read(ref t.intWarType); Read(ref t.intCountryNeedToFight); v = t; }
			else { throw new ArgumentException("cannot read " + typeof(T)); }
			value = (T)v;
		}

		byte[] Take(int count)
		{
			// With too few bytes left it throws before moving, so position stays where it was.
			if (position + count > bytes.Count)
			{
				throw new System.IO.EndOfStreamException();
			}
			byte[] taken = bytes.GetRange(position, count).ToArray();
			position += count;
			return taken;
		}
	}
}
