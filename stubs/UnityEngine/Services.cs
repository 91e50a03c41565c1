// Stand-in for Unity's engine services: Time, Debug, PlayerPrefs, Resources, assets, WWW, Application and Screen.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, realtimeSinceStartup, unscaledDeltaTime;
		public static float timeScale = 1f;
		public static int frameCount;

		internal static void Reset()
		{
			time = deltaTime = realtimeSinceStartup = unscaledDeltaTime = 0f;
			timeScale = 1f;
			frameCount = 0;
		}

		/// <summary>
		/// realtimeSinceStartup grows by the fixed step and ignores timeScale, instead of following
		/// the wall clock as it does in Unity.
		/// </summary>
		internal static void Advance(float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			time += deltaTime;
			realtimeSinceStartup += step;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		/// <summary>
		/// The context object is dropped, and every Debug message goes to standard error instead of
		/// Unity's log.
		/// </summary>
		public static void Log(object message, Object context)
		{
			Log(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogWarning(object message, Object context)
		{
			LogWarning(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}

		public static void LogError(object message, Object context)
		{
			LogError(message);
		}

		public static void LogException(Exception e)
		{
			Console.Error.WriteLine("Exception: " + e);
		}

		public static void LogFormat(string format, params object[] args)
		{
			Log(string.Format(format, args));
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			LogError(string.Format(format, args));
		}
	}

	// Kept in memory, read from and written to a file in the working folder.
	public static class PlayerPrefs
	{
		const string File = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		/// <summary>
		/// Values live in a tab-separated PlayerPrefs.txt in the working folder, not in the
		/// platform's store as in Unity.
		/// </summary>
		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (System.IO.File.Exists(File))
					{
						foreach (string line in System.IO.File.ReadAllLines(File))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								values[line.Substring(0, tab)] = line.Substring(tab + 1);
							}
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			// Numbers are parsed from the stored text, so GetInt or GetFloat reads a value saved
			// by SetString whenever it parses, unlike Unity, which keeps each type apart.
			return int.TryParse(GetString(key, null), out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString();
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			float v;
			return float.TryParse(GetString(key, null), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values)
			{
				// Save turns a newline inside a value into a space, so text read back after a
				// restart can differ from what was set.
				lines.Add(pair.Key + "\t" + pair.Value.Replace("\n", " "));
			}
			System.IO.File.WriteAllLines(File, lines);
		}
	}

	// A sound: none is decoded or heard here; a player only holds the clip it plays.
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// Nothing is heard, so isPlaying never turns false again.
		/// </summary>
		public void Play() { isPlaying = clip != null; }
		/// <summary>
		/// PlayOneShot replaces the source's clip here, unlike Unity, which leaves clip unchanged.
		/// </summary>
		public void PlayOneShot(AudioClip sound) { clip = sound; Play(); }
	}

	public class TextAsset : Object
	{
		public string text;
		public byte[] bytes;
	}

	public class Texture : Object
	{
		public int width, height;
	}

	// A picture: its size and pixels. Made blank, it is the placeholder for art that this checkout
	// doesn't have; LoadImage reads the size of PNG and JPEG data.
	public class Texture2D : Texture
	{
		Color[] pixels;
		byte[] encoded;

		public Texture2D(int width, int height)
		{
			Resize(width, height);
		}

		public bool Resize(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
			return true;
		}

		/// <summary>
		/// Only the width and height are read from PNG or JPEG data, and every pixel stays blank,
		/// unlike Unity, which decodes the image.
		/// </summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24)
			{
				return false;
			}
			encoded = data;
			if (data[0] == 0x89 && data[1] == (byte)'P')
			{
				Resize(BigEndian(data, 16), BigEndian(data, 20));
				return true;
			}
			for (int i = 2; i + 8 < data.Length && data[0] == 0xFF; i += 2 + (data[i + 2] << 8 | data[i + 3]))
			{
				if (data[i] == 0xFF && (data[i + 1] == 0xC0 || data[i + 1] == 0xC2))
				{
					Resize(data[i + 7] << 8 | data[i + 8], data[i + 5] << 8 | data[i + 6]);
					return true;
				}
			}
			return false;
		}

		static int BigEndian(byte[] data, int at)
		{
			return data[at] << 24 | data[at + 1] << 16 | data[at + 2] << 8 | data[at + 3];
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (x >= 0 && y >= 0 && x < width && y < height)
			{
				pixels[y * width + x] = color;
			}
		}

		public Color GetPixel(int x, int y)
		{
			// A coordinate outside the picture gives Color.clear, unlike Unity, which clamps or
			// wraps it by the wrap mode.
			return x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.clear;
		}

		/// <summary>
		/// Apply does nothing here, since there is no GPU copy to upload.
		/// </summary>
		public void Apply()
		{
		}

		public void Apply(bool updateMipmaps, bool makeNoLongerReadable)
		{
		}

		// The bytes it was loaded from; a picture made here encodes as a blank 1x1 PNG.
		public byte[] EncodeToPNG()
		{
			return encoded ?? System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Any name gives a new Shader, unlike Unity, which returns null for a shader it can't
			// find.
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Color color = Color.white;
		System.Collections.Generic.Dictionary<string, object> properties = new System.Collections.Generic.Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
		}

		/// <summary>
		/// Properties are only stored by name, so setting the main texture this way does not change
		/// mainTexture, unlike Unity.
		/// </summary>
		public void SetTexture(string property, Texture texture)
		{
			properties[property] = texture;
		}

		public void SetColor(string property, Color value)
		{
			properties[property] = value;
		}
	}

	// A bundle of assets by name.
	public class AssetBundle : Object
	{
		public System.Collections.Generic.Dictionary<string, Object> assets = new System.Collections.Generic.Dictionary<string, Object>();

		public bool Contains(string name)
		{
			return assets.ContainsKey(name);
		}

		public Object Load(string name)
		{
			Object asset;
			return assets.TryGetValue(name, out asset) ? asset : null;
		}
	}

	public static class Resources
	{
		// The prefabs that the host's scene offers, by path.
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		public static string Root
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Resources"); }
		}

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		/// <summary>
		/// A path with no prefab or file still gives a blank 2x2 Texture2D when the type is Object
		/// or a Texture, unlike Unity, which returns null.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab) && type.IsInstanceOfType(prefab))
			{
				return prefab;
			}
			if (prefab != null && typeof(Component).IsAssignableFrom(type))
			{
				return prefab.GetComponent(type);
			}
			string file = FindFile(path);
			if (file != null && (type == typeof(Object) || type == typeof(TextAsset)))
			{
				return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file), bytes = File.ReadAllBytes(file) };
			}
			if (type == typeof(Object) || typeof(Texture).IsAssignableFrom(type))
			{
				return new Texture2D(2, 2) { name = Path.GetFileName(path) };
			}
			return null;
		}

		static string FindFile(string path)
		{
			string full = Path.Combine(Root, path);
			if (File.Exists(full))
			{
				return full;
			}
			if (Directory.Exists(Path.GetDirectoryName(full)))
			{
				foreach (string f in Directory.GetFiles(Path.GetDirectoryName(full), Path.GetFileName(full) + ".*"))
				{
					return f;
				}
			}
			return null;
		}

		/// <summary>
		/// This does nothing here.
		/// </summary>
		public static void UnloadUnusedAssets()
		{
		}
	}

	// Reads file paths; any other address fails as a dead network does.
	public class WWW : IDisposable
	{
		public string url, error, text = "";
		public byte[] bytes;
		public bool isDone = true;
		public float progress = 1f;

		/// <summary>
		/// The file is read at once and isDone is already true, unlike Unity, where a download
		/// finishes in later frames; any network address gets the same fixed error.
		/// </summary>
		public WWW(string url)
		{
			this.url = url;
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			if (!url.Contains("://") || url.StartsWith("file://"))
			{
				if (File.Exists(path))
				{
					bytes = File.ReadAllBytes(path);
					text = File.ReadAllText(path);
					return;
				}
			}
			error = "Could not resolve host";
		}

		/// <summary>
		/// The form and the post data are ignored.
		/// </summary>
		public WWW(string url, WWWForm form) : this(url)
		{
		}

		public WWW(string url, byte[] postData) : this(url)
		{
		}

		// A new picture from the bytes, or the blank placeholder when there are none.
		public Texture2D texture
		{
			get
			{
				Texture2D t = new Texture2D(2, 2);
				t.name = Path.GetFileName(url);
				t.LoadImage(bytes);
				return t;
			}
		}

		public static string EscapeURL(string s)
		{
			return Uri.EscapeDataString(s);
		}

		public void Dispose()
		{
		}
	}

	public class WWWForm
	{
		/// <summary>
		/// Fields are dropped and never sent.
		/// </summary>
		public void AddField(string name, string value)
		{
		}

		public void AddField(string name, int value)
		{
		}
	}

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static bool isPlaying = true, isEditor;
		public static string version = "1.0";
		public static int targetFrameRate = 10;
		public static string loadedLevelName = "";

		public static string persistentDataPath
		{
			get { return Directory.GetCurrentDirectory(); }
		}

		public static string dataPath
		{
			get { return AppContext.BaseDirectory; }
		}

		public static string streamingAssetsPath
		{
			get { return Resources.Root; }
		}

		/// <summary>
		/// Quit does nothing here, while a Unity player would close.
		/// </summary>
		public static void Quit()
		{
		}

		// Scenes are not part of this checkout: the level's name is kept, and nothing loads.
		public static void LoadLevelAdditive(string name)
		{
			loadedLevelName = name;
			Debug.Log("LoadLevelAdditive " + name);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size, unlike Unity, which reports the real window.
		/// </summary>
		public static int width = 960, height = 640;
	}
}
