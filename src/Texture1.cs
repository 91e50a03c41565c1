/*
 * Coroutine that downloads an image from a URL, then applies it as Icon1's texture and rescales
 * Icon1.
 */
using System.Collections;
using UnityEngine;

public partial class texture1 : MonoBehaviour
{
	private IEnumerator LoadIcon(string url)
	{
		WWW www = new WWW(url);
		yield return www;

		Debug.Log("lancer02");

		Icon1.material = new Material(Shader.Find("D2"));
		Icon1.material.mainTexture = www.texture;
		Icon1.gameObject.transform.localScale = new Vector3(1177, 308, 1255);
	}
}
