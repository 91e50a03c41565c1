// Stand-in for Prime31's Google Play billing plug-in: there is no store here, so every product
// stays unpaid; only a test's own call may mark one as paid.
using System.Collections.Generic;

public static class GoogleIAB
{
	static readonly HashSet<string> paid = new HashSet<string>();

	// The products that the last inventory query found paid for.
	public static List<string> purchases = new List<string>();

	public static void queryInventory(string[] skus)
	{
		purchases = new List<string>(System.Array.FindAll(skus ?? new string[0], paid.Contains));
	}

	public static void markPaidForTest(string sku)
	{
		paid.Add(sku);
	}
}
