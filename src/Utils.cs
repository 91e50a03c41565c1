global using GUITool = Utils;
global using UIUtil = Utils;
using UnityEngine;

// The guild pages' names for emptying a list's grid.
public static class Utils
{
	public static void DestroyChildren(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void ClearChildren(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void RemoveChildren(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void DestroyChildrenImmediate(Transform parent) { UIHelper.DestroyAllChild(parent); }
}
