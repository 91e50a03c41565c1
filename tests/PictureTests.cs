/*
 * Checks picture loading and scene scripts that show pictures. The first test loads a file through
 * ImageManager, then the same name again from its cache, then a missing file. The second starts a
 * scene that reads image2.jpg and checks texture1, the flag sprite and HogController. Png builds
 * the fewest bytes that carry a width and height, and Line picks one line of Host's screen dump.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PictureTests
{
	// A PNG header of the given size: enough for a picture's size to be read.
	static byte[] Png(int width, int height)
	{
		// 33 bytes: the 8-byte PNG signature, the IHDR chunk's length and type, its 13 data bytes
		// and its 4-byte CRC, left zero.
		byte[] png = new byte[33];
		new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R' }.CopyTo(png, 0);
		// Width and height are big-endian at bytes 16-19 and 20-23; only the low two bytes are
		// set, so sizes up to 65535 fit, e.g. 40 puts 0 in byte 18 and 40 in byte 19.
		png[18] = (byte)(width >> 8); png[19] = (byte)width;
		png[22] = (byte)(height >> 8); png[23] = (byte)height;
		return png;
	}

	[Fact]
	public void PictureComesFromItsFileThenFromTheCacheAndAMissingOneIsNotShown()
	{
		Host.Start();
		string folder = Application.persistentDataPath + ImageManager.imagePath;
		Directory.CreateDirectory(folder);
		File.WriteAllBytes(folder + "hero.png", Png(40, 20));
		File.Delete(folder + "nothing.png");
		UITexture first = new GameObject("First").AddComponent<UITexture>();
		UITexture second = new GameObject("Second").AddComponent<UITexture>();
		Main.gImgManager.LoadImage(ImageManager.imagePath, "hero.png", first);
		// The file is deleted before the second load, so the second texture can only come from the
		// cache, and Assert.Same checks it is the same object.
		File.Delete(folder + "hero.png");
		Main.gImgManager.LoadImage(ImageManager.imagePath, "hero.png", second);
		Assert.Equal(40, first.mainTexture.width);
		Assert.Same(first.mainTexture, second.mainTexture);

		UITexture missing = new GameObject("Missing").AddComponent<UITexture>();
		Main.gImgManager.LoadImage(ImageManager.imagePath, "nothing.png", missing);
		// One player loop step lets the load of the missing file finish before it is checked.
		PlayerLoop.Step();
		// A failed download is neither shown nor saved as the picture.
		Assert.Null(missing.mainTexture);
		Assert.False(File.Exists(folder + "nothing.png"));
	}

	[Fact]
	public void Texture1FlagAndHogControllerRunFromTheScene()
	{
		// Written to the working directory, the file is read during the first frames and deleted
		// after.
		File.WriteAllBytes("image2.jpg", Png(16, 8));
		Host.Start();
		Host.Execute("frames 3");
		File.Delete("image2.jpg");
		texture1 texture = UnityEngine.Object.FindObjectOfType<texture1>();
		Assert.Equal(16, texture.Icon1.material.mainTexture.width);
		Assert.Equal(2, ((Texture2D)texture.Icon2.material.mainTexture).height);
		Assert.Equal(Color.gray, ((Texture2D)texture.Icon2.material.mainTexture).GetPixel(1, 0));

		string before = Host.Execute("show");
		Host.Execute("frames 2");
		// The FlagSprite line differs after two more frames, so the flag changes from frame to
		// frame.
		Assert.NotEqual(Line(before, "FlagSprite"), Line(Host.Execute("show"), "FlagSprite"));

		HogController hog = UnityEngine.Object.FindObjectOfType<HogController>();
		Assert.Equal(100, Camera.main.orthographicSize);
		Assert.Equal(BoxPosType.Left, hog.boxPos);
		Assert.Equal(CURRENCY.Egg, hog.copy.thingInfos[0].price);
		Assert.Equal(CURRENCY.Star, hog.copy.thingInfos[1].ticket);
		UnityEngine.Object[] meshes = UnityEngine.Object.FindObjectsOfType(typeof(MeshFilter));
		// The two meshes found are named after their pictures, in the order they are found.
		Assert.Equal(new[] { "lamp.png", "key.png" }, Array.ConvertAll(meshes, m => m.name));
		Assert.Equal(6, ((MeshFilter)meshes[0]).mesh.normals.Length);
	}

	/// <summary>
	/// Returns the first line of the dump that contains name, or null when none does.
	/// </summary>
	static string Line(string screen, string name)
	{
		foreach (string line in screen.Split('\n'))
		{
			if (line.Contains(name))
			{
				return line;
			}
		}
		return null;
	}
}
