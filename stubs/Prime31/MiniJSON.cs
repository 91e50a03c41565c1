// Stand-in for Prime31's MiniJSON: the scripts only import its namespace.
namespace P31.ThirdParty.MiniJSON
{
	public static class Json
	{
	}
}

// Prime31's REST kit and its MiniJSON, which the guild war's popup imports.
namespace P31RestKit
{
	public class P31RestKitClient
	{
	}
}

namespace MiniJSON
{
	public static class Json
	{
	}
}
