// Stand-in for the HOTween tweening library: the guild war popup only imports its namespace.
namespace Holoville.HOTween
{
	public static class HOTween
	{
	}
}
