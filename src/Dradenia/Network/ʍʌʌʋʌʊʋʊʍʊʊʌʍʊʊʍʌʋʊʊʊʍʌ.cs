using System;
using System.Collections.Generic;

namespace Dradenia.Network
{
	// The byte stream that messages write themselves to and read themselves from.
	public class ʍʌʌʋʌʊʋʊʍʊʊʌʍʊʊʍʌʋʊʊʊʍʌ
	{
		List<byte> bytes = new List<byte>();
		int position;

		public ʍʌʌʋʌʊʋʊʍʊʊʌʍʊʊʍʌʋʊʊʊʍʌ()
		{
		}

		public ʍʌʌʋʌʊʋʊʍʊʊʌʍʊʊʍʌʋʊʊʊʍʌ(byte[] data)
		{
			bytes.AddRange(data);
		}

		public byte[] ToArray() { return bytes.ToArray(); }

		public bool AtEnd { get { return position >= bytes.Count; } }

		public void ʍʋʌʌʍʌʊʍʊʊʍʌʍʊʊʊʋʊʍʋʍʌʌ<T>(T value)
		{
			object v = value;
			if (v is int) { bytes.AddRange(BitConverter.GetBytes((int)v)); }
			else if (v is uint) { bytes.AddRange(BitConverter.GetBytes((uint)v)); }
			else if (v is ushort) { bytes.AddRange(BitConverter.GetBytes((ushort)v)); }
			else if (v is ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ) { ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ k = (ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ)v; ʍʋʌʌʍʌʊʍʊʊʍʌʍʊʊʊʋʊʍʋʍʌʌ(k.ʋʊʍʊʊʌʌʊʍʋʍʌʌʋʌʊʍʋʍʊʋʍʊ); ʍʋʌʌʍʌʊʍʊʊʍʌʍʊʊʊʋʊʍʋʍʌʌ(k.ʍʋʋʋʋʊʊʋʌʋʊʊʌʊʍʊʋʋʋʊʍʋʊ); }
			else if (v is ʍʍʌʊʊʋʍʊʊʊʌʊʊʍʋʍʍʊʊʊʌʍʋ) { byte[] b = ((ʍʍʌʊʊʋʍʊʊʊʌʊʊʍʋʍʍʊʊʊʌʍʋ)v).bytes; ʍʋʌʌʍʌʊʍʊʊʍʌʍʊʊʊʋʊʍʋʍʌʌ(b.Length); bytes.AddRange(b); }
			else if (v is PktmsgTerritoryZonePublicInfo) { PktmsgTerritoryZonePublicInfo t = (PktmsgTerritoryZonePublicInfo)v; ʍʋʌʌʍʌʊʍʊʊʍʌʍʊʊʊʋʊʍʋʍʌʌ(t.territoryId); ʍʋʌʌʍʌʊʍʊʊʍʌʍʊʊʊʋʊʍʋʍʌʌ(t.intWarType); ʍʋʌʌʍʌʊʍʊʊʍʌʍʊʊʊʋʊʍʋʍʌʌ(t.intCountryNeedToFight); }
			else { throw new ArgumentException("cannot write " + typeof(T)); }
		}

		public void ʌʊʋʌʍʊʊʋʍʍʊʌʋʍʊʍʊʊʋʌʊʋʋ<T>(ref T value)
		{
			object v;
			if (typeof(T) == typeof(int)) { v = BitConverter.ToInt32(Take(4), 0); }
			else if (typeof(T) == typeof(uint)) { v = BitConverter.ToUInt32(Take(4), 0); }
			else if (typeof(T) == typeof(ushort)) { v = BitConverter.ToUInt16(Take(2), 0); }
			else if (typeof(T) == typeof(ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ)) { ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ k = new ʍʋʌʍʊʋʊʍʌʋʊʊʋʍʌʌʊʊʍʌʊʋʋ(); ʌʊʋʌʍʊʊʋʍʍʊʌʋʍʊʍʊʊʋʌʊʋʋ(ref k.ʋʊʍʊʊʌʌʊʍʋʍʌʌʋʌʊʍʋʍʊʋʍʊ); ʌʊʋʌʍʊʊʋʍʍʊʌʋʍʊʍʊʊʋʌʊʋʋ(ref k.ʍʋʋʋʋʊʊʋʌʋʊʊʌʊʍʊʋʋʋʊʍʋʊ); v = k; }
			else if (typeof(T) == typeof(ʍʍʌʊʊʋʍʊʊʊʌʊʊʍʋʍʍʊʊʊʌʍʋ)) { int n = 0; ʌʊʋʌʍʊʊʋʍʍʊʌʋʍʊʍʊʊʋʌʊʋʋ(ref n); v = new ʍʍʌʊʊʋʍʊʊʊʌʊʊʍʋʍʍʊʊʊʌʍʋ { bytes = Take(n) }; }
			else if (typeof(T) == typeof(PktmsgTerritoryZonePublicInfo)) { PktmsgTerritoryZonePublicInfo t = new PktmsgTerritoryZonePublicInfo(); ʌʊʋʌʍʊʊʋʍʍʊʌʋʍʊʍʊʊʋʌʊʋʋ(ref t.territoryId); ʌʊʋʌʍʊʊʋʍʍʊʌʋʍʊʍʊʊʋʌʊʋʋ(ref t.intWarType); ʌʊʋʌʍʊʊʋʍʍʊʌʋʍʊʍʊʊʋʌʊʋʋ(ref t.intCountryNeedToFight); v = t; }
			else { throw new ArgumentException("cannot read " + typeof(T)); }
			value = (T)v;
		}

		byte[] Take(int count)
		{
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
