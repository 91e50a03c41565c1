// The base of the server-reply handlers that NetManager dispatches to.
public class MsgProcBase
{
}
