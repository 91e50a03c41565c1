// Stand-in for the Arabic text support plug-in: the scripts only import its namespace.
namespace ArabicSupport
{
	public static class ArabicFixer
	{
	}
}
