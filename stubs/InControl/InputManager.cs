// Stand-in for the InControl input library: the scripts only import its namespace.
namespace InControl
{
	public static class InputManager
	{
	}
}
