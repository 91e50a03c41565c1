// Stand-in for Prime31's MiniJSON: the scripts only import its namespace.
namespace P31.ThirdParty.MiniJSON
{
	public static class Json
	{
	}
}
