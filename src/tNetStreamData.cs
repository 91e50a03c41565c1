// A message's body as the server sends it: its values one after another, each in groups of seven
// bits, the lowest first, a group's high bit telling that another follows.
public class tNetStreamData
{
	byte[] data;
	int position;

	public tNetStreamData(byte[] data)
	{
		this.data = data;
	}

	public void ByteDecodeBits(ref uint value)
	{
		value = 0;
		for (int shift = 0; ; shift += 7)
		{
			byte group = data[position++];
			value |= (uint)(group & 0x7F) << shift;
			if ((group & 0x80) == 0)
			{
				return;
			}
		}
	}

	public void ByteDecodeBits(ref byte value)
	{
		uint wide = 0;
		ByteDecodeBits(ref wide);
		value = (byte)wide;
	}
}
