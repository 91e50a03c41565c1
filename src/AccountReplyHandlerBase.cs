// The base of AccountReplyHandler, whose reply callbacks NetManager calls.
public class AccountReplyHandlerBase
{
}
