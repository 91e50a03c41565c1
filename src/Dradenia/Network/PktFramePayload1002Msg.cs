namespace Dradenia.Network
{
	// A frame's payload, read value by value.
	public class PktFramePayload1002Msg : MessageStream
	{
		public PktFramePayload1002Msg(byte[] data) : base(data)
		{
		}

		public void ReadValue<T>(ref T value) { Read(ref value); }
	}
}
