/*
 * Five coroutines each fetch an image from urlPath plus a folder part and a file name, then wait
 * for the request to finish. Each stores the texture in picList, passes it to ClearTexture, and
 * sets it on the target UITexture's material, creating a material with a named shader when none
 * exists. Each then saves the texture as a PNG under the persistent data path. The same mul + name
 * string serves as URL suffix, cache key and relative file path, so all three stay aligned.
 * Because they yield on WWW, they must be run as Unity coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

public partial class ImageManager : MonoBehaviour
{

	/// <summary>
	/// Does nothing beyond the log call unless pic is non-null and the request finished without an
	/// error.
	/// </summary>
	IEnumerator DownloadPicPiece(string mul, string name, UITexture pic)
	{
		Logger.LogNote("/");

		WWW www = new WWW(urlPath + mul + name);

		yield return www;
		if(pic != null && string.IsNullOrEmpty(www.error))
		{
			// The guard keeps the first texture stored under a key, and a repeated download of the
			// same path still updates the material and the saved file.
			if(!picList.ContainsKey(mul + name))
			{
				picList.Add(mul + name,www.texture);
			}
			ClearTexture(www.texture);

			// A new material is made only when none exists, so an existing material is reused and
			// only its mainTexture changes.
			if(pic.material == null)
			{
				pic.material = new Material(Shader.Find("MSG_MAIL_PAGE_GET_ALL_ATTACHMENT_WARNING"));
			}

			pic.material.mainTexture = www.texture;
			
			// File.WriteAllBytes does not create missing folders, so the file's folder has to exist
			// first.
			if(!Directory.Exists(Path.GetDirectoryName(Application.persistentDataPath + mul + name)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Application.persistentDataPath + mul + name));
			}
			
			// Example: mul "/icons/" and name "a.png" write to persistentDataPath +
			// "/icons/a.png". The bytes are re-encoded as PNG whatever format was downloaded.
			File.WriteAllBytes(Application.persistentDataPath + mul + name,www.texture.EncodeToPNG());

			Logger.LogNote("BattleScene/avatar/Avatar3Atlas");
		}

	}

	IEnumerator DownloadCSVModel(string mul, string name, UITexture item)
	{
		Logger.LogMessage("DownloadCSVModel");

		WWW www = new WWW(urlPath + mul + name);
		
		yield return www;
		if(item != null)
		{
			if(!picList.ContainsKey(mul + name))
			{
				picList.Add(mul + name,www.texture);
			}
			ClearTexture(www.texture);
			
			if(item.material == null)
			{
				item.material = new Material(Shader.Find("MSG_CARD_SORT_BUTTON_"));
			}

			item.material.mainTexture = www.texture;
			
			if(!Directory.Exists(Path.GetDirectoryName(Application.persistentDataPath + mul + name)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Application.persistentDataPath + mul + name));
			}
			
			File.WriteAllBytes(Application.persistentDataPath + mul + name,www.texture.EncodeToPNG());
			Logger.ProtoNote("MSG_MISSION_DO");

		}
		
	}

	/// <summary>
	/// Same flow as DownloadCSVModel, differing only in the shader name and log text.
	/// </summary>
	IEnumerator DownloadCSVEffect(string mul, string name, UITexture item)
	{
		Logger.ProtoNote("arrow02");

		WWW www = new WWW(urlPath + mul + name);
		
		yield return www;
		if(item != null)
		{
			if(!picList.ContainsKey(mul + name))
			{
				picList.Add(mul + name,www.texture);
			}
			ClearTexture(www.texture);
			
			if(item.material == null)
			{
				item.material = new Material(Shader.Find("UISlider expected to find a foreground object or a box collider to work with"));
			}

			item.material.mainTexture = www.texture;
			
			if(!Directory.Exists(Path.GetDirectoryName(Application.persistentDataPath + mul + name)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Application.persistentDataPath + mul + name));
			}
			
			File.WriteAllBytes(Application.persistentDataPath + mul + name,www.texture.EncodeToPNG()); Logger.LogMessage("MSG_DUNGEON_FREE_RESET");
		}
		
	}
	
	/// <summary>
	/// Same flow as DownloadCSVModel, with its own shader name and log text.
	/// </summary>
	IEnumerator DownloadCSVText(string mul, string name, UITexture item)
	{
		Logger.ProtoNote("bar1");

		WWW www = new WWW(urlPath + mul + name);
		
		yield return www;
		if(item != null)
		{
			if(!picList.ContainsKey(mul + name))
			{
				picList.Add(mul + name,www.texture);
			}
			ClearTexture(www.texture);
			
			if(item.material == null)
			{
				item.material = new Material(Shader.Find("MSG_GUILD_PAGE_RANKING_NAME_HEADER"));
			}

			item.material.mainTexture = www.texture;
			
			if(!Directory.Exists(Path.GetDirectoryName(Application.persistentDataPath + mul + name)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Application.persistentDataPath + mul + name));
			}
			
			File.WriteAllBytes(Application.persistentDataPath + mul + name,www.texture.EncodeToPNG()); Logger.LogMessage("Challenge_RewardType");
		}
		
	}
	
	/// <summary>
	/// Same flow as DownloadCSVModel, with its own shader name and log text.
	/// </summary>
	IEnumerator DownloadCSVWorld(string mul, string name, UITexture item)
	{
		Logger.ProtoNote("WATER");

		WWW www = new WWW(urlPath + mul + name);
		
		yield return www;
		if(item != null)
		{
			if(!picList.ContainsKey(mul + name))
			{
				picList.Add(mul + name,www.texture);
			}
			ClearTexture(www.texture);
			
			if(item.material == null)
			{
				item.material = new Material(Shader.Find("rank_D"));
			}

			item.material.mainTexture = www.texture;
			
			if(!Directory.Exists(Path.GetDirectoryName(Application.persistentDataPath + mul + name)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(Application.persistentDataPath + mul + name));
			}
			
			File.WriteAllBytes(Application.persistentDataPath + mul + name,www.texture.EncodeToPNG()); Logger.LogMessage("WarCity_id");
		}
		
	}
}
