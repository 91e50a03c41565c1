global using FormationMgr = Utils;
global using TimerManager = Utils;
global using UIUtility = Utils;
global using WidgetUtil = Utils;
global using fastObjectPool_xml = Utils;
global using GUITool = Utils;
global using UIUtil = Utils;
using UnityEngine;

// The guild pages' and the guild war popup's names for emptying a list's grid.
public static class Utils
{
	public static void DestroyChildren(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void ClearChildren(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void RemoveChildren(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void DestroyChildrenImmediate(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void DestroyChilds(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void DeleteChild(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void ReturnAllObjectToPool(Transform parent) { UIHelper.DestroyAllChild(parent); }
	public static void ReturnAllObjectToPoolAtTransform(Transform parent) { UIHelper.DestroyAllChild(parent); }
	// A grid's rows have no timers of their own; their countdowns end with the rows.
	public static void RemoveAllCounterByTransform(Transform parent) { UIHelper.DestroyAllChild(parent); }
}
