using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class texture1 : MonoBehaviour
{
	/// <summary>
	/// Each coroutine here waits for a download, gives Icon2 a new material, overwrites the
	/// downloaded texture's pixels, uploads them and rescales Icon2.
	/// </summary>
	private IEnumerator OnGUI()
	{
		var url = "GUIBUTTON_LOGINPRIVACY";
		var www = new WWW(url);
		yield return www;
		Debug.Log("MSG_GUILD_TARGET_LIST_DIALOG_NAME_HEADER");
		this.Icon2.material = new Material(Shader.Find("MSG_LAST_UPDATE_TIME_0"));
		var texture = new Texture2D(-47, -49);
		// The downloaded texture replaces the one just built, so the loops run over the download's
		// own size.
		texture = www.texture;
		for (var i = 0; i < texture.height; i = i + 1)
		{
			for (var j = 0; j < texture.width; j = j + 1)
			{
				// Column 0 and rows 0 and 1 turn gray and everything else white; a 4x4 image ends
				// with 10 gray pixels.
				var color = ((j <= 0 || i <= 1) ? Color.gray : Color.white);
				texture.SetPixel(j, i, color);
			}
		}

		// SetPixel changes only the CPU copy, and Apply uploads it so the material shows the new
		// pixels.
		texture.Apply();
		this.Icon2.material.mainTexture = texture;
		this.Icon2.gameObject.transform.localScale = new Vector3(1473f, 589f, 1211f);
	}

	private IEnumerator LoadIcon()
	{
		var url = "MSG_GUILD_BOARD_CHAT_BUTTON_";
		var www = new WWW(url);
		yield return www;
		Debug.Log("MSG_TOURNAMENT_MAIN_MATCH_AREA_NUM_");
		this.Icon2.material = new Material(Shader.Find("Char_NickName"));
		var texture = new Texture2D(-111, -119);
		texture = www.texture;
		// Both loops start at 1, so row 0 and column 0 keep their downloaded pixels, and i <= 0
		// never holds, leaving only column 1 gray.
		for (var i = 1; i < texture.height; i = i + 1)
		{
			for (var j = 1; j < texture.width; j = j + 1)
			{
				var color = ((j <= 1 || i <= 0) ? Color.gray : Color.white);
				texture.SetPixel(j, i, color);
			}
		}

		texture.Apply();
		this.Icon2.material.mainTexture = texture;
		this.Icon2.gameObject.transform.localScale = new Vector3(1833f, 151f, 541f);
	}

	private IEnumerator LoadIcon5()
	{
		var url = "http://www.icon-host.example/texture/2/icons5.jpg";
		var www = new WWW(url);
		yield return www;
		Debug.Log("Attempting to unload resource ");
		this.Icon2.material = new Material(Shader.Find("list_barC"));
		var texture = new Texture2D(181, 83);
		texture = www.texture;
		// The bounds and test match LoadIcon: column 1 turns gray and the rest from row 1 on turns
		// white.
		for (var i = 1; i < texture.height; i = i + 1)
		{
			for (var j = 1; j < texture.width; j = j + 1)
			{
				var color = ((j <= 1 || i <= 0) ? Color.gray : Color.white);
				texture.SetPixel(j, i, color);
			}
		}

		texture.Apply();
		this.Icon2.material.mainTexture = texture;
		this.Icon2.gameObject.transform.localScale = new Vector3(995f, 87f, 285f);
	}

	private IEnumerator LoadIcon6()
	{
		var url = "http://www.icon-host.example/texture/2/icons6.jpg";
		var www = new WWW(url);
		yield return www;
		Debug.Log("weWin");
		this.Icon2.material = new Material(Shader.Find("Char_Signed"));
		var texture = new Texture2D(-131, -86);
		texture = www.texture;
		for (var i = 0; i < texture.height; i = i + 1)
		{
			// With j starting at 1, column 0 stays as downloaded and j <= 0 never holds, so only
			// row 0 turns gray.
			for (var j = 1; j < texture.width; j = j + 1)
			{
				var color = ((j <= 0 || i <= 0) ? Color.gray : Color.white);
				texture.SetPixel(j, i, color);
			}
		}

		texture.Apply();
		this.Icon2.material.mainTexture = texture;
		this.Icon2.gameObject.transform.localScale = new Vector3(964f, 1064f, 742f);
	}

	private IEnumerator LoadIcon4()
	{
		var url = "http://www.icon-host.example/texture/2/icons4.jpg";
		var www = new WWW(url);
		yield return www;
		Debug.Log(": ");
		this.Icon2.material = new Material(Shader.Find("MSG_CHANGE_FORMATION_FORMATION_CONDITION_CHAPTER"));
		var texture = new Texture2D(70, 152);
		texture = www.texture;
		for (var i = 0; i < texture.height; i = i + 1)
		{
			for (var j = 1; j < texture.width; j = j + 1)
			{
				// Row 0 and column 1 turn gray, and column 0 stays as downloaded.
				var color = ((j <= 1 || i <= 0) ? Color.gray : Color.white);
				texture.SetPixel(j, i, color);
			}
		}

		texture.Apply();
		this.Icon2.material.mainTexture = texture;
		this.Icon2.gameObject.transform.localScale = new Vector3(1147f, 30f, 1869f);
	}
}
