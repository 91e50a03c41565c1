/*
 * Loads pictures into UITexture widgets, with Main.imgAB choosing the source. When it is off, a
 * picture is read from a folder on the device and decoded, or fetched through DownloadPicPiece if
 * the file is absent. When it is on, the last four characters of the name are dropped and the
 * picture is looked for in Main.imgBundles, newest first, then in Resources. picList is one cache
 * shared by every loader and texSelect method, but only file-read pictures and texSelect results
 * go into it. The public aliases all forward to LoadImage, while the Lev and Deck variants read
 * the ext folder path and use their own shader names.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アイテム画像読み込み
/// </summary>
public partial class ImageManager : MonoBehaviour
{
	// The folders that the pictures lie in, under the local picture folder and the download address.
	public static string imagePath = "/Pics/";
	public static string imagePathOnlineItem = "/Pics/OnlineItem/";
	public static string imagePathItem = "/Pics/Item/";

	// The pictures loaded so far, by folder and name.
	public Dictionary<string, Texture2D> picList = new Dictionary<string, Texture2D>();
	// The address that the pictures not on this device are downloaded from.
	public string urlPath = "";

	// ファイルサイズを10kbに制限する: halves the picture until its pixels fit in 10 KB.
	void LimitsFileSize(Texture2D tex2D)
	{
		// Four bytes per pixel are assumed. For a 256x256 picture, 262144 is over 10240, so it
		// goes to 128x128 (65536), then 64x64 (16384), then 32x32 (4096), where the loop stops.
		// The side guards stop at a one-pixel edge: an 8192x1 picture is over the limit but is
		// never resized.
		while (tex2D.width * tex2D.height * 4 > 10 * 1024 && tex2D.width > 1 && tex2D.height > 1)
		{
			// Integer division rounds down, so an odd side of 101 becomes 50.
			tex2D.Resize(tex2D.width / 2, tex2D.height / 2);
		}
	}

	// Lets go of the downloaded copy's pixels once it is on the GPU.
	void ClearTexture(Texture2D texture)
	{
		texture.Apply(false, true);
	}

	// The other names that the card tiles load a picture by.
	public void LoadPic(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	/// <summary>
	/// Each alias, LoadPicAsync included, runs LoadImage at once in the calling frame; only a
	/// missing file leads to later work through a started coroutine.
	/// </summary>
	public void LoadPicAsync(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void PutTexture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void attachTexture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadImageFromAtlas(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadItemIcon(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadPartnerIcon(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadShopIcon(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void GetImage(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void PutImage(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void loadImageWithFullPath(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void loadEnchantImageWithFullPath(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void loadQuestImageWithFullPath(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadFromResources(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void SetTexture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void showImgResource(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void showImgShadow(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void showCardImgResource(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void showCardImgShadow(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void SetShadowTexture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void SetImage(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void SetShadowImage(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadTexture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadOnlineImage(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadPicture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadIcon(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadIconTexture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadItemTexture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadCharacterTexture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }
	public void LoadCardTexture(string dir, string name, UITexture obj) { LoadImage(dir, name, obj); }

	// A picture not on this device is downloaded.
	System.Collections.IEnumerator WWWtextureLoad(string dir, string name, UITexture obj) { return DownloadPicPiece(dir, name, obj); }
	/// <summary>
	/// All three wrappers return the same DownloadPicPiece enumerator, so the Lev and Deck loaders
	/// download exactly as LoadImage does.
	/// </summary>
	System.Collections.IEnumerator WWWtextureLoadLev(string dir, string name, UITexture obj) { return DownloadPicPiece(dir, name, obj); }
	System.Collections.IEnumerator WWWtextureDeck(string dir, string name, UITexture obj) { return DownloadPicPiece(dir, name, obj); }

	/// <summary>
	/// 通常画像ロード(コルーチンあり)
	/// </summary>
	public System.Collections.IEnumerator LoadImageCoro(string dir,string name,UITexture obj)
	{
		// Drops the last four characters, so "card01.png" becomes "card01"; a name shorter than
		// four characters makes Substring throw.
		if(Main.imgAB) {
			name = name.Substring(0 , name.Length-4);
		}

        // A material is made only when the widget has none, so a cache hit below puts the texture
        // on whatever material the widget already carries.
        if(obj.material == null) {
	        obj.material = new Material(Shader.Find("item_SellMprice"));
		}

		// The key is dir plus name as they stand here. With dir "/Pics/Item/" and name
		// "sword.png", the key is "/Pics/Item/sword.png" in file mode but "/Pics/Item/sword" in
		// bundle mode.
		if (picList.ContainsKey(dir + name)) {
			obj.material.mainTexture = picList[dir + name];
			yield break;
		}

		if(!Main.imgAB) {

			// No separator is added between the parts, so dir must carry its own slashes, as the
			// static paths above do.
			string path = DetectPath.PicsFolderPath() + dir + name;
			if (System.IO.File.Exists (path)) {
				byte[] fileData = System.IO.File.ReadAllBytes (path);
				Texture2D tex2D = new Texture2D (1, 1);
				// The entry is added before decoding, so whatever LoadImage leaves in the texture
				// is what every later call gets for this key.
				picList.Add (dir + name, tex2D);
				tex2D.LoadImage (fileData);
				
				// ファイルサイズを10kbに制限する
				LimitsFileSize(tex2D);

				obj.material.mainTexture = tex2D;
			}else{
				// The widget keeps its current material and texture until the started download
				// finishes.
				StartCoroutine(  WWWtextureLoad (dir , name , obj)  );
			}
		}
		else
		{
			Logger.LogMessage("[00DD00]" + name.ToString());

			// The material is replaced before the search, so if neither a bundle nor Resources has
			// the picture, the widget is left with this fresh material and no texture.
			obj.material = new Material (Shader.Find ("ranking_c"));

			// 一つずつAssetBundleから探す
			// iOSでパフォーマンス向上させるため、一つのアセットバンドルに大量の画像を入れた場合に
			// 起こる現象を防ぐためここで探している
			// Androidはこれでは発生しない
			AssetBundle imgAB = null;

			// The search runs from the last bundle back, so when bundles 0 and 2 both hold the
			// name, bundle 2 wins.
			for( int nIndex = Main.imgBundles.Count - 1; nIndex >= 0; --nIndex )
			{
				if( Main.imgBundles[nIndex].Contains( name ) == false )
					continue;

				imgAB = Main.imgBundles[nIndex];
				break;
			}

			if (imgAB != null) {
				//キャッシュ画像をAR画像で出力
				Texture2D callTex = imgAB.Load(name) as Texture2D;
				if (callTex != null) {
					obj.material = new Material (Shader.Find ("EnemyChar_number"));
					obj.material.mainTexture = callTex;
				}
				else
				{
					Logger.LogMessage("00:00:00");	
				}
			}else{
				//キャッシュ画像をリソースで出力
				Texture2D callTex = Resources.Load(dir + name) as Texture2D;
				if (callTex != null) {
					obj.material = new Material (Shader.Find ("Prefab/UI/SingleCard"));
					obj.material.mainTexture = callTex;
				}
				else
				{
					Logger.LogMessage("card_bg");	
				}
			}

			//１秒までコルーチンで暗転を抑制します。
			yield return null;
			// Five null yields wait five frames before the coroutine ends. The file branch above
			// never yields, so there the enumerator finishes on its first step.
			yield return null;
			yield return null;
			yield return null;
			yield return null;
		}
	}
	
	/// <summary>
	/// 通常画像ロード(非コルーチン版)
	/// </summary>
	public void LoadImage(string dir,string name,UITexture obj)
	{
		// Same steps as LoadImageCoro but run at once, with no frame waits after a bundle or
		// Resources load.
		if(Main.imgAB) {
			//拡張子削除
			name = name.Substring(0 , name.Length-4);
		}

        if(obj.material == null) {
	        obj.material = new Material (Shader.Find ("item_SellMprice"));
		}

		if (picList.ContainsKey(dir + name)) {
			obj.material.mainTexture = picList[dir + name];
			return;
		}

		if(!Main.imgAB) {

			string path = DetectPath.PicsFolderPath() + dir + name;
			if (System.IO.File.Exists (path)) {
				byte[] fileData = System.IO.File.ReadAllBytes (path);
				Texture2D tex2D = new Texture2D (1, 1);
				picList.Add (dir + name, tex2D);
				tex2D.LoadImage (fileData);
				
				// This hook has an empty body, so unlike LoadImageCoro a picture loaded here keeps
				// its decoded size.
				OnTextureLoaded(tex2D);

				obj.material.mainTexture = tex2D;
			}else{
				// The coroutine is started on this component, so the download runs in later frames
				// while this method returns now.
				StartCoroutine(  WWWtextureLoad (dir , name , obj)  );
			}
		}
		else
		{
			Logger.LogMessage("[00DD00]" + name.ToString());
			
			obj.material = new Material (Shader.Find ("ranking_c"));

			// 一つずつAssetBundleから探す
			// iOSでパフォーマンス向上させるため、一つのアセットバンドルに大量の画像を入れた場合に
			// 起こる現象を防ぐためここで探している
			// Androidはこれでは発生しない
			AssetBundle imgAB = null;

			for( int nIndex = Main.imgBundles.Count - 1; nIndex >= 0; --nIndex )
			{
				if( Main.imgBundles[nIndex].Contains( name ) == false )
					continue;

				imgAB = Main.imgBundles[nIndex];
				break;
			}

			if (imgAB != null) {
				//キャッシュ画像をAR画像で出力
				Texture2D callTex = imgAB.Load(name) as Texture2D;
				if (callTex != null) {
					obj.material = new Material (Shader.Find ("EnemyChar_number"));
					obj.material.mainTexture = callTex;
				}
				else
				{
					Logger.LogError("00:00:00");	
				}
			}else{
				//キャッシュ画像をリソースで出力
				Texture2D callTex = Resources.Load(dir + name) as Texture2D;
				if (callTex != null) {
					obj.material = new Material (Shader.Find ("Prefab/UI/SingleCard"));
					obj.material.mainTexture = callTex;
				}
				else
				{
					Logger.LogMessage("card_bg");	
				}
			}
			
			return;
		}
	}

	/// <summary>
	/// Textures the select.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="texture">Texture.</param>
	public void texSelect(string name,out Texture2D texture)
	{

		// Here the key is the bare name with no dir, stored in the same picList as the dir plus
		// name keys of the loaders.
		if (picList.ContainsKey(name)) {
			texture = picList[name];
			return;
		}
		// If Resources has nothing under the name, null is cached, and later calls return that
		// null without trying Resources again.
		texture = Resources.Load(name) as Texture2D;
		picList.Add (name, texture);
		
	}

	/// <summary>
	/// Empty hook; LoadImage calls it where LoadImageCoro would shrink the texture.
	/// </summary>
	public static void OnTextureLoaded(Texture2D tex2D){
	}

	public static void OnTextureSelected(Texture2D tex2D){
	}
	
	/// <summary>
	/// 通常画像ロード(コルーチンあり)
	/// </summary>
	public System.Collections.IEnumerator LoadImageCoroLev(string dir,string name,UITexture obj)
	{
		// Returns LoadImageCoro's enumerator, so this path reads from PicsFolderPath, not
		// ExtPicsFolderPath, and must still be started as a coroutine to run.
		return LoadImageCoro(dir, name, obj);
	}
	
	
	/// <summary>
	/// 通常画像ロード(非コルーチン版)
	/// </summary>
	public void LoadImageLev(string dir,string name,UITexture obj)
	{
		if(Main.imgAB) {
			//拡張子削除
			name = name.Substring(0 , name.Length-4);
		}

        if(obj.material == null) {
	        obj.material = new Material (Shader.Find ("MSG_PARTNER_CLASS_"));
		}

		if (picList.ContainsKey(dir + name)) {
			obj.material.mainTexture = picList[dir + name];
			return;
		}
		if(!Main.imgAB) {

			// Files come from the ext folder, but keys share picList with LoadImage. A picture
			// already cached under the same dir plus name from the other folder is reused and this
			// file is never read.
			string path = DetectPath.ExtPicsFolderPath() + dir + name;
			if (System.IO.File.Exists (path)) {
				byte[] fileData = System.IO.File.ReadAllBytes (path);
				Texture2D tex2D = new Texture2D (1, 1);
				picList.Add (dir + name, tex2D);
				tex2D.LoadImage (fileData);
				
				// Shrinks the same way as LoadImageCoro, by halving until the pixel bytes are
				// within 10 KB.
				LimitsFileSize(tex2D);

				obj.material.mainTexture = tex2D;
			}else{
				// Goes through the same download as LoadImage, via the Lev wrapper.
				StartCoroutine(  WWWtextureLoadLev (dir , name , obj)  );
			}
		}
		else
		{
			Logger.LogDebug("EnemyChar_Rare" + name.ToString());
			
			obj.material = new Material (Shader.Find ("item_frame_off"));

			// 一つずつAssetBundleから探す
			// iOSでパフォーマンス向上させるため、一つのアセットバンドルに大量の画像を入れた場合に
			// 起こる現象を防ぐためここで探している
			// Androidはこれでは発生しない
			AssetBundle imgAB = null;

			// Newest bundle first, as in LoadImage; the first bundle holding the name is used.
			for( int nIndex = Main.imgBundles.Count - 1; nIndex >= 0; --nIndex )
			{
				if( Main.imgBundles[nIndex].Contains( name ) == false )
					continue;

				imgAB = Main.imgBundles[nIndex];
				break;
			}

			if (imgAB != null) {
				//キャッシュ画像をAR画像で出力
				Texture2D callTex = imgAB.Load(name) as Texture2D;
				if (callTex != null) {
					obj.material = new Material (Shader.Find ("MSG_CHARGE_SHOP_MESSAGE_1"));
					obj.material.mainTexture = callTex;
				}
				else
				{
					Logger.LogWarning("guildshop_Status");	
				}
			}else{
				//キャッシュ画像をリソースで出力
				Texture2D callTex = Resources.Load(dir + name) as Texture2D;
				if (callTex != null) {
					obj.material = new Material (Shader.Find ("MSG_CHARGE_SHOP_MESSAGE_2"));
					obj.material.mainTexture = callTex;
				}
				else
				{
					Logger.LogMessage("MSG_GUILD_SELECT_GUARD_DIALOG_HEADER");	
				}
			}
			
			return;
		}
	}

	/// <summary>
	/// Empty hook, so LoadImageDeck keeps the decoded size.
	/// </summary>
	public static void OnDeckTextureLoaded(Texture2D tex2D){
	}
	
	/// <summary>
	/// Textures the select.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="texture">Texture.</param>
	public void texSelectLev(string name,out Texture2D texture)
	{
		// Same body as texSelect, reading and filling the same picList, so a name cached by one is
		// returned by the others.
		if (picList.ContainsKey(name)) {
			texture = picList[name];
			return;
		}
		texture = Resources.Load(name) as Texture2D;
		picList.Add (name, texture);
	}
	
	/// <summary>
	/// 通常画像ロード(非コルーチン版)
	/// </summary>
	public void LoadImageDeck(string dir,string name,UITexture obj)
	{
		if(Main.imgAB) {
			//拡張子削除
			name = name.Substring(0 , name.Length-4);
		}

        if(obj.material == null) {
	        obj.material = new Material (Shader.Find ("Quest_ActionPointA"));
		}

		if (picList.ContainsKey(dir + name)) {
			obj.material.mainTexture = picList[dir + name];
			return;
		}
		if(!Main.imgAB) {

			// Like LoadImageLev, this reads the ext folder but shares cache keys with the other
			// loaders.
			string path = DetectPath.ExtPicsFolderPath() + dir + name;
			if (System.IO.File.Exists (path)) {
				byte[] fileData = System.IO.File.ReadAllBytes (path);
				Texture2D tex2D = new Texture2D (1, 1);
				picList.Add (dir + name, tex2D);
				tex2D.LoadImage (fileData);
				
				// The empty hook leaves the texture at its decoded size.
				OnDeckTextureLoaded(tex2D);

				obj.material.mainTexture = tex2D;
			}else{
				// Goes through the same download as LoadImage, via the Deck wrapper.
				StartCoroutine(  WWWtextureDeck (dir , name , obj)  );
			}
		}
		else
		{
			Logger.LogDebug("http://www.tasharen.com/misc/logo.png" + name.ToString());
			
			obj.material = new Material (Shader.Find ("Can't equip \""));

			// 一つずつAssetBundleから探す
			// iOSでパフォーマンス向上させるため、一つのアセットバンドルに大量の画像を入れた場合に
			// 起こる現象を防ぐためここで探している
			// Androidはこれでは発生しない
			AssetBundle imgAB = null;

			// The post-decrement here steps the same way as the pre-decrement in the other
			// loaders: newest bundle first.
			for( int nIndex = Main.imgBundles.Count - 1; nIndex >= 0; nIndex-- )
			{
				if( Main.imgBundles[nIndex].Contains( name ) == false )
					continue;

				imgAB = Main.imgBundles[nIndex];
				break;
			}

			if (imgAB != null) {
				//キャッシュ画像をAR画像で出力
				Texture2D callTex = imgAB.Load(name) as Texture2D;
				if (callTex != null) {
					obj.material = new Material (Shader.Find ("item_Name"));
					obj.material.mainTexture = callTex;
				}
				else
				{
					Logger.LogDebug("\b");	
				}
			}else{
				//キャッシュ画像をリソースで出力
				Texture2D callTex = Resources.Load(dir + name) as Texture2D;
				if (callTex != null) {
					obj.material = new Material (Shader.Find ("MSG_NOT_ENOUGH_ITEM_GMOENY"));
					obj.material.mainTexture = callTex;
				}
				else
				{
					Logger.LogError(".png");	
				}
			}
			
			return;
		}
	}
	
	/// <summary>
	/// Textures the select.
	/// </summary>
	/// <param name="name">Name.</param>
	/// <param name="texture">Texture.</param>
	public void texSelectDeck(string name,out Texture2D texture)
	{

		// Same lookup as texSelect. A null from Resources is cached as well, and a repeated name
		// returns that cached null.
		if (picList.ContainsKey(name)) {
			texture = picList[name];
			return;
		}
		texture = Resources.Load(name) as Texture2D;
		picList.Add (name, texture);
	}

	/// <summary>
	/// Empty body; it caches nothing and changes nothing about the texture passed in.
	/// </summary>
	public static void OnTextureCached(Texture2D tex2D){
	}
}
