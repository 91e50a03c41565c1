using UnityEngine;

// Where the pictures kept on this device lie: the folder that downloads are saved into.
public static class DetectPath
{
	public static string PicsFolderPath()
	{
		return Application.persistentDataPath;
	}

	public static string ExtPicsFolderPath()
	{
		return Application.persistentDataPath;
	}
}
