using UnityEngine;

// Helpers for the UI's object trees.
public static class UIHelper
{
	// Destroys every child of the transform.
	public static void DestroyAllChild(Transform parent)
	{
		foreach (Transform child in parent)
		{
			Object.Destroy(child.gameObject);
		}
	}
}
