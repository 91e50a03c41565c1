// Stand-in for the Spine animation runtime: the guild war popup only imports its namespace.
namespace Spine
{
	public class Skeleton
	{
	}
}
