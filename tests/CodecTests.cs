/*
 * Round-trips byte payloads through AdaptiveHuffmanCodec, using one instance to compress and a
 * separate one to decompress. It also checks how both calls behave at the edges of their ushort
 * length arguments. Compress and Decompress pass the buffer capacity in by ref and read back the
 * number of bytes actually written. Test parallelization is turned off for the whole assembly, so
 * tests that share Main's static state never run at the same time.
 */
using System;
using System.Text;
using Dradenia.Math;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CodecTests
{
	static byte[] Compress(AdaptiveHuffmanCodec codec, byte[] payload)
	{
		// Twice the payload plus 8 leaves room for output larger than the input; for the 1024-byte
		// block that is 2056, well inside ushort range.
		byte[] output = new byte[payload.Length * 2 + 8];
		ushort length = (ushort)output.Length;
		Assert.True(codec.CompressBlock(payload, (ushort)payload.Length, ref output, ref length));
		Array.Resize(ref output, length);
		return output;
	}

	static byte[] Decompress(AdaptiveHuffmanCodec codec, byte[] packed, int expected)
	{
		byte[] output = new byte[expected];
		ushort length = (ushort)expected;
		Assert.True(codec.DecompressBlock(packed, (ushort)packed.Length, ref output, ref length));
		Assert.Equal(expected, length);
		return output;
	}

	[Fact]
	public void ShortTextAndMixedBytesComeBackAcrossBlocks()
	{
		var encoder = new AdaptiveHuffmanCodec();
		var decoder = new AdaptiveHuffmanCodec();
		byte[] text = Encoding.ASCII.GetBytes("hello hello world");
		byte[] mixed = new byte[1024];
		new Random(7).NextBytes(mixed);
		// Every third byte is forced into 0..4, so the random block still has a skewed symbol
		// count.
		for (int i = 0; i < mixed.Length; i += 3)
		{
			mixed[i] = (byte)(i % 5);
		}
		// The same encoder and decoder carry across all three blocks, so their adaptive state has
		// to stay in step; the text block comes round again after the mixed data.
		foreach (byte[] payload in new[] { text, mixed, text })
		{
			byte[] packed = Compress(encoder, payload);
			Assert.Equal(payload, Decompress(decoder, packed, payload.Length));
		}
		// After the mixed bytes, the text still packs smaller than it is.
		Assert.True(Compress(encoder, text).Length < text.Length);
	}

	[Fact]
	public void EmptyPayloadAndSmallBufferStopWithoutAnException()
	{
		var codec = new AdaptiveHuffmanCodec();
		byte[] empty = Compress(codec, new byte[0]);
		Assert.Empty(Decompress(new AdaptiveHuffmanCodec(), empty, 0));
		byte[] small = new byte[4];
		ushort capacity = (ushort)small.Length;
		byte[] payload = Encoding.ASCII.GetBytes("a payload longer than the buffer");
		// The payload cannot fit in four bytes: the call must return without an exception and
		// leave the capacity at 4. Its return value is not checked.
		new AdaptiveHuffmanCodec().CompressBlock(payload, (ushort)payload.Length, ref small, ref capacity);
		Assert.Equal(4, capacity);
		byte[] packed = Compress(new AdaptiveHuffmanCodec(), payload);
		// A five-byte buffer with length 5 receives just the first five bytes of the payload.
		byte[] part = new byte[5];
		ushort partLength = 5;
		Assert.True(new AdaptiveHuffmanCodec().DecompressBlock(packed, (ushort)packed.Length, ref part, ref partLength));
		Assert.Equal(Encoding.ASCII.GetBytes("a pay"), part);
	}
}
