using UnityEngine;

// Puts an object into a grid, which lays it out at its next Reposition.
public static class UIGridExtensions
{
	public static void AddChild(this UIGrid grid, GameObject child)
	{
		child.transform.SetParent(grid.transform, false);
	}
}
