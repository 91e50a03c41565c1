// Stand-in for the Android device and its Java side: Unity's Java bridge (AndroidJavaObject,
// AndroidJavaClass, AndroidJavaProxy), the runtime-permission plug-ins (its Java class, its C#
// AndroidPermissionCallback, NoodlePermissionGranter) and the person at the permission dialog.
// The device keeps which permissions are granted; the dialog answers as the setting
// ANDROID_DIALOG says ("deny", or grant when unset).
using System;
using System.Collections.Generic;

public static class AndroidDevice
{
	public static readonly HashSet<string> Granted = new HashSet<string>();
	public static readonly List<string> Requests = new List<string>();
	public static bool GrantAtDialog = Environment.GetEnvironmentVariable("ANDROID_DIALOG") != "deny";

	// Shows the dialog for each permission not yet granted; gives the permissions granted now.
	public static bool Request(string permission)
	{
		if (!Granted.Contains(permission))
		{
			Requests.Add(permission);
			UnityEngine.Debug.Log("Android dialog: " + permission + (GrantAtDialog ? " granted" : " denied"));
			if (GrantAtDialog)
			{
				Granted.Add(permission);
			}
		}
		return Granted.Contains(permission);
	}
}

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}

	public class AndroidJavaObject
	{
		readonly string className;

		/// <summary>
		/// Only the permission plug-in, UnityPlayer and Activity classes can be made here; any
		/// other name throws ClassNotFoundException, where Unity on a device would load that Java
		/// class.
		/// </summary>
		public AndroidJavaObject(string className, params object[] args)
		{
			if (className != "com.unity3d.plugin.UnityAndroidPermissions" && className != "com.unity3d.player.UnityPlayer" && className != "android.app.Activity")
			{
				throw new AndroidJavaException("java.lang.ClassNotFoundException: " + className);
			}
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			Call<object>(methodName, args);
		}

		/// <summary>
		/// Only the plug-in's IsPermissionGranted and RequestPermissionAsync are answered, from
		/// AndroidDevice; any other method throws here, where Unity would call into Java.
		/// </summary>
		public T Call<T>(string methodName, params object[] args)
		{
			if (className == "com.unity3d.plugin.UnityAndroidPermissions" && methodName == "IsPermissionGranted")
			{
				return (T)(object)AndroidDevice.Granted.Contains((string)args[1]);
			}
			if (className == "com.unity3d.plugin.UnityAndroidPermissions" && methodName == "RequestPermissionAsync")
			{
				foreach (string permission in (string[])args[1])
				{
					bool granted = AndroidDevice.Request(permission);
					((AndroidJavaProxy)args[2]).Invoke(granted ? "OnPermissionGranted" : "OnPermissionDenied", new object[] { permission });
				}
				return default(T);
			}
			throw new AndroidJavaException("java.lang.NoSuchMethodError: " + className + "." + methodName);
		}

		/// <summary>
		/// Only UnityPlayer.currentActivity can be read; any other static field throws.
		/// </summary>
		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
			{
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			}
			throw new AndroidJavaException("java.lang.NoSuchFieldError: " + className + "." + fieldName);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}

	public class AndroidJavaProxy
	{
		public readonly string javaInterfaceName;

		public AndroidJavaProxy(string javaInterface)
		{
			javaInterfaceName = javaInterface;
		}

		// Java calls into C# by method name.
		public virtual object Invoke(string methodName, object[] args)
		{
			return GetType().GetMethod(methodName).Invoke(this, args);
		}
	}
}

public class AndroidPermissionCallback : UnityEngine.AndroidJavaProxy
{
	readonly Action<string> onGranted, onDenied, onDeniedAndNeverAskAgain;

	public AndroidPermissionCallback(Action<string> onGrantedCallback, Action<string> onDeniedCallback, Action<string> onDeniedAndNeverAskAgainCallback)
		: base("com.unity3d.plugin.UnityAndroidPermissions$IPermissionRequestResult")
	{
		onGranted = onGrantedCallback;
		onDenied = onDeniedCallback;
		onDeniedAndNeverAskAgain = onDeniedAndNeverAskAgainCallback;
	}

	public virtual void OnPermissionGranted(string permissionName)
	{
		if (onGranted != null) onGranted(permissionName);
	}

	public virtual void OnPermissionDenied(string permissionName)
	{
		if (onDenied != null) onDenied(permissionName);
	}

	public virtual void OnPermissionDeniedAndDontAskAgain(string permissionName)
	{
		if (onDeniedAndNeverAskAgain != null) onDeniedAndNeverAskAgain(permissionName);
	}
}

public static class NoodlePermissionGranter
{
	public enum AndroidPermission
	{
		WRITE_EXTERNAL_STORAGE
	}

	public static void GrantPermission(AndroidPermission permission)
	{
		AndroidDevice.Request("android.permission." + permission);
	}
}
