using System.Collections.Generic;
using UnityEngine;

// Helpers for the UI's object trees.
public static class UIHelper
{
	public static List<Transform> GetChildren(this Transform parent)
	{
		List<Transform> children = new List<Transform>();
		foreach (Transform child in parent)
		{
			children.Add(child);
		}
		return children;
	}

	// Destroys every child of the transform.
	public static void DestroyAllChild(Transform parent)
	{
		foreach (Transform child in parent)
		{
			Object.Destroy(child.gameObject);
		}
	}
}
