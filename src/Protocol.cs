// A reply from the server, as MsgCreateAccountProc's handlers take it.
public class Protocol
{
}
