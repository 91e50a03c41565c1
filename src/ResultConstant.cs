// The server's result codes for creating an account and logging in (NetConnection).
public enum ResultConstant
{
	CREATE_ACCT_NIL,
	CREATE_ACCT_LOGINNAME_ALREADY_EXISTS,
	CREATE_ACCT_NICKNAME_ALREADY_EXISTS,
	CREATE_ACCT_SUCCESS,
	CREATE_ACCT_LOGINNAME_TOO_LONG,
	LOGIN_ACCOUNT_BANNED
}
