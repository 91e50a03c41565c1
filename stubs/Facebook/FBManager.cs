// Stand-in for the Facebook sign-in wrapper: there is no sign-in service here, so a login never
// succeeds; logout and clearing the session end what there is.
public class FBManager
{
	static FBManager instance = new FBManager();
	public bool loggedIn;
	public int loginRequests;

	public static FBManager Instance
	{
		get { return instance; }
	}

	public static FBManager GetInstance()
	{
		return instance;
	}

	public void Login()
	{
		loginRequests++;
	}

	public void Logout()
	{
		loggedIn = false;
	}

	public void ClearSession()
	{
		Logout();
	}

	public void SignOut()
	{
		Logout();
	}

	public void ResetSession()
	{
		Logout();
	}
}

// Other names that the scripts give the same sign-in wrapper.
public class FacebookManager : FBManager
{
}

public class FacebookLogin : FBManager
{
}
