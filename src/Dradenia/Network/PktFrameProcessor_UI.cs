namespace Dradenia.Network
{
	// The base of the frame processors: it closes each frame they read.
	public class PktFrameProcessor_UI
	{
		public PktFramePayload1002Msg lastFrame;

		public virtual void 裝飾結束(PktFramePayload1002Msg msg)
		{
			lastFrame = msg;
		}

		// A frame with bytes left over was not read as its format says.
		public virtual void 格式解讀結束(PktFramePayload1002Msg msg)
		{
			if (!msg.AtEnd)
			{
				Logger.LogWarning("frame not read to its end");
			}
		}
	}
}
