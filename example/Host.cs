using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

// Plays Unity's part after the scene is built: the player loop, the mouse and the screen, one
// input line a command.
public static class Host
{
	public static void Start()
	{
		Scene.Build();
		PlayerLoop.Step();
	}

	// Starts logged in as another account; the scene's own account is the one after.
	public static void Start(string loginName, string password)
	{
		Scene.loginName = loginName;
		Scene.password = password;
		try
		{
			Start();
		}
		finally
		{
			Scene.loginName = "hero";
			Scene.password = "secret";
		}
	}

	public static void Run(TextReader input, TextWriter output)
	{
		string line;
		while ((line = input.ReadLine()) != null && line.Trim() != "quit")
		{
			output.Write(Execute(line));
		}
	}

	// Runs one command, then one frame; gives what the command prints.
	public static string Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string output = "";
		if (words.Length == 0)
		{
			return output;
		}
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
		case "click":
			Send(rest, "OnPress", true);
			Send(rest, "OnPress", false);
			Send(rest, "OnClick", null);
			break;
		case "press":
			Send(rest, "OnPress", true);
			break;
		case "release":
			Send(rest, "OnPress", false);
			break;
		case "drag":
			// The path may hold spaces: the last two words are the move.
			string[] drag = rest.Split(' ');
			Send(string.Join(" ", drag, 0, drag.Length - 2), "OnDrag", new Vector2(Number(drag[drag.Length - 2]), Number(drag[drag.Length - 1])));
			break;
		case "type":
			// The path may hold spaces: it ends at the first space after which a field is found.
			for (int end = rest.IndexOf(' '); ; end = rest.IndexOf(' ', end + 1))
			{
				GameObject field = Find(end < 0 ? rest : rest.Substring(0, end));
				if (field != null && field.GetComponent<UIInput>() != null)
				{
					field.GetComponent<UIInput>().text = end < 0 ? "" : rest.Substring(end + 1);
				}
				if (end < 0 || field != null && field.GetComponent<UIInput>() != null)
				{
					break;
				}
			}
			break;
		case "frames":
			for (int i = 1; i < (int)Number(rest); i++)
			{
				PlayerLoop.Step();
			}
			break;
		case "wait":
			for (float t = PlayerLoop.FrameTime; t < Number(rest); t += PlayerLoop.FrameTime)
			{
				PlayerLoop.Step();
			}
			break;
		case "show":
			output = Screen();
			break;
		default:
			output = "unknown command: " + words[0] + "\n";
			break;
		}
		PlayerLoop.Step();
		return output;
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	static Vector3 OnScreen(Vector3 point)
	{
		Camera camera = UICamera.currentCamera;
		return camera == null ? point : camera.WorldToScreenPoint(point);
	}

	static void Send(string path, string message, object value)
	{
		GameObject go = Find(path);
		if (go == null)
		{
			Console.Error.WriteLine("no active object at " + path);
			return;
		}
		// NGUI's camera hits no disabled collider, and a disabled button takes no click.
		Collider collider = go.GetComponent<Collider>();
		UIButton button = go.GetComponent<UIButton>();
		if (collider != null && !collider.enabled || button != null && !button.isEnabled)
		{
			Console.Error.WriteLine("disabled: " + path);
			return;
		}
		// The mouse is over the object, as the camera sees it, and its button follows the press; a
		// drag moves it by the move in the object's units, and a release leaves it where it is.
		Vector3 at = OnScreen(go.transform.position);
		if (message == "OnDrag")
		{
			Input.mousePosition += OnScreen(go.transform.TransformPoint((Vector2)value)) - at;
		}
		else if (message != "OnPress" || (bool)value)
		{
			Input.mousePosition = at;
		}
		if (message == "OnPress")
		{
			Input.mouseButtons[0] = (bool)value;
		}
		go.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
	}

	// PATH#N is the Nth active object at PATH, where the rows that one prefab gives share a path;
	// a path may go on below it (PATH#N/child).
	static GameObject Find(string path)
	{
		int hash = path.IndexOf('#');
		if (hash < 0)
		{
			return GameObject.Find(path);
		}
		string[] rest = path.Substring(hash + 1).Split(new[] { '/' }, 2);
		List<GameObject> found = PlayerLoop.AllObjects().FindAll(go => go.activeInHierarchy && Path(go.transform) == path.Substring(0, hash));
		int n = int.Parse(rest[0]);
		GameObject row = n >= 1 && n <= found.Count ? found[n - 1] : null;
		Transform child = row == null || rest.Length == 1 ? null : row.transform.Find(rest[1]);
		return rest.Length == 1 ? row : child != null ? child.gameObject : null;
	}

	// Every active label's text and sprite's and texture's name, with its object's path.
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder();
		foreach (GameObject go in PlayerLoop.AllObjects())
		{
			if (!go.activeInHierarchy)
			{
				continue;
			}
			foreach (UIWidget w in go.GetComponents<UIWidget>())
			{
				if (!w.enabled)
				{
					continue;
				}
				Material material = w is UITexture ? ((UITexture)w).material : w is UI2DSprite ? ((UI2DSprite)w).material : null;
				string shown = w is UILabel ? ((UILabel)w).text : w is UISprite ? ((UISprite)w).spriteName : material != null && material.mainTexture ? material.mainTexture.name : null;
				if (shown != null)
				{
					screen.Append(Path(go.transform)).Append(": ").Append(shown.Replace("\n", " | ")).Append('\n');
				}
			}
		}
		return screen.ToString();
	}

	public static string Path(Transform t)
	{
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}
}
