// The server's reply to creating an account (MsgCreateAccountProc).
public class MsgCreateAccountRes : Protocol
{
	public enum ResultCode
	{
		CREATE_ACCT_NIL,
		CREATE_ACCT_LOGINNAME_ALREADY_EXISTS,
		CREATE_ACCT_NICKNAME_ALREADY_EXISTS,
		CREATE_ACCT_SUCCESS,
		CREATE_ACCT_IS_FB_UNAUTHORIZED,
		CREATE_ACCT_IS_FB_EXPIRED,
		CREATE_ACCT_TOO_MANY_REQUEST
	}
}
