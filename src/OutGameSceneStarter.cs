using UnityEngine;

// Loads the art of the scenes outside the battle.
public static class OutGameSceneStarter
{
	public static Object LoadTexture(string path, System.Type type)
	{
		return Resources.Load(path, type);
	}
}
