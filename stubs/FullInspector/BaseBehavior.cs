// Stand-in for the Full Inspector editor plug-in: the scripts only import its namespace.
namespace FullInspector
{
	public class BaseBehavior
	{
	}
}
