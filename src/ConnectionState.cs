// Whether the client holds a connection to the server (Global.NetworkState and Global.LoginInfo).
public class ConnectionState
{
	public bool IsConnected;
}
